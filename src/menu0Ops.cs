/*
 * Sets up a menu screen on start. It shows the loading background, tells the Main object the game
 * is off, and matches the music and sound button graphics to the states MainControl reports. It
 * then hides the options panel, which activaOps and desactivaOps show and hide afterwards.
 */
using UnityEngine;

[System.Serializable]
public class menu0Ops : MonoBehaviour
{
	public GameObject cargaObj;
	public GameObject OptionsCont;
	public GameObject Main_;
	public bool statSound;
	public bool statMusic;
	
	public GameObject nota_bt;
	public GameObject sound_bt;
	void  Start (){
		cargaObj = GameObject.Find("Fondo_carga");
		cargaObj.SetActive(true);
		
		OptionsCont = GameObject.Find("opcionsCont");
		Main_ = GameObject.Find("Main");
		Main_.GetComponent<MainControl>().setOffgame();
		
		nota_bt = GameObject.Find("nota_bt");
		sound_bt = GameObject.Find("sound_bt");
		
		statMusic = Main_.GetComponent<MainControl>().getMusicState();
		statSound = Main_.GetComponent<MainControl>().getSoundState();
		
		if(statMusic)
			nota_bt.GetComponent<ClickSimple>().changeGraficaTrue();
		else
			nota_bt.GetComponent<ClickSimple>().changeGraficaFalse();
			
		if(statSound)
			sound_bt.GetComponent<ClickSimple>().changeGraficaTrue();
		else
			sound_bt.GetComponent<ClickSimple>().changeGraficaFalse();
			
		// GameObject.Find only returns active objects, so the options panel has to be looked up
		// before it is deactivated here.
		OptionsCont.SetActive(false);
	}
	public virtual void  activaOps (){
		OptionsCont.SetActive(true);
	}
	public virtual void  desactivaOps (){
		OptionsCont.SetActive(false);
	}
	public virtual void Main (){}
}
