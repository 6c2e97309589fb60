/*
 * Loops an animation by chaining iTween moves along x. Each move of malosObj names the next step
 * in its oncomplete callback on this object: Start leads to migMoviment, which leads to
 * DreEsqMoviment, which leads back to migMoviment. perso is moved in parallel with the same time
 * and delay but has no callback, so malosObj alone sets the loop's pace. The only state shared
 * between steps is @bool, which picks the outer target.
 */
using UnityEngine;
using System;
[Serializable]
public  class frame1_scr : MonoBehaviour
{
	public GameObject frame1;

	public GameObject perso;

	public GameObject malosObj;

	/// <summary>
	/// Starts false, so the first DreEsqMoviment goes to the x 28 / -55 branch and sets it true.
	/// The branches then alternate.
	/// </summary>
	public bool @bool;
	
	
	public frame1_scr ()
	{
	}
	
	public virtual void  Start ()
	{
		Boo.Lang.Hash iTarget1;
		Boo.Lang.Hash iTarget;
		frame1 = GameObject.Find("frame1");
		perso = GameObject.Find("perso_fr1");
		malosObj = GameObject.Find("malos_cont");
		iTarget1 = new Boo.Lang.Hash();
		iTarget1["x"] = -275;
		iTarget1["time"] = 1;
		iTarget1["easetype"] = iTween.EaseType.linear;
		iTarget1["oncomplete"] = "migMoviment";
		iTarget1["oncompletetarget"] = gameObject;
		iTarget1["delay"] = 0.5f;
		iTween.MoveTo(malosObj,iTarget1);
		iTarget = new Boo.Lang.Hash();
		iTarget["x"] = 905;
		iTarget["time"] = 1;
		iTarget["easetype"] = iTween.EaseType.linear;
		iTarget["delay"] = 0.5f;
		iTween.MoveTo(perso,iTarget);
	}
	
	public virtual void  migMoviment (  )
	{
		Boo.Lang.Hash iTarget1Component;
		Boo.Lang.Hash iTargetComponent;
		iTarget1Component = new Boo.Lang.Hash();
		iTarget1Component["x"] = -135;
		iTarget1Component["time"] = 1;
		iTarget1Component["easetype"] = iTween.EaseType.linear;
		iTarget1Component["oncomplete"] = "DreEsqMoviment";
		iTarget1Component["oncompletetarget"] = gameObject;
		iTarget1Component["delay"] = 0.5f;
		iTween.MoveTo(malosObj,iTarget1Component);
		iTargetComponent = new Boo.Lang.Hash();
		iTargetComponent["x"] = 421;
		iTargetComponent["time"] = 1;
		iTargetComponent["easetype"] = iTween.EaseType.linear;
		iTargetComponent["delay"] = 0.5f;
		iTween.MoveTo(perso,iTargetComponent);
		UnityEngine.Debug.Log("TO MICH BUCHANAN");
	}
	
	public virtual void  DreEsqMoviment (  )
	{
		Boo.Lang.Hash iTarget1Component;
		Boo.Lang.Hash iTargetComponent;
		Boo.Lang.Hash iTarget1;
		Boo.Lang.Hash iTarget;
		// When true, the objects return to -275 / 905, the same targets Start used. This gives the
		// malosObj path -275, -135, 28, -135, -275, and so on.
		if(@bool){
			UnityEngine.Debug.Log("FOLLOW THE LIDER DERECHA");
			@bool = false;
			iTarget1Component = new Boo.Lang.Hash();
			iTarget1Component["x"] = -275;
			iTarget1Component["time"] = 1;
			iTarget1Component["easetype"] = iTween.EaseType.linear;
			iTarget1Component["oncomplete"] = "migMoviment";
			iTarget1Component["oncompletetarget"] = gameObject;
			// Each return leg waits 1 second, against the 0.5 seconds used in Start and
			// migMoviment.
			iTarget1Component["delay"] = 1;
			iTween.MoveTo(malosObj,iTarget1Component);
			iTargetComponent = new Boo.Lang.Hash();
			iTargetComponent["x"] = 905;
			iTargetComponent["time"] = 1;
			iTargetComponent["easetype"] = iTween.EaseType.linear;
			iTargetComponent["delay"] = 1;
			iTween.MoveTo(perso,iTargetComponent);
		}
		else {
			UnityEngine.Debug.Log("FOLLOW THE LIDER IZQIUERDA");
			@bool = true;
			iTarget1 = new Boo.Lang.Hash();
			iTarget1["x"] = 28;
			iTarget1["time"] = 1;
			iTarget1["easetype"] = iTween.EaseType.linear;
			iTarget1["oncomplete"] = "migMoviment";
			iTarget1["oncompletetarget"] = gameObject;
			iTarget1["delay"] = 1;
			iTween.MoveTo(malosObj,iTarget1);
			iTarget = new Boo.Lang.Hash();
			iTarget["x"] = -55;
			iTarget["time"] = 1;
			iTarget["easetype"] = iTween.EaseType.linear;
			iTarget["delay"] = 1;
			iTween.MoveTo(perso,iTarget);
		}
	}

	public virtual void  Main (  )
	{
	}

}
