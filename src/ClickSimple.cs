/*
 * Drives a tk2d sprite button. Mouse enter, exit and press swap the shown sprite among four named
 * frames. A press also plays a shared click sound and sends a message, named by funcionCalled and
 * carrying this object's name, to the object found by nomParent. rollsBool gates every sprite swap
 * and the hover sound, and clicable gates the click sound and the message; activateButt and
 * deactivateButt switch both at once. clickedBool is a toggle kept across presses, and it picks
 * which pair of frames enter and exit use.
 */
using System;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class ClickSimple : MonoBehaviour
{
    public GameObject MenuObj;

    public string nomParent;

    public string funcionCalled;

    public string spriteOverNombre;

    public string spriteOutNombre;

    public string spriteClickedNombre;

    public string spriteOutClickedNombre;

    public bool rollsBool;

    public bool clicable;

    public bool clickedBool;

    public tk2dSprite sprite;

    public GameObject clickSound;

    public double BtNumber;

    public GameObject click_snd;

    public GameObject hover_snd;

    public virtual void Start()
    {
        // These objects are looked up once here, so every later handler uses whatever these
        // lookups found when Start ran.
        MenuObj = GameObject.Find(nomParent);
        click_snd = GameObject.Find("click_snd");
        hover_snd = GameObject.Find("hover_snd");
        sprite = (tk2dSprite) GetComponent("tk2dSprite");
        // The start frame follows the initial toggle: clicked shows spriteClickedNombre, otherwise
        // spriteOutNombre.
        if (rollsBool)
            if (clickedBool) sprite.spriteId = sprite.GetSpriteIdByName(spriteClickedNombre);
            else sprite.spriteId = sprite.GetSpriteIdByName(spriteOutNombre);
    }

    public virtual void OnMouseDown()
    {
        // Each press flips clickedBool. A clicked button goes back to the out frame, and an
        // unclicked one shows the out-clicked frame.
        if (rollsBool)
            if (clickedBool)
            {
                sprite.spriteId = sprite.GetSpriteIdByName(spriteOutNombre);
                clickedBool = false;
            }
            else
            {
                clickedBool = true;
                sprite.spriteId = sprite.GetSpriteIdByName(spriteOutClickedNombre);
            }

        if (clicable)
        {
            ((AudioSource) click_snd.GetComponent(typeof(AudioSource))).Play();
            // For example, a funcionCalled of "clicked" aimed at the object holding MainControl
            // reaches MainControl.clicked with this button's name.
            MenuObj.SendMessage(funcionCalled, gameObject.name);
        }
    }

    public virtual void OnMouseEnter()
    {
        if (rollsBool)
        {
            ((AudioSource) hover_snd.GetComponent(typeof(AudioSource))).Play();
            // While toggled on, hover shows the clicked frame and leaving shows the out-clicked
            // frame; otherwise the over and out frames are used.
            if (clickedBool) sprite.spriteId = sprite.GetSpriteIdByName(spriteClickedNombre);
            else sprite.spriteId = sprite.GetSpriteIdByName(spriteOverNombre);
        }
    }

    public virtual void OnMouseExit()
    {
        if (rollsBool)
            if (clickedBool) sprite.spriteId = sprite.GetSpriteIdByName(spriteOutClickedNombre);
            else sprite.spriteId = sprite.GetSpriteIdByName(spriteOutNombre);
    }

    public virtual void deactivateButt()
    {
        rollsBool = false;
        clicable = false;
    }

    public virtual void activateButt()
    {
        rollsBool = true;
        clicable = true;
    }

    public virtual void changeGraficaFalse()
    {
        // Fetches the sprite itself so it works even when called before Start has assigned it.
        sprite = (tk2dSprite) GetComponent("tk2dSprite");
        sprite.spriteId = sprite.GetSpriteIdByName(spriteOutNombre);
        clickedBool = false;
    }

    public virtual void changeGraficaTrue()
    {
        sprite = (tk2dSprite) GetComponent("tk2dSprite");
        sprite.spriteId = sprite.GetSpriteIdByName(spriteOutClickedNombre);
        clickedBool = true;
    }

    public virtual void setNumber(double num)
    {
        BtNumber = num;
    }

    public virtual double getNumber()
    {
        return BtNumber;
    }

    public virtual void setState(bool estat)
    {
    }

    /// <summary>
    /// Only clears the toggle and shows the out frame; rollsBool and clicable keep their values.
    /// </summary>
    public virtual void resetClick()
    {
        changeGraficaFalse();
    }

    public virtual void Main()
    {
    }
}
