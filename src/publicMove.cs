/*
 * Animates a material by cycling its main texture through frame1, frame2 and frame3, moving one
 * frame every FrameRates Update calls.
 */
using Boo.Lang;
using System;
using UnityEngine;
using UnityScript.Lang;
using Runtime = Boo.Lang.Runtime;

[Serializable]
public class publicMove : MonoBehaviour
{
	public UnityEngine.Texture frame1;

	public UnityEngine.Texture frame2;

	public UnityEngine.Texture frame3;

	public double countr;

	public UnityEngine.Material materialPublic;

	public double framePos;

	public double FrameRates;

	public UnityScript.Lang.Array ArrTextures;

	public virtual void Start()
	{
		ArrTextures = new UnityScript.Lang.Array(new object[] {frame1, frame2, frame3});
		// Overrides any inspector value, so the texture changes every 10 rendered frames, which
		// makes its speed depend on frame rate.
		FrameRates = 10;
		countr = 0;
		framePos = 0;
	}

	public virtual void Update()
	{
		if (countr == FrameRates)
		{
			countr = 0;
			object frame = ArrTextures[(int)framePos];
			if (!(frame is Texture))
			{
				frame = Runtime.RuntimeServices.Coerce(frame, typeof(Texture));
			}
			materialPublic.mainTexture = (Texture)frame;
			framePos += 1;
			// Wraps after the third texture: 0, 1, 2, 0.
			if (framePos == 3)
			{
				framePos = 0;
			}
		}
		countr += 1;
	}

	public virtual void Main()
	{
	}
}
