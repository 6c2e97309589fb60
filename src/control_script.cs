/*
 * Runs one level of the runner scene. Start finds the scene objects by name, hides the overlay
 * menus, reads the current level and audio state from the MainControl on "Main", and applies that
 * level's values through gestionarNivells. Each frame, Update turns the runner's z distance into
 * the width of the green bar and a three-digit counter. clickIngame and clicksFinalJoc handle
 * button names by switching menus, Time.timeScale, audio and scenes. finalTouchDown reads the
 * result that ganadoOque stored, then shows the end menu, reports achievements and advances the
 * level held in MainControl.
 */
using UnityEngine;
using System;
[Serializable]
public partial class control_script : MonoBehaviour
{
	public double metrosCorridos;

	public double pointss;

	/// <summary>
	/// Count of filled glove slots, from 0 to 2. setBonus adds to it, wasteBonus clears it, and
	/// gestionarBonusSp draws it.
	/// </summary>
	public double bonusAgafats;

	public GameObject fondocarga;

	public GameObject MainObj;

	public double partidaAra;

	public GameObject cam3d;

	public GameObject ingame_Ui_menu;

	public GameObject spriteRotar;

	public GameObject fonsBlack;

	public GameObject logo_cont;

	public GameObject pauseUi;

	public GameObject seguro_Ui;

	public GameObject cargando_txt;

	public GameObject cargador_sp;

	public GameObject corredor;

	/// <summary>
	/// Level number read from MainControl in Start. finalTouchDown adds one after a win that is not
	/// the last level.
	/// </summary>
	public double partitActual;

	public double totalPantalles;

	public double distanciaCorreguda;

	public GameObject guante1;

	public GameObject guante2;

	/// <summary>
	/// The runner's z position at Start. Update measures distance from this point.
	/// </summary>
	public double posInicialCorredor;

	/// <summary>
	/// Distance that fills the green bar completely. Start sets it from the number of scenario
	/// modules.
	/// </summary>
	public double totalMetresCorrer;

	public double numModuls;

	public tk2dSprite UnitatsObj;

	public tk2dSprite DecimesObj;

	public tk2dSprite CentessimesObj;

	/// <summary>
	/// Counts calls to logroMuro. Its value selects which achievement, if any, is reported.
	/// </summary>
	public double murosTirado;

	public GameObject barraVerda;

	public GameObject scenariConstruc;

	public GameObject menuBad;

	public GameObject menuGood;

	/// <summary>
	/// Result flag set through ganadoOque and read by finalTouchDown.
	/// </summary>
	public bool ganado;

	public GameObject prefabInstrus;

	public GameObject instrusObj;

	public GameObject offgameMusic;

	public GameObject ingameMusic;

	public GameObject ambientSnd;

	public GameObject correrSnd;

	public GameObject respirarSnd;

	public bool statMusic;

	public bool statSound;

	public GameObject nota_bt;

	public GameObject sound_bt;

	/// <summary>
	/// Becomes true on the first pickup and is never cleared here, so wasteBonus does not restore
	/// the no-help achievement.
	/// </summary>
	public bool algunBonus;

	public double PantPassadesAlentrar;
	
	
	public control_script ()
	{
	}
	
