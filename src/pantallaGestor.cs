/*
 * Builds the screen-selection menu. Start reads from the "Main" object's MainControl how many
 * screens have been passed and how many exist, loads two PlayerPrefs flags through
 * cookieJuegoPasado and cookieSello, and may play a stamp animation. It then gives each
 * "pantallaN" sprite its unlocked or "_off" frame and selects the last unlocked one. Both cookie
 * methods must run before the stamp branch, because they set juegoPasadoBool and cookieAnimSello.
 * clickPant resets the unlocked buttons, highlights the named one and passes its number to
 * MainControl.setPartidaActual.
 */
using Boo.Lang;
using System;
using System.Collections;
using UnityEngine;
using Runtime = Boo.Lang.Runtime;

[Serializable]
public class pantallaGestor : MonoBehaviour
{
	// Verifica el número de pantallas a mostrar

	public double PantallesJugables;

	public GameObject MainObj;

	public double totalPantalles;

	public GameObject sello_cont;

	/// <summary>
	/// True when the stored numTampon is 1, meaning the stamp has already been animated once; Start
	/// then shows it at rest instead.
	/// </summary>
	public bool cookieAnimSello;

	public double numTampon;

	public double juegoPasado;

	/// <summary>
	/// True only when the stored juegoPasado equals 1; a missing key or any other value gives
	/// false.
	/// </summary>
	public bool juegoPasadoBool;

	public GameObject sello_sp;

	public AudioSource versusSnd;

	public IEnumerator Start()
	{
		MainObj = GameObject.Find("Main");
		((MainControl)MainObj.GetComponent(typeof(MainControl))).setOffgame();
		PantallesJugables = ((MainControl)MainObj.GetComponent(typeof(MainControl))).PantPassadesAlentrar;
		totalPantalles = ((MainControl)MainObj.GetComponent(typeof(MainControl))).totalPantalles;
		sello_cont = GameObject.Find("sello_cont");
		sello_sp = GameObject.Find("sello_sp");
		// The stamp starts ten times too large so the tween can shrink it into place; the at-rest
		// branch sets scale 1 directly.
		sello_sp.transform.localScale = new Vector3(10, 10, 10);
		sello_cont.SetActive(false);
		versusSnd = (AudioSource)GameObject.Find("versus_snd").GetComponent(typeof(AudioSource));
		cookieJuegoPasado();
		cookieSello();
		Debug.Log(Runtime.RuntimeServices.op_Addition("PANTALLES JUGABLES ", PantallesJugables));
		// For example, a stored count of 12 becomes 9, so screens numbered 10 and up always get
		// their "_off" frame.
		if (!(PantallesJugables < 10))
		{
			PantallesJugables = 9;
		}
		if (juegoPasadoBool)
		{
			if (!cookieAnimSello)
			{
				sello_cont.SetActive(true);
				versusSnd.Play();
				Hash scaleIn = new Hash();
				scaleIn.Add("x", 1);
				scaleIn.Add("y", 1);
				scaleIn.Add("z", 1);
				scaleIn.Add("time", 0.3f);
				scaleIn.Add("easetype", iTween.EaseType.linear);
				scaleIn.Add("delay", 0.1f);
				iTween.ScaleTo(sello_sp, scaleIn);
				// The sequence shrinks the stamp from 10 to 1, then pulses it to 1.2 and back,
				// then to 1.1 and back, with 0.1 second pauses between stages.
				yield return new WaitForSeconds(0.1f);
				Hash pulseUp = new Hash();
				pulseUp.Add("x", 1.2f);
				pulseUp.Add("y", 1.2f);
				pulseUp.Add("z", 1.2f);
				pulseUp.Add("time", 0.1f);
				pulseUp.Add("easetype", iTween.EaseType.linear);
				iTween.ScaleTo(sello_sp, pulseUp);
				Hash pulseBack = new Hash();
				pulseBack.Add("x", 1);
				pulseBack.Add("y", 1);
				pulseBack.Add("z", 1);
				pulseBack.Add("time", 0.3f);
				pulseBack.Add("easetype", iTween.EaseType.linear);
				pulseBack.Add("delay", 0.1f);
				iTween.ScaleTo(sello_sp, pulseBack);
				yield return new WaitForSeconds(0.1f);
				Hash pulseUpSmall = new Hash();
				pulseUpSmall.Add("x", 1.1f);
				pulseUpSmall.Add("y", 1.1f);
				pulseUpSmall.Add("z", 1.1f);
				pulseUpSmall.Add("time", 0.1f);
				pulseUpSmall.Add("easetype", iTween.EaseType.linear);
				iTween.ScaleTo(sello_sp, pulseUpSmall);
				Hash pulseBackSmall = new Hash();
				pulseBackSmall.Add("x", 1);
				pulseBackSmall.Add("y", 1);
				pulseBackSmall.Add("z", 1);
				pulseBackSmall.Add("time", 0.3f);
				pulseBackSmall.Add("easetype", iTween.EaseType.linear);
				pulseBackSmall.Add("delay", 0.1f);
				iTween.ScaleTo(sello_sp, pulseBackSmall);
				// Stores numTampon as 1 right after the tweens are queued, before they finish, so
				// the next visit takes the at-rest branch.
				tamponTrueCookie();
			}
			else
			{
				sello_cont.SetActive(true);
				sello_sp.transform.localScale = new Vector3(1, 1, 1);
			}
		}
		// Every object from "pantalla1" to "pantalla" plus totalPantalles must exist with a
		// tk2dSprite, or the lookup fails.
		for (int i = 1;
			i <= totalPantalles;
			i++)
		{
			GameObject pantallObj = GameObject.Find(Runtime.RuntimeServices.op_Addition("pantalla", i));
			tk2dSprite pantallaSp = (tk2dSprite)pantallObj.GetComponent("tk2dSprite");
			if (!(i > PantallesJugables))
			{
				pantallaSp.spriteId = pantallaSp.GetSpriteIdByName(Runtime.RuntimeServices.op_Addition("pant_", i));
				// Selects the last unlocked screen; if PantallesJugables is 0, no screen is
				// selected.
				if (i == PantallesJugables)
				{
					clickPant(Runtime.RuntimeServices.op_Addition("pantalla", i));
				}
			}
			else
			{
				// Builds names such as "pant_5_off" and disables the button, so clickPant only
				// ever needs to reset unlocked screens.
				pantallaSp.spriteId = pantallaSp.GetSpriteIdByName(Runtime.RuntimeServices.op_Addition(Runtime.RuntimeServices.op_Addition("pant_", i), "_off"));
				((ClickSimplePants)pantallObj.GetComponent(typeof(ClickSimplePants))).deactivateButt();
			}
		}
	}

