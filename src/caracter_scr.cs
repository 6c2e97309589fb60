/*
 * Runs a player character that moves forward along z, turns it with the arrow keys and spins it
 * past rivals with Space. Start flies the camera into place, then sets the run velocity and the
 * iniciar flag, which Update waits for before reading input. Each frame Update copies the bonus
 * count from control_script; a Space press inside an action zone with at least one bonus spends a
 * bonus and spins the character. The spin is a real one, which sets rotating and opens the active
 * rival's row, when a rotar trigger has been entered, and a spin that only sets rotandoFalso
 * otherwise. Trigger and collision callbacks set the flags Update reads, move rival rows, start
 * the end sequences in mortPerson, foraPerson and jocPassat, and call resetPerso at the end of
 * each zone.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Boo.Lang;
using UnityScript.Lang;

[System.Serializable]
public class caracter_scr : MonoBehaviour
{
    public GameObject persoObj;

    public bool saltant;

    public bool clicable;

    public Vector3 antigaVel;

    public Vector3 angulVel;

    public bool mort;

    public GameObject caracterAnim;

    public GameObject ingameObj;

    /// <summary>
    /// Speed change per frame, in velocity units, that pulls the character back toward x = 0 when
    /// no key is held.
    /// </summary>
    public double velTornada;

    /// <summary>
    /// Counts choquesSimultaneos calls since the last resetPerso; only the first call in a zone
    /// grants immunity.
    /// </summary>
    public double choques_cntr;

    public bool passat;

    public double velocitat;

    public bool rotarBoolDret;

    public bool rotarBoolEsq;

    public bool dinsZonaAccio;

    public bool TrampaKeyClicada;

    /// <summary>
    /// Set by a real spin and cleared only by resetPerso, so at most one real spin happens per
    /// zone.
    /// </summary>
    public bool rotating;

    /// <summary>
    /// Copied from control_script every frame in Update, so changes made here last only until the
    /// next frame.
    /// </summary>
    public double numBonus;

    /// <summary>
    /// Must be set through setRivalActiu before a real spin, mortPerson, ferRiureFila or inmunidad,
    /// since those all read its Badplayer child or its parent row.
    /// </summary>
    public GameObject rivalActiu;

    public double fuerzaGiro;

    public bool inmune;

    public GameObject camer;

    public bool iniciar;

    public double tempsTravelling;

    public GameObject DustParticles;

    /// <summary>
    /// Duration in seconds of the 190-unit row move started in moureFila.
    /// </summary>
    public double velTempsRivals;

    public GameObject FilaMoure;

    public GameObject marcador;

    public tk2dSpriteAnimator animatedSprite;

    public GameObject pantallaVideo;

    public tk2dSpriteAnimationClip clipVideo;

    public bool firstDolent;

    public bool mostrantSpriteGiro;

    public bool paused;

    public GameObject tornado_sp;

    public GameObject destruttore_sp;

    public GameObject pilotaOjb;

    public GameObject pilota_suelta;

    public GameObject tornadoSound;

    public GameObject winner_snd;

    public GameObject fallo_snd;

    public GameObject publicTouchDown_snd;

    public GameObject recepcio_snd;

    /// <summary>
    /// Counts real spins for the logroRotar stats and is never reset in this class.
    /// </summary>
    public double rotacionesLogro;

    public GameObject scenariObj;

    /// <summary>
    /// True for 0.35 s after a solid collision with "fora"; Update ignores all input and drift
    /// while it is set.
    /// </summary>
    public bool foraBool;

    /// <summary>
    /// Marks a spin done outside the rotar triggers, so a later real spin or mortPerson stops its
    /// tween before starting its own rotation.
    /// </summary>
    public bool rotandoFalso;

    public virtual IEnumerator Start()
    {
        // The camera move and rotation both take tempsTravelling seconds, and the first wait is
        // 0.3 s shorter, so the ball appears and the run sound starts at 2.7 s.
        tempsTravelling = 3f;
        ingameObj = GameObject.Find("inGameController");
        tornado_sp = GameObject.Find("tornado_sp");
        winner_snd = GameObject.Find("winner_snd");
        tornadoSound = GameObject.Find("tornado_snd");
        recepcio_snd = GameObject.Find("recepcio_snd");
        scenariObj = GameObject.Find("scenario");
        fallo_snd = GameObject.Find("fallar_snd");
        pilota_suelta = GameObject.Find("pilota_suelta");
        publicTouchDown_snd = GameObject.Find("gentTouchDown_snd");
        // The text sprites are shrunk to 0.001 so they stay invisible until tornadoTxt or
        // destruttoreTxt scales them up to 1.
        pilota_suelta.SetActive(false);
        tornado_sp.transform.localScale = new Vector3(0.001f, 0.001f, 0.001f);
        destruttore_sp = GameObject.Find("destructor_sp");
        destruttore_sp.transform.localScale = new Vector3(0.001f, 0.001f, 0.001f);
        pilotaOjb = GameObject.Find("pilota");
        camer = GameObject.Find("cam");
        iTween.MoveTo(camer, new Hashtable { { "y", 11.8f }, { "z", -985 }, { "x", 0 }, { "time", tempsTravelling }, { "easetype", iTween.EaseType.linear } });
        DustParticles = GameObject.Find("DustParticles");
        Vector3 angles = new Vector3(25f, 0f, 0f);
        iTween.RotateTo(camer, iTween.Hash("rotation", angles, "easetype", iTween.EaseType.linear, "time", tempsTravelling));
        firstDolent = true;
        saltant = false;
        persoObj = gameObject;
        clicable = true;
        mort = false;
        caracterAnim = GameObject.Find("caracter");
        // Applied as a force on every frame an arrow key is held; holding both arrows cancels it
        // out.
        fuerzaGiro = 10000;
        velTornada = 2;
        // Seeds the controller's bonusAgafats with 1; from then on Update takes the count back
        // from control_script.getBonus.
        numBonus = 1;
        ((control_script)ingameObj.GetComponent(typeof(control_script))).bonusAgafats = numBonus;
        dinsZonaAccio = false;
        marcador = GameObject.Find("Marcador");
        pantallaVideo = GameObject.Find("video");
        animatedSprite = (tk2dSpriteAnimator)pantallaVideo.GetComponent(typeof(tk2dSpriteAnimator));
        pilotaOjb.GetComponent<Renderer>().enabled = false;
        // Waits until 0.3 s before the camera arrives, so the catch animation blends in just as
        // the travelling ends.
        yield return new WaitForSeconds((float)(tempsTravelling - 0.3f));
        ((control_script)ingameObj.GetComponent(typeof(control_script))).inicioSoundCorrer();
        pilotaOjb.GetComponent<Renderer>().enabled = true;
        caracterAnim.GetComponent<Animation>().CrossFade("Pilla_bola");
        caracterAnim.GetComponent<Animation>().CrossFadeQueued("correr");
        yield return new WaitForSeconds(0.2f);
        ((camFollow)camer.GetComponent(typeof(camFollow))).enabled = true;
        // Start never assigns velocitat, so the run speed is whatever value the field holds at
        // this point.
        persoObj.GetComponent<Rigidbody>().velocity = new Vector3(0, 0, (float)velocitat);
        // Update does nothing until this flag is set, so no input works during the intro.
        iniciar = true;
        ((control_script)ingameObj.GetComponent(typeof(control_script))).ponPause();
        // The reception sound plays 0.55 s after the run begins.
        yield return new WaitForSeconds(0.55f);
        ((AudioSource)recepcio_snd.GetComponent(typeof(AudioSource))).Play();
    }

    public virtual void Update()
    {
        // Nothing happens while paused or before Start has finished its intro.
        if (!paused && iniciar)
        {
            numBonus = ((control_script)ingameObj.GetComponent(typeof(control_script))).getBonus();

            // clicable turns false in pararPlayer, which stops both steering and drift once a run
            // has ended.
            if (clicable && !foraBool)
            {
                // Arrows use GetKey, so they act every frame while held; Space uses GetKeyDown, so
                // it acts only on the frame it is pressed. With neither, control falls to the
                // drift branch.
                if (Input.GetKey(KeyCode.LeftArrow) || Input.GetKey(KeyCode.RightArrow) || Input.GetKeyDown(KeyCode.Space))
                {
                    if (Input.GetKey(KeyCode.LeftArrow))
                    {
                        persoObj.GetComponent<Rigidbody>().AddForce((float)-fuerzaGiro, 0, 0);
                    }

                    if (Input.GetKey(KeyCode.RightArrow))
                    {
                        persoObj.GetComponent<Rigidbody>().AddForce((float)fuerzaGiro, 0, 0);
                    }

                    bool bonusBool = comprovaGiroBonus();
                    // A real spin needs a rotar trigger flag, the action zone and at least one
                    // bonus; for example numBonus 1 passes and 0 fails.
                    if (rotarBoolDret && dinsZonaAccio && bonusBool != false || rotarBoolEsq && dinsZonaAccio && bonusBool != false)
                    {
                        // mostraRotar is called once and then blocked until anularClicRotar clears
                        // mostrantSpriteGiro.
                        if (!mostrantSpriteGiro)
                        {
                            mostrantSpriteGiro = true;
                            ((control_script)ingameObj.GetComponent(typeof(control_script))).mostraRotar();
                        }

                        if (Input.GetKeyDown(KeyCode.Space))
                        {
                            Debug.Log("PICAR ROTAR tinc bonus?" + bonusBool);
                            if (!rotating)
                            {
                                // Stops a fake spin that may still be tweening, so two 360-degree
                                // RotateAdd tweens do not stack.
                                if (rotandoFalso)
                                {
                                    iTween.Stop(persoObj);
                                }

                                // The active rival's Badplayer becomes a trigger and its rigidbody
                                // is removed, so the character passes through instead of hitting
                                // it.
                                GameObject animMalo = rivalActiu.transform.FindChild("Badplayer").gameObject;
                                animMalo.GetComponent<Collider>().isTrigger = true;
                                ((malos_scr)rivalActiu.GetComponent(typeof(malos_scr))).removeRigibody();
                                rotating = true;
                                Debug.Log("ROTANDO");
                                logroRotar();
                                ((AudioSource)tornadoSound.GetComponent(typeof(AudioSource))).Play();
                                // Setting TrampaKeyClicada stops the drift branch from pulling the
                                // character back while it is spinning sideways.
                                TrampaKeyClicada = true;
                                gastaBonus();
                                inmunidad();
                                StartCoroutine(tornadoTxt());
                                // The right flag wins if both are set. A right spin turns -360
                                // degrees over 0.6 s and adds 25 to x velocity, for example vel.x
                                // 0 becomes 25; a left spin does the mirror image.
                                if (rotarBoolDret)
                                {
                                    iTween.RotateAdd(persoObj, new Hashtable { { "y", -360 }, { "time", 0.6f }, { "easetype", iTween.EaseType.linear } });
                                    Vector3 vel = persoObj.GetComponent<Rigidbody>().velocity;
                                    vel.x += 25;
                                    persoObj.GetComponent<Rigidbody>().velocity = vel;
                                }
                                else if (rotarBoolEsq)
                                {
                                    iTween.RotateAdd(persoObj, new Hashtable { { "y", 360 }, { "time", 0.6f }, { "easetype", iTween.EaseType.linear } });
                                    Vector3 vel = persoObj.GetComponent<Rigidbody>().velocity;
                                    vel.x -= 25;
                                    persoObj.GetComponent<Rigidbody>().velocity = vel;
                                }

                                // The dust turns off for 0.6 s, the same length as the spin tween.
                                DustParticles.SetActive(false);
                                StartCoroutine(reActiveDust());
                            }
                        }
                    }
                    else if (dinsZonaAccio && bonusBool != false || dinsZonaAccio && bonusBool != false)
                    {
                        if (Input.GetKeyDown(KeyCode.Space))
                        {
                            // This branch has no rotating guard, so every Space press here spends
                            // another bonus and adds another 360-degree turn, while the rival
                            // colliders stay as they are.
                            rotandoFalso = true;
                            gastaBonus();
                            DustParticles.SetActive(false);
                            StartCoroutine(reActiveDust());
                            iTween.RotateAdd(persoObj, new Hashtable { { "y", 360 }, { "time", 0.6f }, { "easetype", iTween.EaseType.linear } });
                        }
                    }
                }
                else if (!TrampaKeyClicada)
                {
                    // Each frame moves x velocity 2 toward the centre; a character at x = 5 with
                    // vel.x 0 goes to -2, then -4, until it comes within 2 of the centre.
                    if (persoObj.transform.position.x > 0)
                    {
                        Vector3 vel = persoObj.GetComponent<Rigidbody>().velocity;
                        vel.x = (float)(vel.x - velTornada);
                        persoObj.GetComponent<Rigidbody>().velocity = vel;
                    }
                    else if (persoObj.transform.position.x < 0)
                    {
                        Vector3 vel = persoObj.GetComponent<Rigidbody>().velocity;
                        vel.x = (float)(vel.x + velTornada);
                        persoObj.GetComponent<Rigidbody>().velocity = vel;
                    }

                    // Inside the band from -2 to 2 the character snaps to x = 0 with zero sideways
                    // speed and its z speed is reset to velocitat; for example x = 1.5 becomes 0.
                    if (persoObj.transform.position.x < 2 && persoObj.transform.position.x > -2)
                    {
                        Vector3 pos = persoObj.transform.position;
                        pos.x = 0;
                        persoObj.transform.position = pos;
                        Vector3 vel = persoObj.GetComponent<Rigidbody>().velocity;
                        vel.x = 0;
                        vel.z = (float)velocitat;
                        persoObj.GetComponent<Rigidbody>().velocity = vel;
                    }
                }
            }
        }
    }

    /// <summary>
    /// The first real spin (count 0) sends one stat and the third (count 2) sends another; the
    /// count then keeps rising, so each stat is sent once per instance.
    /// </summary>
    public virtual void logroRotar()
    {
        if (rotacionesLogro == 0)
        {
            Debug.Log("unlock_por_los_pelos ");
            MiniJuegos.Stat("unlock_por_los_pelos", 1);
        }

        if (rotacionesLogro == 2)
        {
            Debug.Log("unlock_twister_man");
            MiniJuegos.Stat("unlock_twister_man", 1);
        }

        rotacionesLogro += 1;
    }

    /// <summary>
    /// Shows the tornado sprite: it grows to full size in 0.25 s, stays until 1.25 s, shrinks in
    /// 0.25 s and is hidden at 1.5 s.
    /// </summary>
    public virtual IEnumerator tornadoTxt()
    {
        tornado_sp.GetComponent<Renderer>().enabled = true;
        iTween.ScaleTo(tornado_sp, new Hashtable { { "x", 1 }, { "y", 1 }, { "z", 1 }, { "time", 0.25f }, { "easetype", iTween.EaseType.linear } });
        yield return new WaitForSeconds(1.25f);
        iTween.ScaleTo(tornado_sp, new Hashtable { { "x", 0.001f }, { "y", 0.001f }, { "z", 0.001f }, { "time", 0.25f }, { "easetype", iTween.EaseType.linear } });
        yield return new WaitForSeconds(0.25f);
        tornado_sp.GetComponent<Renderer>().enabled = false;
    }

    /// <summary>
    /// Same 1.5 s show-and-hide sequence as tornadoTxt, applied to the destruttore sprite.
    /// </summary>
    public virtual IEnumerator destruttoreTxt()
    {
        destruttore_sp.GetComponent<Renderer>().enabled = true;
        iTween.ScaleTo(destruttore_sp, new Hashtable { { "x", 1 }, { "y", 1 }, { "z", 1 }, { "time", 0.25f }, { "easetype", iTween.EaseType.linear } });
        yield return new WaitForSeconds(1.25f);
        iTween.ScaleTo(destruttore_sp, new Hashtable { { "x", 0.001f }, { "y", 0.001f }, { "z", 0.001f }, { "time", 0.25f }, { "easetype", iTween.EaseType.linear } });
        yield return new WaitForSeconds(0.25f);
        destruttore_sp.GetComponent<Renderer>().enabled = false;
    }

    /// <summary>
    /// Brings the dust back after 0.6 s, when the spin tween that hid it has finished.
    /// </summary>
    public virtual IEnumerator reActiveDust()
    {
        yield return new WaitForSeconds(0.6f);
        DustParticles.SetActive(true);
    }

    public virtual void setRivalActiu(GameObject ob)
    {
        rivalActiu = ob;
    }

    /// <summary>
    /// Unity runs this as a coroutine. Hitting a solid "fora" restores forward speed and blocks
    /// input for 0.35 s; the trigger version of "fora" in OnTriggerEnter calls foraPerson instead.
    /// </summary>
    public virtual IEnumerator OnCollisionEnter(Collision collision)
    {
        if (collision.gameObject.transform.name == "fora" && !mort)
        {
            Vector3 vel = persoObj.GetComponent<Rigidbody>().velocity;
            vel.z = (float)velocitat;
            persoObj.GetComponent<Rigidbody>().velocity = vel;
            foraBool = true;
            Debug.Log("NO POTS");
            yield return new WaitForSeconds(0.35f);
            Debug.Log("JA POTS");
            foraBool = false;
        }
    }

    /// <summary>
    /// Every check runs only while mort is false, so triggers entered after a death or a miss have
    /// no effect.
    /// </summary>
    public virtual void OnTriggerEnter(Collider other)
    {
        if (!mort)
        {
            if (other.gameObject.transform.name == "fora")
            {
                foraPerson();
            }

            // The pickup is deactivated after control_script.setBonus is told about it, so the
            // same object cannot be collected twice.
            if (other.gameObject.transform.name == "bonus")
            {
                GameObject bonusSound = GameObject.Find("bonus_snd");
                ((AudioSource)bonusSound.GetComponent(typeof(AudioSource))).Play();
                ((control_script)ingameObj.GetComponent(typeof(control_script))).setBonus();
                other.gameObject.SetActive(false);
            }

            // Leaving a zone restores forward speed and clears every per-zone flag through
            // resetPerso.
            if (other.gameObject.transform.name == "finZona")
            {
                Vector3 vel = persoObj.GetComponent<Rigidbody>().velocity;
                vel.z = (float)velocitat;
                persoObj.GetComponent<Rigidbody>().velocity = vel;
                Debug.Log("FIN ZONA");
                resetPerso();
            }

            // The trigger's parent is taken as the rival row; it is stored in FilaMoure so
            // pararFila can stop it later.
            if (other.gameObject.transform.name == "iniciozona")
            {
                FilaMoure = other.transform.parent.gameObject;
                moureFila(FilaMoure);
                Debug.Log("INICI ZONA " + FilaMoure.transform.name);
            }

            if (other.gameObject.transform.name == "zonaTouchDown")
            {
                StartCoroutine(jocPassat());
                Debug.Log("zonaTouchDown");
            }

            if (other.gameObject.transform.name == "rotar_col_dreta")
            {
                rotarBoolDret = true;
            }

            if (other.gameObject.transform.name == "rotar_col_esq")
            {
                rotarBoolEsq = true;
            }
        }
    }

    /// <summary>
    /// Moves the row 190 units toward negative z at a constant rate; a row at z = 500 ends at 310
    /// after velTempsRivals seconds.
    /// </summary>
    public virtual void moureFila(GameObject obj)
    {
        iTween.MoveTo(obj, new Hashtable { { "z", obj.transform.position.z - 190 }, { "time", velTempsRivals }, { "easetype", iTween.EaseType.linear } });
    }

    /// <summary>
    /// Acts on the row stored by the last iniciozona trigger, so it needs one to have been entered.
    /// </summary>
    public virtual void pararFila()
    {
        iTween.Stop(FilaMoure);
    }

    /// <summary>
    /// True only when numBonus is above 1, for example 2 gives true and 1 gives false; this is
    /// stricter than comprovaGiroBonus.
    /// </summary>
    public virtual bool BonusComprover()
    {
        bool res = false;
        if (!(numBonus <= 1))
        {
            res = true;
        }
        else if (!(numBonus > 1))
        {
            res = false;
        }

        return res;
    }

    /// <summary>
    /// True when numBonus is at least 1, so a single bonus is enough to spin.
    /// </summary>
    public virtual bool comprovaGiroBonus()
    {
        bool res = false;
        if (!(numBonus >= 1))
        {
            res = false;
        }
        else
        {
            res = true;
        }

        return res;
    }

    /// <summary>
    /// Runs the loss sequence; mort is set before any wait so the trigger callbacks stop responding
    /// right away.
    /// </summary>
    public virtual IEnumerator mortPerson()
    {
        // A fake spin in progress is stopped and the character turns back to zero rotation over
        // 0.3 s.
        if (rotandoFalso)
        {
            iTween.Stop(persoObj);
            Vector3 angles = new Vector3(0f, 0f, 0f);
            iTween.RotateTo(persoObj, iTween.Hash("rotation", angles, "easetype", iTween.EaseType.linear, "time", 0.3f));
        }

        mort = true;
        ((control_script)ingameObj.GetComponent(typeof(control_script))).ganadoOque(false);
        pararPlayer();
        caracterAnim.GetComponent<Animation>().CrossFade("caiguda");
        ferRiureFila();
        Debug.Log("-----> FIN MUERTE");
        // Application.ExternalCall calls the named functions on the page that hosts the web
        // player.
        Application.ExternalCall("finPartida");
        Application.ExternalCall("finPartidaMuerto");
        GameObject animMalo = rivalActiu.transform.FindChild("Badplayer").gameObject;
        ((camFollow)camer.GetComponent(typeof(camFollow))).removeMe();
        ((AudioSource)fallo_snd.GetComponent(typeof(AudioSource))).Play();
        Debug.Log("MUERTO ");
        // The camera's target z, 38 units before the Marcador, is read before the waits.
        double marcadorPos = marcador.transform.position.z - 38;
        // Timeline: the rival celebrates after 1.2 s, the camera moves and tilts at 4.2 s, the
        // placaje clip starts at 4.5 s, finalTouchDown runs at 4.7 s and the dust turns off at 4.9
        // s.
        yield return new WaitForSeconds(1.2f);
        animMalo.GetComponent<Animation>().CrossFade("Celebration");
        yield return new WaitForSeconds(3f);
        iTween.MoveTo(camer, new Hashtable { { "y", 78 }, { "z", marcadorPos }, { "x", 0 }, { "time", 1 }, { "easetype", iTween.EaseType.linear } });
        iTween.RotateAdd(camer, new Hashtable { { "x", -25 }, { "time", 1 }, { "easetype", iTween.EaseType.linear } });
        yield return new WaitForSeconds(0.3f);
        animatedSprite.Play(animatedSprite.Library.GetClipByName("placaje"));
        yield return new WaitForSeconds(0.2f);
        ((control_script)ingameObj.GetComponent(typeof(control_script))).finalTouchDown();
        yield return new WaitForSeconds(0.2f);
        DustParticles.SetActive(false);
    }

    /// <summary>
    /// Plays risa on the Badplayer of each child named "malo" in the active rival's row, then
    /// checks the row achievement.
    /// </summary>
    public virtual void ferRiureFila()
    {
        GameObject fila = rivalActiu.transform.parent.gameObject;
        Debug.Log("RIU FILA " + fila.transform.name);
        foreach (Transform hijoFila in fila.transform)
        {
            if (hijoFila.gameObject.transform.name == "malo")
            {
                Transform animMalo = hijoFila.gameObject.transform.FindChild("Badplayer");
                animMalo.GetComponent<Animation>().CrossFade("risa");
            }
        }

        LogroYardaMaldita(fila);
    }

    /// <summary>
    /// Walks up from the row to its parent row holder and then to that holder's parent module.
    /// numTerres 1, 2 or 3 maps to modul0, modul1 or modul2; for example 2 gives modul1. Any other
    /// value leaves the name null, which no module name equals, so no stat is sent.
    /// </summary>
    public virtual void LogroYardaMaldita(GameObject filaObj)
    {
        GameObject fileraModul = filaObj.transform.parent.gameObject;
        GameObject modul = fileraModul.transform.parent.gameObject;
        double num = ((scenario_Constructor)scenariObj.GetComponent(typeof(scenario_Constructor))).numTerres;
        string modulTextNum = null;
        if (num == 1)
        {
            modulTextNum = "modul0";
        }
        else if (num == 2)
        {
            modulTextNum = "modul1";
        }
        else if (num == 3)
        {
            modulTextNum = "modul2";
        }

        if (fileraModul.transform.name == "fila_8" && modul.transform.name == modulTextNum)
        {
            Debug.Log("unlock_la_yarda_maldita");
            MiniJuegos.Stat("unlock_la_yarda_maldita", 1);
        }
    }

    /// <summary>
    /// A miss stops the character and plays Fallo; unlike mortPerson it does not notify
    /// control_script or the host page.
    /// </summary>
    public virtual void foraPerson()
    {
        mort = true;
        pararPlayer();
        caracterAnim.GetComponent<Animation>().CrossFade("Fallo");
        Debug.Log("FORAAA ");
    }

    public virtual void choquePerso()
    {
        Debug.Log("ROMPE RALF!");
        caracterAnim.GetComponent<Animation>().CrossFade("choque");
        caracterAnim.GetComponent<Animation>().CrossFadeQueued("correr");
    }

    /// <summary>
    /// Turns on emission of the ParticleEmitter on the object named "chocar" for 0.2 s.
    /// </summary>
    public virtual IEnumerator particleChoque()
    {
        GameObject choquePartcl = GameObject.Find("chocar");
        choquePartcl.GetComponent<ParticleEmitter>().emit = true;
        yield return new WaitForSeconds(0.2f);
        choquePartcl.GetComponent<ParticleEmitter>().emit = false;
    }

    public virtual void gastaBonus()
    {
        ((control_script)ingameObj.GetComponent(typeof(control_script))).wasteBonus();
    }

    public virtual bool getInmunidad()
    {
        return inmune;
    }

    /// <summary>
    /// inmune is set, and each "malo" in the active rival's row is switched off with noActivo and
    /// its Badplayer collider becomes a trigger, so the whole row can be passed.
    /// </summary>
    public virtual void inmunidad()
    {
        inmune = true;
        GameObject fila = rivalActiu.transform.parent.gameObject;
        Debug.Log("inmunidad FILA " + fila.transform.name);
        foreach (Transform hijoFila in fila.transform)
        {
            if (hijoFila.gameObject.transform.name == "malo")
            {
                ((malos_scr)hijoFila.GetComponent(typeof(malos_scr))).noActivo();
                GameObject animMalo = ((hijoFila.gameObject.transform.FindChild("Badplayer")).gameObject);
                animMalo.GetComponent<Collider>().isTrigger = true;
            }
        }
    }

    /// <summary>
    /// Only the first call after resetPerso grants immunity; every call raises the counter read by
    /// getChoquesSimultaneos.
    /// </summary>
    public virtual void choquesSimultaneos(Transform obj, bool caigudaDreta)
    {
        if (choques_cntr == 0)
        {
            inmunidad();
        }

        choques_cntr += 1;
    }

    public virtual double getChoquesSimultaneos()
    {
        return choques_cntr;
    }

    /// <summary>
    /// Win sequence: spin 180 degrees and crowd sound, stop and celebrate at 0.2 s, collider off at
    /// 0.3 s, rigidbody destroyed at 1.0 s with the loose ball launched, camera tilt at 4.5 s, move
    /// to the scoreboard at 5.0 s, winner sound and clip at 5.5 s, finalTouchDown at 5.7 s.
    /// </summary>
    public virtual IEnumerator jocPassat()
    {
        passat = true;
        ((control_script)ingameObj.GetComponent(typeof(control_script))).ganadoOque(true);
        Debug.Log("JUEGO PASADOOO");
        Application.ExternalCall("finPartidaWin");
        iTween.RotateAdd(persoObj, new Hashtable { { "y", 180 }, { "time", 0.5f }, { "easetype", iTween.EaseType.linear } });
        ((AudioSource)publicTouchDown_snd.GetComponent(typeof(AudioSource))).Play();
        yield return new WaitForSeconds(0.2f);
        pararPlayer();
        caracterAnim.GetComponent<Animation>().CrossFade("Celebration");
        yield return new WaitForSeconds(0.1f);
        persoObj.transform.GetComponent<Collider>().enabled = false;
        yield return new WaitForSeconds(0.7f);
        // The rigidbody is destroyed only after the collider has been off for 0.7 s; any later
        // code here that reads the rigidbody would find none.
        UnityEngine.Object.Destroy(persoObj.GetComponent<Rigidbody>());
        pilotaOjb.GetComponent<Renderer>().enabled = false;
        pilota_suelta.SetActive(true);
        // The loose ball is pushed up and forward with a one-frame force of (250, 700, 200).
        pilota_suelta.GetComponent<Rigidbody>().AddForce(250f, 700f, 200f);
        GameObject confeti = GameObject.Find("particules_public");
        confeti.GetComponent<ParticleEmitter>().emit = true;
        yield return new WaitForSeconds(3.5f);
        iTween.RotateAdd(camer, new Hashtable { { "x", -25 }, { "time", 1 }, { "easetype", iTween.EaseType.easeOutQuad } });
        yield return new WaitForSeconds(0.5f);
        double marcadorPos = marcador.transform.position.z - 38;
        iTween.MoveTo(camer, new Hashtable { { "y", 78 }, { "z", marcadorPos }, { "x", 0 }, { "time", 5 } });
        ((camFollow)camer.GetComponent(typeof(camFollow))).removeMe();
        ((SmoothLookAt)camer.GetComponent(typeof(SmoothLookAt))).target = marcador.transform;
        ((SmoothLookAt)camer.GetComponent(typeof(SmoothLookAt))).enabled = true;
        yield return new WaitForSeconds(0.5f);
        ((AudioSource)winner_snd.GetComponent(typeof(AudioSource))).Play();
        animatedSprite.Play(animatedSprite.Library.GetClipByName("touchdown"));
        yield return new WaitForSeconds(0.2f);
        ((control_script)ingameObj.GetComponent(typeof(control_script))).finalTouchDown();
    }

    /// <summary>
    /// Zeroes x and z velocity but keeps y, so gravity still acts; clearing clicable ends steering
    /// and drift in Update.
    /// </summary>
    public virtual void pararPlayer()
    {
        Vector3 vel = persoObj.GetComponent<Rigidbody>().velocity;
        vel.x = 0;
        vel.z = 0;
        persoObj.GetComponent<Rigidbody>().velocity = vel;
        clicable = false;
        ((control_script)ingameObj.GetComponent(typeof(control_script))).pararSoundsCorrer();
        DustParticles.SetActive(false);
    }

    public virtual void setZonaAccio()
    {
        dinsZonaAccio = true;
    }

    public virtual bool getZonaAccio()
    {
        return dinsZonaAccio;
    }

    /// <summary>
    /// Clears both rotar flags and hides the prompt; resetting mostrantSpriteGiro lets the next
    /// rotar trigger show the prompt again.
    /// </summary>
    public virtual void anularClicRotar()
    {
        rotarBoolDret = false;
        rotarBoolEsq = false;
        ((control_script)ingameObj.GetComponent(typeof(control_script))).amagaRotar();
        mostrantSpriteGiro = false;
    }

    /// <summary>
    /// Clears the per-zone state so the next zone starts with no spin, no immunity and no collision
    /// count; mostrantSpriteGiro, foraBool and rotacionesLogro are left as they are.
    /// </summary>
    public virtual void resetPerso()
    {
        Debug.Log("resetPerso");
        TrampaKeyClicada = false;
        choques_cntr = 0;
        dinsZonaAccio = false;
        rotating = false;
        inmune = false;
        rotarBoolDret = false;
        rotarBoolEsq = false;
        rotandoFalso = false;
    }

    /// <summary>
    /// Returns whether a real spin happened in this zone, not the rotar trigger flags.
    /// </summary>
    public virtual bool getRotarBool()
    {
        return rotating;
    }
}