	/// <summary>
	/// The order matters here. MainObj is needed before ComprovemStatAudios and MainControl calls,
	/// and scenariConstruc and corredor are needed before gestionarNivells. Each menu is looked up
	/// while still active and only then hidden, because GameObject.Find does not return inactive
	/// objects. For that reason the references are kept in fields for later use.
	/// </summary>
	public virtual void  Start ()
	{
		MainObj = GameObject.Find("Main");
		cargador_sp = GameObject.Find("Fondo_carga");
		cargando_txt = GameObject.Find("cargando_sp");
		corredor = GameObject.Find("caracter_cont");
		barraVerda = GameObject.Find("barraVerda");
		scenariConstruc = GameObject.Find("scenario");
		instrusObj = GameObject.Find("instruccions");
		ComprovemStatAudios();
		// instrusObj is hidden right after its lookup. Later code toggles it through the cached
		// field.
		instrusObj.SetActive(false);
		((MainControl)(MainObj.GetComponent("MainControl"))).setIngame();
		((MainControl)(MainObj.GetComponent("MainControl"))).musicIngameOffGame();
		ingameMusic = GameObject.Find("inGameMusic");
		ambientSnd = GameObject.Find("ambient_snd");
		((AudioSource)(ambientSnd.transform.GetComponent(typeof(AudioSource)))).Play();
		menuGood = GameObject.Find("menuGood");
		menuBad = GameObject.Find("menuBad");
		UnitatsObj = (tk2dSprite)GameObject.Find("numUnits").GetComponent("tk2dSprite");
		DecimesObj = (tk2dSprite)GameObject.Find("numDecimes").GetComponent("tk2dSprite");
		CentessimesObj = (tk2dSprite)GameObject.Find("numCents").GetComponent("tk2dSprite");
		numModuls = ((scenario_Constructor)(scenariConstruc.GetComponent("scenario_Constructor"))).numTerres;
		// The runner's distance is measured along z. posInicialCorredor is the zero point for the
		// bar and the counter.
		posInicialCorredor = corredor.transform.position.z;
		guante1 = GameObject.Find("guante1");
		guante2 = GameObject.Find("guante2");
		((MainControl)(MainObj.GetComponent("MainControl"))).treuCarga();
		partitActual = ((MainControl)(MainObj.GetComponent("MainControl"))).getPartidaActual();
		totalPantalles = ((MainControl)(MainObj.GetComponent("MainControl"))).totalPantalles;
		gestionarNivells(partitActual);
		// The level starts with one slot already filled: guante1 gets guante_con and guante2 gets
		// guante_sin.
		bonusAgafats = 1;
		gestionarBonusSp(bonusAgafats);
		spriteRotar = GameObject.Find("rotar_sp");
		amagaRotar();
		cam3d = GameObject.Find("cam");
		ingame_Ui_menu = GameObject.Find("ingame_Ui_menu");
		ingame_Ui_menu.SetActive(false);
		fonsBlack = GameObject.Find("fons_ui");
		fonsBlack.SetActive(false);
		pauseUi = GameObject.Find("pause_Ui");
		pauseUi.SetActive(false);
		seguro_Ui = GameObject.Find("seguro_Ui");
		seguro_Ui.SetActive(false);
		// Each scenario module counts 1790 units, plus a fixed 170. With 5 modules, 5 * 1790 + 170
		// = 9120.
		totalMetresCorrer = numModuls * 1790 + 170;
		PantPassadesAlentrar = ((MainControl)(MainObj.GetComponent("MainControl"))).PantPassadesAlentrar;
		UnityEngine.Debug.Log("totalMetresCorrer "+totalMetresCorrer);
	}

	public virtual void  ponPause ()
	{
		pauseUi.SetActive(true);
	}
	
	public virtual void  ComprovemStatAudios ()
	{
		statMusic = ((MainControl)(MainObj.GetComponent("MainControl"))).getMusicState();
		statSound = ((MainControl)(MainObj.GetComponent("MainControl"))).getSoundState();
		nota_bt = GameObject.Find("nota_bt");
		sound_bt = GameObject.Find("sound_bt");
		if(statMusic){
			((ClickSimple)(nota_bt.GetComponent("ClickSimple"))).changeGraficaTrue();
		} else {
			((ClickSimple)(nota_bt.GetComponent("ClickSimple"))).changeGraficaFalse();
		}
		if(statSound){
			((ClickSimple)(sound_bt.GetComponent("ClickSimple"))).changeGraficaFalse();
		} else {
			((ClickSimple)(sound_bt.GetComponent("ClickSimple"))).changeGraficaTrue();
		}
	}
	
	public virtual void  inicioSoundCorrer ()
	{
		respirarSnd = GameObject.Find("respirar_snd");
		((AudioSource)(respirarSnd.transform.GetComponent(typeof(AudioSource)))).Play();
		correrSnd = GameObject.Find("correr_snd");
		((AudioSource)(correrSnd.transform.GetComponent(typeof(AudioSource)))).Play();
	}
	