	public virtual void cookieJuegoPasado()
	{
		if (PlayerPrefs.HasKey("juegoPasado"))
		{
			juegoPasado = PlayerPrefs.GetInt("juegoPasado");
			if (juegoPasado == 1)
			{
				juegoPasadoBool = true;
			}
			else
			{
				juegoPasadoBool = false;
			}
			Debug.Log(Runtime.RuntimeServices.op_Addition("cookieJuegoPasado ", juegoPasadoBool));
		}
		else
		{
			juegoPasadoBool = false;
		}
	}

	public virtual void tamponTrueCookie()
	{
		PlayerPrefs.SetInt("numTampon", 1);
		Debug.Log("tamponTrueCookie numTampon 1");
	}

	public virtual void cookieSello()
	{
		if (PlayerPrefs.HasKey("numTampon"))
		{
			numTampon = PlayerPrefs.GetInt("numTampon");
		}
		else
		{
			numTampon = 0;
		}
		// Stored values other than 0 or 1 leave cookieAnimSello unchanged.
		if (numTampon == 1)
		{
			cookieAnimSello = true;
		}
		else if (numTampon == 0)
		{
			cookieAnimSello = false;
		}
		Debug.Log(Runtime.RuntimeServices.op_Addition("cookieSello ", cookieAnimSello));
	}

	/// <summary>
	/// nom is a GameObject name such as "pantalla3"; resetting screens 1 through PantallesJugables
	/// first leaves only the chosen one highlighted.
	/// </summary>
	public virtual void clickPant(string nom)
	{
		for (int i = 1;
			i <= PantallesJugables;
			i++)
		{
			GameObject pantallObj = GameObject.Find(Runtime.RuntimeServices.op_Addition("pantalla", i));
			((ClickSimplePants)pantallObj.GetComponent(typeof(ClickSimplePants))).resetClick();
		}
		GameObject obje = GameObject.Find(nom);
		((ClickSimplePants)obje.GetComponent(typeof(ClickSimplePants))).changeGraficaTrue();
		double number = ((ClickSimplePants)obje.GetComponent(typeof(ClickSimplePants))).getNumber();
		((MainControl)MainObj.GetComponent(typeof(MainControl))).setPartidaActual(number);
	}

	public virtual void Main()
	{
	}
}
