/*
 * The second instructions page: a glove (the bonus) slides in to the runner, who picks it up, and the
 * loop starts again. Each move of bonusObj names agafarBonus in its oncomplete callback on this
 * object, which puts the glove back at its start and moves it again.
 */
using UnityEngine;
using System;
[Serializable]
public  class frame2_scr : MonoBehaviour
{
	public GameObject frame2;

	public GameObject perso;

	public GameObject bonusObj;

	public virtual void  Start ()
	{
		frame2 = GameObject.Find("frame2");
		perso = GameObject.Find("perso_fr2");
		bonusObj = GameObject.Find("bonus_fr2");
		agafarBonus();
	}

	public virtual void  agafarBonus (  )
	{
		Boo.Lang.Hash iTarget;
		Vector3 position = bonusObj.transform.position;
		position.x = 400;
		bonusObj.transform.position = position;
		iTarget = new Boo.Lang.Hash();
		iTarget["x"] = perso.transform.position.x;
		iTarget["time"] = 1;
		iTarget["easetype"] = iTween.EaseType.linear;
		iTarget["oncomplete"] = "agafarBonus";
		iTarget["oncompletetarget"] = gameObject;
		iTarget["delay"] = 0.5f;
		iTween.MoveTo(bonusObj,iTarget);
		UnityEngine.Debug.Log("AGAFAR BONUS");
	}

	public virtual void  Main (  )
	{
	}

}