	/// <summary>
	/// Recomputes the progress display every frame from the runner's current position. No distance
	/// is stored between frames.
	/// </summary>
	public virtual void  Update ()
	{
		double unitats;
		double decimes;
		double cents;
		distanciaCorreguda = Mathf.Round((float)(corredor.transform.position.z - posInicialCorredor));
		// The counter value is the distance divided by 20 per module, then rounded. With 5 modules
		// and 4560 run, 4560 / 100 = 45.6, which rounds to 46.
		double metrosPantallas = Mathf.Round((float)(distanciaCorreguda / (numModuls * 20)));
		double porcentCorrido = distanciaCorreguda / totalMetresCorrer;
		Vector3 escalaBarra = barraVerda.transform.localScale;
		// The bar's x scale is the fraction of totalMetresCorrer covered. For example, 4560 / 9120
		// gives 0.5.
		escalaBarra.x = (float)porcentCorrido;
		barraVerda.transform.localScale = escalaBarra;
		// This splits the counter into hundreds, tens and ones. For 46: cents = floor(0.46) = 0,
		// decimes = floor(46 / 10) = 4, unitats = floor(46 - 0 - 40) = 6.
		cents = Mathf.Floor((float)(metrosPantallas / 100));
		decimes = Mathf.Floor((float)((metrosPantallas - (cents * 100)) / 10));
		unitats = Mathf.Floor((float)(metrosPantallas - (cents * 100) - (decimes * 10)));
		// Sprites are looked up by the digit's text. UnitatsObj shows the ones digit ("6") and
		// CentessimesObj shows the hundreds digit ("0").
		UnitatsObj.spriteId = UnitatsObj.GetSpriteIdByName(unitats.ToString());
		DecimesObj.spriteId = DecimesObj.GetSpriteIdByName(decimes.ToString());
		CentessimesObj.spriteId = CentessimesObj.GetSpriteIdByName(cents.ToString());
	}
	
	/// <summary>
	/// Maps level numbers 1 to 9 onto speed, bonus count, row hole limits and rival timing, then
	/// pushes them into scenario_Constructor and caracter_scr. Higher levels raise velocitatCorr
	/// from 70 to 100 and mostly lower the bonus and hole counts. A level outside 1 to 9 matches no
	/// branch, so every value written is 0. creacionismo is called only after all five values have
	/// been assigned.
	/// </summary>
	public virtual void  gestionarNivells ( double nivell  )
	{
		double velocitatCorr = 0;
		double numBonusPantChange = 0;
		double maximForatsFilaChange = 0;
		double minimForatsFilaChange = 0;
		double velTempsRivalsChange = 0;
		UnityEngine.Debug.Log("NIVELL  "+nivell);
		if(nivell == 1){
			minimForatsFilaChange = 2;
			velocitatCorr = 70;
			numBonusPantChange = 5;
			maximForatsFilaChange = 5;
			velTempsRivalsChange = 5;
		}
		else  if(nivell == 2){
			minimForatsFilaChange = 2;
			velocitatCorr = 73;
			numBonusPantChange = 4;
			maximForatsFilaChange = 4;
			velTempsRivalsChange = 5;
		}
		else  if(nivell == 3){
			minimForatsFilaChange = 2;
			velocitatCorr = 75;
			numBonusPantChange = 4;
			maximForatsFilaChange = 4;
			velTempsRivalsChange = 5;
		}
		else  if(nivell == 4){
			minimForatsFilaChange = 2;
			velocitatCorr = 80;
			numBonusPantChange = 3;
			maximForatsFilaChange = 3;
			velTempsRivalsChange = 4;
		}
		else  if(nivell == 5){
			minimForatsFilaChange = 1;
			velocitatCorr = 85;
			numBonusPantChange = 3;
			maximForatsFilaChange = 3;
			velTempsRivalsChange = 4;
		}
		else  if(nivell == 6){
			minimForatsFilaChange = 1;
			velocitatCorr = 90;
			numBonusPantChange = 4;
			maximForatsFilaChange = 2;
			velTempsRivalsChange = 4;
		}
		else  if(nivell == 7){
			minimForatsFilaChange = 1;
			velocitatCorr = 95;
			numBonusPantChange = 4;
			maximForatsFilaChange = 3;
			velTempsRivalsChange = 3;
		}
		else  if(nivell == 8){
			minimForatsFilaChange = 1;
			velocitatCorr = 95;
			numBonusPantChange = 2;
			maximForatsFilaChange = 3;
			velTempsRivalsChange = 3;
		}
		else  if(nivell == 9){
			minimForatsFilaChange = 1;
			velocitatCorr = 100;
			numBonusPantChange = 2;
			maximForatsFilaChange = 2;
			velTempsRivalsChange = 3;
		}
		((scenario_Constructor)(scenariConstruc.GetComponent("scenario_Constructor"))).numBonusZona = numBonusPantChange;
		((scenario_Constructor)(scenariConstruc.GetComponent("scenario_Constructor"))).maximForatsFila = maximForatsFilaChange;
		((scenario_Constructor)(scenariConstruc.GetComponent("scenario_Constructor"))).minimForatsFila = minimForatsFilaChange;
		((caracter_scr)(corredor.GetComponent("caracter_scr"))).velTempsRivals = velTempsRivalsChange;
		((caracter_scr)(corredor.GetComponent("caracter_scr"))).velocitat = velocitatCorr;
		((scenario_Constructor)(scenariConstruc.GetComponent("scenario_Constructor"))).creacionismo();
	}
	
