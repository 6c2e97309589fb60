/*
 * Loops a short scripted scene in which malosObj and perso tween into place, two of the three malo
 * objects play "choque" and then the caiguda clips, and perso plays "choque" then queues "correr".
 * The shared flag @bool picks the side for each pass and is inverted at the start of every pass,
 * so passes alternate. rotacioEsquivar reads the flag after that inversion, queues "correr" on all
 * three malo objects, and calls migMoviment, which restores the start pose and begins the next
 * pass.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class frame3_scr : MonoBehaviour
{
	public GameObject frame2;

	public GameObject perso;

	public GameObject malosObj;

	public GameObject malo1Obj;

	public GameObject malo2Obj;

	public GameObject malo3Obj;

	/// <summary>
	/// Side selector shared by both coroutines; Start sets it true, so the first pass moves perso
	/// to x 75.
	/// </summary>
	public bool @bool;

	public GameObject spaceObj;

	public virtual void Start()
	{
		frame2 = GameObject.Find("frame3");
		perso = GameObject.Find("perso_fr3");
		malosObj = GameObject.Find("malos3_cont");
		malo1Obj = GameObject.Find("malo1");
		malo2Obj = GameObject.Find("malo2");
		malo3Obj = GameObject.Find("malo3");
		@bool = true;
		StartCoroutine_Auto(DreEsqMoviment());
	}

	public virtual void migMoviment()
	{
		// Restores the pose the tweens start from; MoveTo below sets only x and y, so these z
		// values (-350 and -500) persist through the move.
		malosObj.transform.position = new Vector3(-158f, 42f, -350f);
		malosObj.transform.localScale = new Vector3(1f, 1f, 1f);
		perso.transform.position = new Vector3(180f, -65f, -500f);
		perso.transform.localScale = new Vector3(32f, 32f, 32f);
		StartCoroutine_Auto(DreEsqMoviment());
	}

	public virtual IEnumerator DreEsqMoviment()
	{
		// The flag is inverted before rotacioEsquivar starts, so that coroutine sees the new
		// value: on this branch it sees false and plays caiguda on malo1 and malo2, the same pair
		// that played "choque".
		if (@bool)
		{
			@bool = false;
			iTween.ScaleTo(malosObj, new Hashtable {
				{ "x", 1.2f },
				{ "y", 1.2f },
				{ "z", 1.2f },
				{ "time", 0.5f },
				{ "easetype", iTween.EaseType.linear }
			});
			iTween.ScaleTo(perso, new Hashtable {
				{ "x", 25 },
				{ "y", 25 },
				{ "z", 25 },
				{ "time", 0.5f },
				{ "easetype", iTween.EaseType.linear }
			});
			iTween.MoveTo(malosObj, new Hashtable {
				{ "x", -220 },
				{ "y", -33 },
				{ "time", 0.5f },
				{ "easetype", iTween.EaseType.linear }
			});
			iTween.MoveTo(perso, new Hashtable {
				{ "x", 75 },
				{ "y", 21 },
				{ "time", 0.5f },
				{ "easetype", iTween.EaseType.linear }
			});
			malo2Obj.transform.FindChild("maloPlayer").GetComponent<Animation>().CrossFade("choque");
			malo1Obj.transform.FindChild("maloPlayer").GetComponent<Animation>().CrossFade("choque");
			// rotacioEsquivar starts 0.2 s into the 0.5 s tweens, and perso's "choque" follows 0.1
			// s later.
			yield return new WaitForSeconds(0.2f);
			StartCoroutine_Auto(rotacioEsquivar());
			yield return new WaitForSeconds(0.1f);
			perso.transform.FindChild("Badplayer").GetComponent<Animation>().CrossFade("choque");
		}
		else
		{
			@bool = true;
			iTween.ScaleTo(malosObj, new Hashtable {
				{ "x", 1.2f },
				{ "y", 1.2f },
				{ "z", 1.2f },
				{ "time", 0.5f },
				{ "easetype", iTween.EaseType.linear }
			});
			iTween.ScaleTo(perso, new Hashtable {
				{ "x", 25 },
				{ "y", 25 },
				{ "z", 25 },
				{ "time", 0.5f },
				{ "easetype", iTween.EaseType.linear }
			});
			iTween.MoveTo(malosObj, new Hashtable {
				{ "x", -220 },
				{ "y", -33 },
				{ "time", 0.5f },
				{ "easetype", iTween.EaseType.linear }
			});
			// Mirror of the first branch: only perso's target x differs (322 instead of 75), and
			// malo3 replaces malo1.
			iTween.MoveTo(perso, new Hashtable {
				{ "x", 322 },
				{ "y", 21 },
				{ "time", 0.5f },
				{ "easetype", iTween.EaseType.linear }
			});
			malo2Obj.transform.FindChild("maloPlayer").GetComponent<Animation>().CrossFade("choque");
			malo3Obj.transform.FindChild("maloPlayer").GetComponent<Animation>().CrossFade("choque");
			yield return new WaitForSeconds(0.2f);
			StartCoroutine_Auto(rotacioEsquivar());
			yield return new WaitForSeconds(0.1f);
			perso.transform.FindChild("Badplayer").GetComponent<Animation>().CrossFade("choque");
		}
		// Runs after either branch, about 0.3 s in, queuing "correr" behind perso's "choque".
		perso.transform.FindChild("Badplayer").GetComponent<Animation>().CrossFadeQueued("correr");
	}

	public virtual IEnumerator rotacioEsquivar()
	{
		if (@bool)
		{
			malo2Obj.transform.FindChild("maloPlayer").GetComponent<Animation>().CrossFadeQueued("caiguda_E");
			yield return new WaitForSeconds(0.05f);
			malo3Obj.transform.FindChild("maloPlayer").GetComponent<Animation>().CrossFadeQueued("caiguda_D");
		}
		else
		{
			malo1Obj.transform.FindChild("maloPlayer").GetComponent<Animation>().CrossFadeQueued("caiguda_E");
			yield return new WaitForSeconds(0.05f);
			malo2Obj.transform.FindChild("maloPlayer").GetComponent<Animation>().CrossFadeQueued("caiguda_D");
		}
		// A pass lasts about 1.25 s (0.2 + 0.05 + 1) from DreEsqMoviment's start until migMoviment
		// begins the next one.
		yield return new WaitForSeconds(1);
		malo3Obj.transform.FindChild("maloPlayer").GetComponent<Animation>().CrossFadeQueued("correr");
		malo2Obj.transform.FindChild("maloPlayer").GetComponent<Animation>().CrossFadeQueued("correr");
		malo1Obj.transform.FindChild("maloPlayer").GetComponent<Animation>().CrossFadeQueued("correr");
		// Neither coroutine has an exit condition; each pass restarts DreEsqMoviment through
		// migMoviment.
		migMoviment();
	}

	public virtual void Main()
	{
	}
}
