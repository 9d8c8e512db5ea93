/*
 * Backs an options menu with language choice and a full progress reset. Awake takes the game and
 * inventory controllers from their static instances. Start and each language method refresh the
 * localized reset label and its shadow. ControlIdiomas then lights the flag of the current
 * language and asks ControlMenu to refresh its text. ResetGame clears the game controller's flags
 * and counters, deletes saved ES2 and PlayerPrefs keys, empties the clue names, trims the
 * inventory and saves both.
 */
using UnityEngine;
using I2.Loc;

public class Opciones : MonoBehaviour {

	/// <summary>
	/// The language methods write myidiomas, but the flag sprites are chosen from
	/// LocalizationManager.CurrentLanguage.
	/// </summary>
	public enum idiomas {spanish,english,german,italy,france}
	
	public idiomas myidiomas= idiomas.spanish;

	public GameController gc;
	public InventoryController iv;

	public tk2dTextMesh resetText;
	public tk2dTextMesh resettextshadow;

	public tk2dSprite spain;
	public tk2dSprite englis;
	public tk2dSprite german;
	public tk2dSprite italian;
	public tk2dSprite french;

	public ControlMenu cm;

	void Awake(){
		gc = GameController._controller;
		iv = InventoryController._instance;
		Debug.Log(LocalizationManager.CurrentLanguage);
	}

	void Start () {
		resetText.text = I2.Loc.LocalizationManager.GetTermTranslation("resetgames");
		resettextshadow.text = resetText.text;
		ControlIdiomas();
	}

	void ControlIdiomas(){

		// Matching uses Contains, so any language name that includes Spanish lights the Spanish
		// flag. If no name matches, no sprite changes, but cm.UpdateText still runs.
		if(LocalizationManager.CurrentLanguage.Contains("Spanish")){
			spain.SetSprite("selec_idioma_encendido");
			englis.SetSprite("selec_idioma_apagado");
			german.SetSprite("selec_idioma_apagado");
			italian.SetSprite("selec_idioma_apagado");
			french.SetSprite("selec_idioma_apagado");
		}else if(LocalizationManager.CurrentLanguage.Contains("English")){
			spain.SetSprite("selec_idioma_apagado");
			englis.SetSprite("selec_idioma_encendido");
			german.SetSprite("selec_idioma_apagado");
			italian.SetSprite("selec_idioma_apagado");
			french.SetSprite("selec_idioma_apagado");
		}else if(LocalizationManager.CurrentLanguage.Contains("French")){
			spain.SetSprite("selec_idioma_apagado");
			englis.SetSprite("selec_idioma_apagado");
			german.SetSprite("selec_idioma_apagado");
			italian.SetSprite("selec_idioma_apagado");
			french.SetSprite("selec_idioma_encendido");
		}else if(LocalizationManager.CurrentLanguage.Contains("Italian")){
			spain.SetSprite("selec_idioma_apagado");
			englis.SetSprite("selec_idioma_apagado");
			german.SetSprite("selec_idioma_apagado");
			italian.SetSprite("selec_idioma_encendido");
			french.SetSprite("selec_idioma_apagado");
		}else if(LocalizationManager.CurrentLanguage.Contains("German")){
			spain.SetSprite("selec_idioma_apagado");
			englis.SetSprite("selec_idioma_apagado");
			german.SetSprite("selec_idioma_encendido");
			italian.SetSprite("selec_idioma_apagado");
			french.SetSprite("selec_idioma_apagado");
		}

		cm.UpdateText();
	}
	
	public void Spain() {
		myidiomas = Opciones.idiomas.spanish;
		
		// Setting CurrentLanguage first makes the next GetTermTranslation call return resetgames
		// in Spanish. The other four language methods follow the same order.
		LocalizationManager.CurrentLanguage = "Spanish";

		resetText.text = I2.Loc.LocalizationManager.GetTermTranslation("resetgames");
		resettextshadow.text = resetText.text;
		ControlIdiomas();
	}
	
	public void England() {
		myidiomas = Opciones.idiomas.english;

		LocalizationManager.CurrentLanguage = "English";

		resetText.text = I2.Loc.LocalizationManager.GetTermTranslation("resetgames");
		resettextshadow.text = resetText.text;
		ControlIdiomas();
	}
	
	public void Alemania() {
		myidiomas = Opciones.idiomas.german;
		
		LocalizationManager.CurrentLanguage = "German";

		resetText.text = I2.Loc.LocalizationManager.GetTermTranslation("resetgames");
		resettextshadow.text = resetText.text;
		ControlIdiomas();
	}
	
	public void Italia() {
		myidiomas = Opciones.idiomas.italy;
		
		LocalizationManager.CurrentLanguage = "Italian";

		resetText.text = I2.Loc.LocalizationManager.GetTermTranslation("resetgames");
		resettextshadow.text = resetText.text;
		ControlIdiomas();
	}
	
	public void Francia() {
		myidiomas = Opciones.idiomas.france;
		
		LocalizationManager.CurrentLanguage = "French";

		resetText.text = I2.Loc.LocalizationManager.GetTermTranslation("resetgames");
		resettextshadow.text = resetText.text;
		ControlIdiomas();
	}