	/// <summary>
	/// Adds one filled slot, capped at 2: a pickup at 1 gives 2, and further pickups leave it at 2.
	/// algunBonus is then marked so logroSinAyuda knows help was taken.
	/// </summary>
	public virtual void  setBonus (  )
	{
		GameObject teuEquip_sp = GameObject.Find("teuEquip_sp");
		bonusAgafats = bonusAgafats + 1;
		if(!(bonusAgafats <= 2)){
			bonusAgafats = 2;
		}
		gestionarBonusSp(bonusAgafats);
		algunBonus = true;
		UnityEngine.Debug.Log("BONUS ADDED "+bonusAgafats);
	}
	
	/// <summary>
	/// Empties both slots at once, whatever the previous count was.
	/// </summary>
	public virtual void  wasteBonus (  )
	{
		bonusAgafats = 0;
		gestionarBonusSp(bonusAgafats);
		UnityEngine.Debug.Log("BONUS Wasted, Bonus =  "+bonusAgafats);
	}
	
	/// <summary>
	/// Draws num onto the two glove sprites. 0 shows both empty, 1 fills only guante1, and 2 fills
	/// both. Any other value matches no branch and leaves the sprites as they were.
	/// </summary>
	public virtual void  gestionarBonusSp ( double num  )
	{
		tk2dSprite guante1Sp = (tk2dSprite)guante1.GetComponent("tk2dSprite");
		tk2dSprite guante2Sp = (tk2dSprite)guante2.GetComponent("tk2dSprite");
		if(num == 0){
			guante1Sp.spriteId = guante1Sp.GetSpriteIdByName("guante_sin");
			guante2Sp.spriteId = guante2Sp.GetSpriteIdByName("guante_sin");
		}
		else  if(num == 1){
			guante1Sp.spriteId = guante1Sp.GetSpriteIdByName("guante_con");
			guante2Sp.spriteId = guante2Sp.GetSpriteIdByName("guante_sin");
		}
		else  if(num == 2){
			guante1Sp.spriteId = guante1Sp.GetSpriteIdByName("guante_con");
			guante2Sp.spriteId = guante2Sp.GetSpriteIdByName("guante_con");
		}
		UnityEngine.Debug.Log("BONUS gestionarBonusSp  "+num);
	}
	
	public virtual double getBonus (  )
	{
		return bonusAgafats;
	}
	
