/*
 * Relays collision and trigger events on this child object to the malos_scr component on its
 * parent. It starts the parent's receiver coroutines and passes this object's name, so one parent
 * script can tell its children apart.
 */
using UnityEngine;
using System;
[Serializable]
public  class colliderSend : MonoBehaviour
{
	public GameObject pareObject;

	public colliderSend ()
	{
	}

	public virtual void  Start ()
	{
		// Start caches the parent, so this object must have a parent before Start runs.
		pareObject = gameObject.transform.parent.gameObject;
	}

	public virtual void  OnCollisionEnter ( Collision collision  )
	{
		StartCoroutine(((malos_scr)(pareObject.GetComponent("malos_scr"))).collisionReciver(collision,gameObject.name));
	}

	public virtual void  OnTriggerEnter ( Collider other  )
	{
		StartCoroutine(((malos_scr)(pareObject.GetComponent("malos_scr"))).TriggerReciver(other,gameObject.name));
	}

	public virtual void  Main (  )
	{
	}

}
