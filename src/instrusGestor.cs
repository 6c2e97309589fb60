/*
 * Steps through three panels with left and right arrows: gestioFlextes moves a 1-based counter
 * according to the clicked arrow's name and clamps it to 1–3, then mostrarFrame hides every panel,
 * shows the chosen one, calls its Start and lights the matching indicator.
 */
using System;
using UnityEngine;

[Serializable]
public class instrusGestor : MonoBehaviour
{
	public GameObject frame1;

	public GameObject frame2;

	public GameObject frame3;

	public GameObject fletxaD;

	public GameObject fletxaE;

	public GameObject bolitaCont;

	public double frameNum;

	public virtual void Start()
	{
		frame1 = GameObject.Find("frame1");
		frame2 = GameObject.Find("frame2");
		frame3 = GameObject.Find("frame3");
		bolitaCont = GameObject.Find("bolitas");
		fletxaE = GameObject.Find("fletx_esq");
		fletxaD = GameObject.Find("fletx_dret");
		frameNum = 1;
		mostrarFrame(frameNum);
	}

	public virtual void gestioFlextes(string nom)
	{
		switch (nom)
		{
			case "fletx_dret":
				frameNum = frameNum + 1;
				break;
			case "fletx_esq":
				frameNum = frameNum - 1;
				break;
		}
		// Clamping keeps the counter in range: at 3, "fletx_dret" gives 4, which is reset to 3; an
		// unrecognised name leaves the counter unchanged but still redraws.
		if (!(frameNum >= 1))
		{
			frameNum = 1;
		}
		if (!(frameNum <= 3))
		{
			frameNum = 3;
		}
		Debug.Log(("gestioFlextes " + nom));
		mostrarFrame(frameNum);
	}

	public virtual void mostrarFrame(double num)
	{
		resetFrames();
		// Frame 1 hides only the left arrow and frame 3 only the right one; the other arrow keeps
		// whatever state it already had.
		if (num == 1)
		{
			frame1.SetActive(true);
			((frame1_scr)frame1.GetComponent(typeof(frame1_scr))).Start();
			fletxaE.SetActive(false);
		}
		else if (num == 2)
		{
			frame2.SetActive(true);
			((frame2_scr)frame2.GetComponent(typeof(frame2_scr))).Start();
			fletxaD.SetActive(true);
			fletxaE.SetActive(true);
		}
		else if (num == 3)
		{
			frame3.SetActive(true);
			((frame3_scr)frame3.GetComponent(typeof(frame3_scr))).Start();
			fletxaD.SetActive(false);
		}
		// The child name is built from the counter, so 2 gives "boleta2"; resetFrames has already
		// set every indicator inactive.
		GameObject bolita = bolitaCont.transform.FindChild("boleta" + num).gameObject;
		tk2dSprite spriteCmp = (tk2dSprite)bolita.GetComponent(typeof(tk2dSprite));
		spriteCmp.spriteId = spriteCmp.GetSpriteIdByName("boletaActiva");
	}

	public virtual void resetFrames()
	{
		frame1.SetActive(false);
		frame2.SetActive(false);
		frame3.SetActive(false);
		foreach (Transform bolita in bolitaCont.transform)
		{
			tk2dSprite spriteCmp = (tk2dSprite)bolita.GetComponent(typeof(tk2dSprite));
			spriteCmp.spriteId = spriteCmp.GetSpriteIdByName("boletaInactiva");
		}
	}

	public virtual void Main()
	{
	}
}