	/// <summary>
	/// Dispatches in-game button clicks by the clicked object's name. Names that match no branch
	/// are only logged.
	/// </summary>
	public virtual void  clickIngame ( String nom  )
	{
		if(nom == "pause_sp"){
			blurCam();
			// timeScale 0 halts time-scaled updates while the pause menu is open. The runner is
			// also flagged paused directly.
			Time.timeScale = 0;
			fonsBlack.SetActive(true);
			((caracter_scr)(corredor.GetComponent("caracter_scr"))).paused = true;
			ingame_Ui_menu.SetActive(true);
			pauseUi.SetActive(false);
			pararSoundsCorrer();
		}
		else if(nom == "tornar_ingame"){
			// resetMenuIng brings back the pause button and hides every overlay before play
			// resumes.
			resetMenuIng();
			blurCamFora();
			// Resuming restarts the breathing and running sources. In this class those fields are
			// set only by inicioSoundCorrer, so that method must have run before a resume.
			Time.timeScale = 1;
			((caracter_scr)(corredor.GetComponent("caracter_scr"))).paused = false;
			((AudioSource)(respirarSnd.GetComponent("AudioSource"))).Play();
			((AudioSource)(correrSnd.GetComponent("AudioSource"))).Play();
		}
		else if(nom == "volverMenu_ingame"){
			fonsBlack.SetActive(true);
			ingame_Ui_menu.SetActive(false);
			pauseUi.SetActive(false);
			// Leaving asks for confirmation first. The pause menu is hidden and seguro_Ui is
			// shown, answered by no_sp or si_sp.
			seguro_Ui.SetActive(true);
		}
		else if(nom == "no_sp"){
			ingame_Ui_menu.SetActive(true);
			seguro_Ui.SetActive(false);
		}
		else if(nom == "si_sp"){
			// Confirmed exit: MainControl is switched to its off-game state, the ambient sound
			// stops, and the in-game music is muted before the menu scene loads.
			seguro_Ui.SetActive(false);
			((MainControl)(MainObj.GetComponent("MainControl"))).amagaCargandoSp();
			((MainControl)(MainObj.GetComponent("MainControl"))).posaCarga();
			((MainControl)(MainObj.GetComponent("MainControl"))).setOffgame();
			((MainControl)(MainObj.GetComponent("MainControl"))).musicIngameOffGame();
			((AudioSource)(ambientSnd.GetComponent("AudioSource"))).Stop();
			((AudioSource)(ingameMusic.transform.GetComponent(typeof(AudioSource)))).volume = 0;
			Application.LoadLevel("Menu_02");
			// Time.timeScale is global and survives scene loads. This reset keeps the menu scene
			// from staying frozen after leaving a paused game.
			Time.timeScale = 1;
		}
		else if(nom == "instrus_ingame"){
			ingame_Ui_menu.SetActive(false);
			instrusObj.SetActive(true);
			GameObject contMenu = GameObject.Find("contMenu_UI");
			// The instructions object is reparented under contMenu_UI, which must be active for
			// Find to return it.
			instrusObj.transform.parent = contMenu.transform;
		}
		else if(nom == "atrasinstrus_ingame"){
			instrusObj.SetActive(false);
			ingame_Ui_menu.SetActive(true);
			seguro_Ui.SetActive(false);
		}
		UnityEngine.Debug.Log("clickIngame  "+nom);
	}
	
