/*
 * Every 250 frames, cross-fades this object's Animation to the "choque" clip and queues "correr"
 * to play after it.
 */
using System;
using UnityEngine;
using UnityScript.Lang;
using Array = UnityScript.Lang.Array;

[Serializable]
public class animSelect : MonoBehaviour
{
    public string frame1;

    public string frame2;

    public double countr;

    public double framePos;

    public double FrameRates;

    public bool ballant;

    public Array ArrAnims;

    public virtual void Start()
    {
        frame1 = "choque";
        frame2 = "Celebration";
        ArrAnims = new Array(new object[] { frame1, frame2 });
        FrameRates = 250;
        countr = 0;
        framePos = 1;
        Debug.Log("START ROTANDO PERSONAJE ");
    }

    public virtual void Update()
    {
        countr += 1;
        // Exact equality holds because countr climbs by whole steps from 0; the cycle counts
        // rendered frames, not seconds.
        if (countr == FrameRates)
        {
            if (framePos == 1)
            {
                // framePos drops to 0 here and returns to 1 below, so this branch fires on each
                // cycle.
                framePos = 0;

                gameObject.GetComponent<Animation>().CrossFade("choque");
                gameObject.GetComponent<Animation>().CrossFadeQueued("correr");
            }
            countr = 0;
            framePos += 1;
        }
    }

    public virtual void Main()
    {
    }
}
