/*
 * Keeps a group of ClickSimpleEquips buttons under persoBts_cont to a single selection and
 * forwards each choice to the MainControl on the Main object, which applies the matching player
 * texture. On Start it switches MainControl to off-game and preselects perso1, both visually and
 * as the chosen texture.
 */
using System;
using System.Collections;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class SelecEquipGestor : MonoBehaviour
{
    public GameObject MainObj;

    public GameObject persoBts_cont;

    public virtual void Start()
    {
        MainObj = GameObject.Find("Main");
        ((MainControl) MainObj.GetComponent(typeof(MainControl))).setOffgame();
        persoBts_cont = GameObject.Find("persoBts_cont");
        GameObject obj = GameObject.Find("perso1");
        ((ClickSimpleEquips) obj.GetComponent(typeof(ClickSimpleEquips))).changeGraficaTrue();
        ((MainControl) MainObj.GetComponent(typeof(MainControl))).textureSelect("perso1");
    }

    public virtual void clickSelect(string nom)
    {
        // Every child of persoBts_cont must carry ClickSimpleEquips. Each child is reset,
        // including the one being chosen, so the selection below has to come after this loop.
        IEnumerator iterator = UnityRuntimeServices.GetEnumerator(persoBts_cont.transform);
        while (iterator.MoveNext())
        {
            object current = iterator.Current;
            if (!(current is Transform)) current = RuntimeServices.Coerce(current, typeof(Transform));
            Transform child = (Transform) current;
            GameObject boto = child.transform.gameObject;
            UnityRuntimeServices.Update(iterator, child);
            ((ClickSimpleEquips) boto.GetComponent(typeof(ClickSimpleEquips))).resetClick();
        }

        GameObject objee = GameObject.Find(nom);
        ((ClickSimpleEquips) objee.GetComponent(typeof(ClickSimpleEquips))).changeGraficaTrue();
        ((MainControl) MainObj.GetComponent(typeof(MainControl))).textureSelect(nom);
    }

    public virtual void Main()
    {
    }
}