	/// <summary>
	/// Handles the end-of-level menu buttons. "Good" buttons come from menuGood, shown after a win
	/// below the last level; "Bad" buttons come from menuBad.
	/// </summary>
	public virtual void  clicksFinalJoc ( String nom  )
	{
		// The menu exits stop level audio the same way the paused-exit path does. This path does
		// not touch timeScale.
		if(nom == "menuGood_bt"){
			((MainControl)(MainObj.GetComponent("MainControl"))).amagaCargandoSp();
			((MainControl)(MainObj.GetComponent("MainControl"))).posaCarga();
			((MainControl)(MainObj.GetComponent("MainControl"))).setOffgame();
			((MainControl)(MainObj.GetComponent("MainControl"))).musicIngameOffGame();
			((AudioSource)(ingameMusic.transform.GetComponent(typeof(AudioSource)))).volume = 0;
			((AudioSource)(ambientSnd.GetComponent("AudioSource"))).Stop();
			Application.LoadLevel("Menu_02");
		}
		else if(nom == "repetirGood_bt"){
			((MainControl)(MainObj.GetComponent("MainControl"))).setPartidaActual(partitActual - 1);
			// finalTouchDown has already added one to partitActual on this path, so subtracting
			// one stores the level just played before the scene reloads. For example, after
			// winning level 3, partitActual is 4 and 3 is stored.
			Application.LoadLevel("Ingame");
		}
		else if(nom == "siguienteGood_bt"){
			((MainControl)(MainObj.GetComponent("MainControl"))).posaCarga();
			((MainControl)(MainObj.GetComponent("MainControl"))).amagaCargandoSp();
			((MainControl)(MainObj.GetComponent("MainControl"))).setPartidaActual(partitActual);
			// Stores the already advanced level number before loading the versus scene.
			Application.LoadLevel("versus");
		}
		else if(nom == "menuBad_bt"){
			((MainControl)(MainObj.GetComponent("MainControl"))).amagaCargandoSp();
			((MainControl)(MainObj.GetComponent("MainControl"))).posaCarga();
			((MainControl)(MainObj.GetComponent("MainControl"))).setOffgame();
			((MainControl)(MainObj.GetComponent("MainControl"))).musicIngameOffGame();
			((AudioSource)(ambientSnd.GetComponent("AudioSource"))).Stop();
			((AudioSource)(ingameMusic.transform.GetComponent(typeof(AudioSource)))).volume = 0;
			Application.LoadLevel("Menu_02");
		}
		else if(nom == "repetirBad_bt"){
			// Reloads the level without changing the level stored in MainControl.
			Application.LoadLevel("Ingame");
		}
		UnityEngine.Debug.Log("clicksFinalJoc "+nom);
	}
	
	/// <summary>
	/// Ends the level using the stored ganado flag, so ganadoOque must be called first. A win
	/// reports the no-help and per-level achievements, calls the page's finPartida, and slides a
	/// menu to y -350 after 0.5 s. It then sends partitActual to
	/// MainControl.PantallaPassadaToCokies. A loss only slides menuBad in.
	/// </summary>
	public virtual void  finalTouchDown (  )
	{
		Boo.Lang.Hash iTargetMenu;
		Boo.Lang.Hash iTweenMenu;
		pauseUi.SetActive(false);
		if(ganado){
			logroSinAyuda();
			UnityEngine.Debug.Log("-----> FIN PASADO");
			Application.ExternalCall("finPartida");
			// Achievements are keyed by the level just finished, before partitActual is advanced
			// below.
			pantallaLogros(partitActual);
			// On the last level, partitActual is not advanced, menuBad is moved in, and
			// juegoPasado is saved as 1.
			if(partitActual == totalPantalles){
				iTargetMenu = new Boo.Lang.Hash();
				iTargetMenu["y"] = -350;
				iTargetMenu["time"] = 0.5f;
				iTargetMenu["easetype"] = iTween.EaseType.linear;
				iTargetMenu["delay"] = 0.5f;
				iTween.MoveTo(menuBad,iTargetMenu);
				PlayerPrefs.SetInt("juegoPasado",1);
			}
			else {
				PlayerPrefs.SetInt("juegoPasado",0);
				// After winning level 3 of 9, partitActual becomes 4. That value goes both to
				// partitsPassats and to PantallaPassadaToCokies.
				partitActual = partitActual + 1;
				((MainControl)(MainObj.GetComponent("MainControl"))).partitsPassats = partitActual;
				UnityEngine.Debug.Log("PARTIT ACTUAL "+partitActual+" PARTITS PASSATS "+((MainControl)(MainObj.GetComponent("MainControl"))).partitsPassats);
				iTweenMenu = new Boo.Lang.Hash();
				iTweenMenu["y"] = -350;
				iTweenMenu["time"] = 0.5f;
				iTweenMenu["easetype"] = iTween.EaseType.linear;
				iTweenMenu["delay"] = 0.5f;
				iTween.MoveTo(menuGood,iTweenMenu);
			}
			((MainControl)(MainObj.GetComponent("MainControl"))).PantallaPassadaToCokies(partitActual);
		}
		else {
			iTargetMenu = new Boo.Lang.Hash();
			iTargetMenu["y"] = -350;
			iTargetMenu["time"] = 0.5f;
			iTargetMenu["easetype"] = iTween.EaseType.linear;
			iTargetMenu["delay"] = 0.5f;
			iTween.MoveTo(menuBad,iTargetMenu);
		}
	}
	
