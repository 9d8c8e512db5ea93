// The start of the game (the engine's part): see issue of the example program.
public static class Program
{
    public static void Main()
    {
        SceneObjects.Build();
    }
}
