/*
 * Turns this object every frame to face the object named "caracter_cont", found at Start; removeMe
 * destroys only this component, which stops the turning but keeps the object.
 */
using System;
using UnityEngine;

[Serializable]
public class maloLook : MonoBehaviour
{
	public Transform target;

	public float damping;

	public bool smooth;

	public maloLook()
	{
		damping = 1f;
		smooth = true;
	}

	public virtual void Update()
	{
		transform.LookAt(target);
	}

	public virtual void Start()
	{
		target = GameObject.Find("caracter_cont").transform;
	}

	public virtual void removeMe()
	{
		Destroy(gameObject.GetComponent(typeof(maloLook)));
	}

	public virtual void Main()
	{
	}
}
