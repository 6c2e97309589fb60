/*
 * Rotates the object every frame by Xvel, Yvel and Zvel degrees, so spin speed depends on frame
 * rate.
 */
using System;
using UnityEngine;

[Serializable]
public class rotateObj : MonoBehaviour
{
	public float Xvel;

	public float Yvel;

	public float Zvel;

	public virtual void Start()
	{
	}

	public virtual void Update()
	{
		transform.Rotate(Xvel, Yvel, Zvel);
	}

	public virtual void Main()
	{
	}
}