	/// <summary>
	/// Reports unlock_sin_ayudas only if no pickup happened in this level.
	/// </summary>
	public virtual void  logroSinAyuda (  )
	{
		if(!algunBonusAgafat()){
			UnityEngine.Debug.Log("unlock_sin_ayudas");
			MiniJuegos.Stat("unlock_sin_ayudas",1);
		}
	}
	
	/// <summary>
	/// Reports one achievement per level number from 1 to 9. Any other number reports nothing.
	/// </summary>
	public virtual void  pantallaLogros ( double num  )
	{
		if(num == 1){
			UnityEngine.Debug.Log("unlock_gran_debut");
			MiniJuegos.Stat("unlock_gran_debut",1);
		}
		else  if(num == 2){
			UnityEngine.Debug.Log("unlock_buenas_sensaciones");
			MiniJuegos.Stat("unlock_buenas_sensaciones",1);
		}
		else  if(num == 3){
			UnityEngine.Debug.Log("unlock_tres_de_tres");
			MiniJuegos.Stat("unlock_tres_de_tres",1);
		}
		else  if(num == 4){
			UnityEngine.Debug.Log("unlock_en_racha");
			MiniJuegos.Stat("unlock_en_racha",1);
		}
		else  if(num == 5){
			UnityEngine.Debug.Log("unlock_touchdown_en_cadena");
			MiniJuegos.Stat("unlock_touchdown_en_cadena",1);
		}
		else  if(num == 6){
			UnityEngine.Debug.Log("unlock_camino_al_exito");
			MiniJuegos.Stat("unlock_camino_al_exito",1);
		}
		else  if(num == 7){
			UnityEngine.Debug.Log("unlock_running_back_del_anyo ");
			MiniJuegos.Stat("unlock_running_back_del_anyo",1);
		}
		else  if(num == 8){
			UnityEngine.Debug.Log("unlock_casi_perfecto ");
			MiniJuegos.Stat("unlock_casi_perfecto",1);
		}
		else  if(num == 9){
			UnityEngine.Debug.Log("unlock_haciendo_historia ");
			MiniJuegos.Stat("unlock_haciendo_historia",1);
		}
	}
	
	/// <summary>
	/// Must run before finalTouchDown, which reads the value stored here.
	/// </summary>
	public virtual void  ganadoOque ( bool @bool  )
	{
		ganado = @bool;
	}
	
	public virtual void  mostraRotar (  )
	{
		spriteRotar.SetActive(true);
	}
	
	public virtual void  amagaRotar (  )
	{
		spriteRotar.SetActive(false);
	}
	
	/// <summary>
	/// Returns the HUD to normal play: only the pause button is visible.
	/// </summary>
	public virtual void  resetMenuIng (  )
	{
		pauseUi.SetActive(true);
		fonsBlack.SetActive(false);
		seguro_Ui.SetActive(false);
		ingame_Ui_menu.SetActive(false);
	}
	
	public virtual void  pararSoundsCorrer (  )
	{
		((AudioSource)(correrSnd.transform.GetComponent(typeof(AudioSource)))).Stop();
		((AudioSource)(respirarSnd.transform.GetComponent(typeof(AudioSource)))).Stop();
	}
	
	public virtual bool algunBonusAgafat() {
		return algunBonus;
	}
	
	/// <summary>
	/// The first call reports unlock_el_muro and the second reports unlock_demolition_man. The
	/// counter is raised after the checks, so the third and later calls report nothing.
	/// </summary>
	public virtual void  logroMuro (  )
	{
		if(murosTirado == 0){
			UnityEngine.Debug.Log("unlock_el_muro ");
			MiniJuegos.Stat("unlock_el_muro",1);
		}
		if(murosTirado == 1){
			UnityEngine.Debug.Log("unlock_demolition_man");
			MiniJuegos.Stat("unlock_demolition_man",1);
		}
		UnityEngine.Debug.Log(" murosTirado "+murosTirado);
		murosTirado += 1;
	}

	public virtual void  Main (  )
	{
	}

}
