/*
 * Loading a scene briefly leaves two GameControllers; one frame later only the first remains,
 * still the static _controller, with controlScenes at 2.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class EngineTests
{
    [Fact]
    public void GameControllerStaysOneInstanceAcrossALoad()
    {
        Game.NewGame();
        var gc = Game.Play();
        Application.LoadLevel("EscenaCuchillo");
        EngineHost.Frame(0.02f);
        Assert.Equal(2, EngineHost.World.Count(g => g.name == "GameController"));
        EngineHost.Frame(0.02f);

        Assert.Equal(new[] { gc.gameObject }, EngineHost.World.Where(g => g.name == "GameController"));
        Assert.Same(gc, GameController._controller);
        Assert.Equal(2, gc.controlScenes);
    }
}