	/// <summary>
	/// The label shows the reseteando term before the wipe and the resetcomplete term after it,
	/// with the shadow copying each.
	/// </summary>
	void ResetGame () {
		Debug.Log("reseteando");
		resetText.text = I2.Loc.LocalizationManager.GetTermTranslation("reseteando");
		resettextshadow.text = resetText.text;
		gc.historia = false;
		gc.Ramas = false;
		gc.Cuchillo = false;
		gc.controlScenes = 0;
		gc.pista1 = false;
		gc.pista2 = false;
		gc.pista3 = false;
		gc.pista4 = false;
		gc.Guide1 = false;
		gc.Guide2 = false;
		gc.Guide3 = false;
		gc.Guide4 = false;
		gc.Guide5 = false;
		gc.Guide6 = false;
		gc.Guide7 = false;
		gc.Guide8 = false;
		gc.Guide9 = false;
		gc.pistasEncontradas = 0;
		gc.PuzleVistas = false;
		gc.Medallon1 = false;
		gc.Medallon1Usado = false;
		gc.MiniJuego = false;
		gc.Correa = false;
		gc.PuertaAvion = false;
		gc.PataCabra = false;
		gc.CorreaUsada = false;
		gc.PuzleDedos = false;
		gc.PuzleCaras = false;
		gc.PuzleMemory = false;
		gc.PiezaPuzle = false;
		gc.PuzleAnillas = false;
		gc.PiezaPuzleUsada = false;
		gc.MedallonCabanaUsado = false;
		gc.MedallonCabana = false;
		gc.LlaveCofre = false;
		gc.Llavecofreusada = false;
		gc.Tablas = false;
		gc.TablasUsadas = false;
		gc.PuzleCirculos = false;
		gc.Palanca = false;
		gc.PuntaLanza = false;
		gc.PiezaDibujo = false;
		gc.PalancaUsada = false;
		gc.PuzleDibujo = false;
		gc.PuertaJugarreta = false;
		gc.PiezaDibujoUsada = false;
		gc.PuntaLanzaUsada = false;
		gc.pista5 = false;
		gc.PuzleCordenadas = false;
		gc.Prismaticos = false;
		gc.pista6= false;
		gc.PuzleTemplo2 = false;
		gc.pista7 = false;
		gc.PuzleOjos = false;
		gc.pista8 = false;
		gc.Espada = false;
		gc.PuzleTubos = false;
		gc.pista9 = false;
		gc.PuzleLetras = false;
		gc.EspadaUsada = false;
		gc.Hacha = false;
		gc.HachaUsada = false;
		gc.PuzleSuelo = false;
		gc.MedallonMano =false;
		gc.PuzleFiguras = false;
		gc.LlaveFiguras =false;
		gc.SystemDark = false;
		gc.pista10 = false;
		gc.pista11 = false;
		gc.LlaveFigurasUsada = false;
		gc.PuzleCuadro = false;
		gc.PiezaMar = false;
		gc.PiezaMarUsada = false;
		gc.PiezaTierra = false;
		gc.PiezaTierraUsada = false;
		gc.PuzleReja = false;
		gc.PiezaFuego = false;
		gc.PiezaFuegoUsada = false;
		gc.PuzleCartel = false;
		gc.PiedraAire = false;
		gc.PiedraAireUsada = false;
		gc.PuzlePestillos = false;
		gc.FullElement =false;
		gc.PuzleAtaud = false;
		gc.MedallonManoUsado = false;
		gc.PistaReciente = false;
		gc.ShakeNow = false;
		// Deletes ES2 entries under these keys, then PlayerPrefs keys, including current, the page
		// saved by the clue book.
		ES2.Delete("huecos");
		ES2.Delete("h1");
		ES2.Delete("h2");

		ES2.Delete("s1");
		ES2.Delete("s2");
		ES2.Delete("s3");
		ES2.Delete("b1");
		ES2.Delete("b2");
		ES2.Delete("b3");
		PlayerPrefs.DeleteKey("interpolate");
		PlayerPrefs.DeleteKey("current");
		PlayerPrefs.DeleteKey("fading");
		// The clue names are cleared before SaveGameStatus so the saved state holds no clues.
		gc.nombrePistas.Clear();
		gc.SaveGameStatus();

		// Selection returns to index 0, the only entry RemoveRange keeps.
		iv.CurrentSelected = 0;

		iv.activateHighLight = false;
		iv.Resplandor.enabled = false;

		// RemoveRange(1, itemsEncontrados) keeps index 0 and drops the next itemsEncontrados
		// entries. With 3 found items in a 4-entry list, only entry 0 remains. The list must hold
		// at least itemsEncontrados + 1 entries, or RemoveRange throws.
		iv.items.RemoveRange(1,iv.itemsEncontrados);
		iv.itemsEncontrados = 0;
		iv.SaveInventory();

		Debug.Log("reseteado");
		resetText.text = I2.Loc.LocalizationManager.GetTermTranslation("resetcomplete");
		resettextshadow.text = resetText.text;
		cm.UpdateText();
	}

	void Contacto () {
	
	}

	string MyEscapeURL (string url){
		return WWW.EscapeURL(url).Replace("+","%20");
	}
}
