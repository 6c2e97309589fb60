/*
 * Each late frame, moves the "cam" object to a point offset alt up and dist back from the target.
 */
using System;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class camFollow : MonoBehaviour
{
    public GameObject cam;

    public GameObject objToFollow;

    public double damping;

    public double alt;

    public double dist;

    public virtual void Start()
    {
        cam = GameObject.Find("cam");
        damping = 0;
    }

    public virtual void LateUpdate()
    {
        Vector3 desiredPosition = objToFollow.transform.position + new Vector3(0, (float)alt, (float)-dist);
        // Start sets damping to 0, so t is 0 and the camera lands exactly on desiredPosition.
        cam.transform.position = Vector3.Slerp(desiredPosition, objToFollow.transform.position, (float)(Time.deltaTime * damping));
    }

    public virtual void removeMe()
    {
        // Removes only this component; the GameObject stays.
        Destroy(gameObject.GetComponent(typeof(camFollow)));

    }

    public virtual void Main()
    {
    }
}
