/*
 * Central controller that outlives scene changes. Start marks every object in the starting scene
 * with DontDestroyOnLoad, gathers the sound and music objects, snapshots effect volumes and reads
 * saved progress from PlayerPrefs. It then loads the first menu scene. Menu buttons report back
 * through clicked and clickOps, which map button names to scenes in arrPantallas or to options
 * actions. It also holds the chosen player texture index and a random rival index, applied to two
 * shared materials, and the music and sound toggles that getMusicState and getSoundState expose.
 */
using System;
using System.Collections;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;
using Array = UnityScript.Lang.Array;

[Serializable]
public class MainControl : MonoBehaviour
{
    public GameObject mainObj;

    public Camera camOb;

    public Camera cam;

    /// <summary>
    /// Saved progress read from the PlayerPrefs key PantallesPasades, defaulting to 1;
    /// PantallaPassadaToCokies clamps it to totalPantalles.
    /// </summary>
    public double partitsPassats;

    public Array arrJugabale;

    public double menuActual;

    /// <summary>
    /// Scene names loaded by index: clicked uses indices 0 to 4, and Start loads index 0.
    /// </summary>
    public Array arrPantallas = new Array(new object[]
    {
        "Menu_00",
        "Instrucciones",
        "Menu_01",
        "Menu_02",
        "versus",
        "End"
    });

    public double totalPantalles;

    public double PartidaActual;

    public GameObject opsBts;

    public Material playersMaterial;

    public Material malosMaterial;

    public Array arrBtsEstat;

    public Texture player1_txt;

    public Texture player2_txt;

    public Texture player3_txt;

    public Texture player4_txt;

    public Texture player5_txt;

    public Texture player6_txt;

    public Texture malote1_txt;

    public Texture malote2_txt;

    public Texture malote3_txt;

    public Texture malote4_txt;

    public Texture malote5_txt;

    public Texture malote6_txt;

    /// <summary>
    /// Volumes of the children of Sounds, in child order, captured by Volums and restored by
    /// ActivarSounds.
    /// </summary>
    public Array arrVolumes;

    public bool SoundsState;

    public bool MusicState;

    public Array arrObjsNoBorrar;

    public double playerSelected;

    public GameObject loading;

    public Array ArrTextures;

    public Array ArrTexturesMalos;

    public double numRivalSelected;

    public double numEquipSelected;

    public GameObject cargando_txt;

    /// <summary>
    /// The previous rival index, kept so setEquipMalos never repeats it; it is -1 until the first
    /// pick.
    /// </summary>
    public double AnticRival;

    /// <summary>
    /// Inverted by gestioMusic: false while music is audible, true while muted.
    /// </summary>
    public bool musicState;

    public bool soundState;

    public GameObject SoundsObj;

    public GameObject ingameMusic;

    public GameObject offgameMusic;

    public bool ingameBool;

    /// <summary>
    /// The progress value last written or loaded; PantallaPassadaToCokies compares it with
    /// partitsPassats before saving.
    /// </summary>
    public double PantPassadesAlentrar;

    public virtual void Start()
    {
        // musicState starts true because gestioMusic flips it, so the call below leaves it false
        // with the off-game music at volume 1.
        musicState = true;
        soundState = true;
        ingameBool = false;
        AnticRival = -1;
        // Runs before the first LoadLevel, so objects of this starting scene, including those
        // looked up below, survive scene changes.
        objsNoBorrar();
        cargando_txt = GameObject.Find("cargando_sp");
        SoundsObj = GameObject.Find("Sounds");
        ingameMusic = GameObject.Find("inGameMusic");
        offgameMusic = GameObject.Find("offGameMusic");
        gestioMusic();
        MiniJuegos.Inicializa(gameObject, "YOUR_MINIJUEGOS_GAME_KEY");
        ArrTextures = new Array(new object[]
        {
            player1_txt,
            player2_txt,
            player3_txt,
            player4_txt,
            player5_txt,
            player6_txt
        });
        ArrTexturesMalos = new Array(new object[]
        {
            malote1_txt,
            malote2_txt,
            malote3_txt,
            malote4_txt,
            malote5_txt,
            malote6_txt
        });
        playerSelected = 0;
        partitsPassats = 1;
        PartidaActual = 1;
        // Must run before any sound toggle, since ActivarSounds restores the volumes captured
        // here.
        Volums();
        // Upper bound that PantallaPassadaToCokies clamps partitsPassats to.
        totalPantalles = 9;
        menuActual = 0;
        getCookieJugable();
        loading = GameObject.Find("Fondo_carga");
        arrBtsEstat = new Array(new object[]
        {
            false,
            false,
            false
        });
        // menuActual is 0 here, so this loads "Menu_00".
        string menuName = (string) arrPantallas[(int) menuActual];
        // Matches playerSelected 0, so the first player texture is shown until a selection is
        // made.
        playersMaterial.mainTexture = (Texture) ArrTextures[0];
        Debug.Log(RuntimeServices.op_Addition("Menu Actual ", menuName));
        Application.LoadLevel(menuName);
    }

    public virtual void clicked(string nom)
    {
        string menuName = null;
        // Maps a button name to a scene in arrPantallas; for example, "continuarSelect_bt" loads
        // index 3, "Menu_02", and both back buttons return to "Menu_00".
        if (nom == "continuar_bt")
        {
            menuName = (string) arrPantallas[2];
        }
        else
        {
            if (nom == "instrucciones_bt")
            {
                menuName = (string) arrPantallas[1];
            }
            else
            {
                if (nom == "atrasInstrus_bt")
                {
                    menuName = (string) arrPantallas[0];
                }
                else
                {
                    if (nom == "atras_bt")
                    {
                        menuName = (string) arrPantallas[0];
                    }
                    else
                    {
                        if (nom == "atrasPant_bt")
                        {
                            menuName = (string) arrPantallas[2];
                        }
                        else
                        {
                            if (nom == "continuarSelect_bt")
                            {
                                menuName = (string) arrPantallas[3];
                            }
                            else
                            {
                                if (nom == "continuarIngame_bt")
                                {
                                    // Entering the versus scene starts the in-game music track,
                                    // whose volume gestioMusic controls.
                                    menuName = (string) arrPantallas[4];
                                    ((AudioSource) ingameMusic.GetComponent(typeof(AudioSource))).Play();
                                }
                            }
                        }
                    }
                }
            }
        }

        // The options button loads no scene. It opens the MenuZeroOps overlay and disables the
        // main menu buttons until clickOps handles close_bt.
        if (nom != "opciones_bt")
        {
            Application.LoadLevel(menuName);
            Debug.Log(RuntimeServices.op_Addition("Bt Clicked ", nom));
        }
        else
        {
            if (nom == "opciones_bt")
            {
                GameObject ops = GameObject.Find("MenuZeroOps");
                ((menu0Ops) ops.GetComponent(typeof(menu0Ops))).activaOps();
                deactiveMenuZeroBts();
                Debug.Log(" ponOpciones ");
            }
        }
    }

    public virtual void deactiveMenuZeroBts()
    {
        // Each child of bts_cont is expected to carry ClickSimple. Clearing their rollovers and
        // clicks keeps the menu beneath the options overlay from reacting.
        GameObject obj = GameObject.Find("bts_cont");
        IEnumerator iterator = UnityRuntimeServices.GetEnumerator(obj.transform);
        while (iterator.MoveNext())
        {
            object current = iterator.Current;
            if (!(current is Transform)) current = RuntimeServices.Coerce(current, typeof(Transform));
            Transform child = (Transform) current;
            ((ClickSimple) child.gameObject.transform.GetComponent(typeof(ClickSimple))).deactivateButt();
            UnityRuntimeServices.Update(iterator, child);
        }
    }

    public virtual void activeMenuZeroBts()
    {
        // Reverses deactiveMenuZeroBts once the options overlay closes.
        GameObject obj = GameObject.Find("bts_cont");
        IEnumerator iterator = UnityRuntimeServices.GetEnumerator(obj.transform);
        while (iterator.MoveNext())
        {
            object current = iterator.Current;
            if (!(current is Transform)) current = RuntimeServices.Coerce(current, typeof(Transform));
            Transform child = (Transform) current;
            ((ClickSimple) child.gameObject.transform.GetComponent(typeof(ClickSimple))).activateButt();
            UnityRuntimeServices.Update(iterator, child);
        }
    }

    public virtual void textureSelect(string nom)
    {
        // The button's BtNumber indexes ArrTextures; a number of 2 puts player3_txt on
        // playersMaterial. The same value goes to playerSelected, which setEquipMalos avoids, and
        // to numEquipSelected, which getEquipSelected returns.
        GameObject boto = GameObject.Find(nom);
        double numero = ((ClickSimpleEquips) boto.GetComponent(typeof(ClickSimpleEquips))).getNumber();
        playerSelected = numero;
        playersMaterial.mainTexture = (Texture) ArrTextures[(int) numero];
        Debug.Log(RuntimeServices.op_Addition("textureSelect ", numero));
        numEquipSelected = numero;
    }

    public virtual void objsNoBorrar()
    {
        // Marks every active GameObject present at the time of the call, so only objects of the
        // scene loaded then are kept across later loads.
        GameObject[] objss = (GameObject[]) UnityEngine.Object.FindObjectsOfType(typeof(GameObject));
        for (double indexo = 0; indexo < objss.Length; indexo += 1)
            UnityEngine.Object.DontDestroyOnLoad(GameObject.Find(objss[(int) indexo].name));
    }

    public virtual void Volums()
    {
        // Rebuilt on each call; entry i holds the volume of the i-th child of Sounds, so three
        // children give entries 0, 1 and 2.
        arrVolumes = new Array();
        GameObject obj = GameObject.Find("Sounds");
        double i = 0;
        IEnumerator iterator = UnityRuntimeServices.GetEnumerator(obj.transform);
        while (iterator.MoveNext())
        {
            object current = iterator.Current;
            if (!(current is Transform)) current = RuntimeServices.Coerce(current, typeof(Transform));
            Transform child = (Transform) current;
            arrVolumes[(int) i] = ((AudioSource) child.gameObject.transform.GetComponent(typeof(AudioSource))).volume;
            UnityRuntimeServices.Update(iterator, child);
            i += 1;
        }
    }

    public virtual void SilenciarSounds()
    {
        // Only zeroes the live volumes; arrVolumes keeps the originals for ActivarSounds.
        GameObject obj = GameObject.Find("Sounds");
        IEnumerator iterator = UnityRuntimeServices.GetEnumerator(obj.transform);
        while (iterator.MoveNext())
        {
            object current = iterator.Current;
            if (!(current is Transform)) current = RuntimeServices.Coerce(current, typeof(Transform));
            Transform child = (Transform) current;
            ((AudioSource) child.gameObject.transform.GetComponent(typeof(AudioSource))).volume = 0;
            UnityRuntimeServices.Update(iterator, child);
        }
    }

    public virtual void ActivarSounds()
    {
        // Restores by the same child index, so it depends on Volums having run and on Sounds
        // keeping the same children in the same order.
        GameObject obj = GameObject.Find("Sounds");
        double i = 0;
        IEnumerator iterator = UnityRuntimeServices.GetEnumerator(obj.transform);
        while (iterator.MoveNext())
        {
            object current = iterator.Current;
            if (!(current is Transform)) current = RuntimeServices.Coerce(current, typeof(Transform));
            Transform child = (Transform) current;
            ((AudioSource) child.gameObject.transform.GetComponent(typeof(AudioSource))).volume = (float)
                RuntimeServices.UnboxSingle(arrVolumes[(int) i]);
            UnityRuntimeServices.Update(iterator, child);
            i += 1;
        }
    }

    public virtual void getCookieJugable()
    {
        // Without a saved key, progress starts at 1; PantPassadesAlentrar copies the loaded value
        // as the baseline for later saves.
        if (PlayerPrefs.HasKey("PantallesPasades")) partitsPassats = PlayerPrefs.GetInt("PantallesPasades");
        else partitsPassats = 1;
        PantPassadesAlentrar = partitsPassats;
        Debug.Log(RuntimeServices.op_Addition("getCookieJugable Pantalles passades ", partitsPassats));
    }

    public virtual void posaCarga()
    {
        loading.SetActive(true);
    }

    public virtual void treuCarga()
    {
        loading.SetActive(false);
    }

    public virtual void mostraCargandoSp()
    {
        cargando_txt.SetActive(true);
    }

    public virtual void amagaCargandoSp()
    {
        cargando_txt.SetActive(false);
    }

    public virtual void resets()
    {
    }

    public virtual void setEquipMalos()
    {
        // Random.Range with integer bounds excludes the upper one, so with six textures the roll
        // is 0 to 5. A roll equal to the player's index or the previous rival calls the method
        // again. For example, with playerSelected 0 and AnticRival 3, rolls of 0 or 3 are redrawn.
        // The accepted index sets malosMaterial's texture and becomes both numRivalSelected and
        // the new AnticRival.
        double numRandom = UnityEngine.Random.Range(0, ArrTextures.length);
        if (numRandom == playerSelected || numRandom == AnticRival)
        {
            Debug.Log(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("REENTREEEE ", numRandom), " pS "), playerSelected), " AnticRival "), AnticRival));
            setEquipMalos();
        }
        else
        {
            Debug.Log(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("MALOS PUESTOS ", numRandom), " pS "), playerSelected), " AnticRival "), AnticRival));
            malosMaterial.mainTexture = (Texture) ArrTexturesMalos[(int) numRandom];
            numRivalSelected = numRandom;
            AnticRival = numRandom;
        }
    }

    public virtual double getRivalSelected()
    {
        return numRivalSelected;
    }

    public virtual double getEquipSelected()
    {
        return numEquipSelected;
    }

    public virtual double getPantallesJugables()
    {
        Debug.Log(RuntimeServices.op_Addition("getPantallesJugables ", partitsPassats));
        return partitsPassats;
    }

    public virtual double getPartidaActual()
    {
        Debug.Log(RuntimeServices.op_Addition("getPartidaActual ", PartidaActual));
        return PartidaActual;
    }

    public virtual void setPartidaActual(double num)
    {
        PartidaActual = num;
        Debug.Log(RuntimeServices.op_Addition("setPartidaActual ", PartidaActual));
    }

    public virtual void PantallaPassadaToCokies(double num)
    {
        // Clamps partitsPassats to totalPantalles (9) first. num is saved only when the baseline
        // does not exceed partitsPassats. For example, with both at 2, num 3 is saved and the
        // baseline becomes 3, so a later call is skipped while partitsPassats stays 2.
        if (!(partitsPassats <= totalPantalles)) partitsPassats = totalPantalles;
        if (!(PantPassadesAlentrar > partitsPassats))
        {
            PlayerPrefs.SetInt("PantallesPasades", (int) num);
            PantPassadesAlentrar = num;
            Debug.Log(RuntimeServices.op_Addition("Passariem pantallat Passada to cookies ", partitsPassats));
        }
    }

    public virtual void clickOps(string nom)
    {
        // Handles the options overlay buttons; close_bt hides the overlay and re-enables the main
        // menu buttons that clicked disabled.
        GameObject MenuOps = GameObject.Find("MenuZeroOps");
        if (nom == "close_bt")
        {
            ((menu0Ops) MenuOps.GetComponent(typeof(menu0Ops))).desactivaOps();
            activeMenuZeroBts();
        }
        else if (nom == "pantCompOps_bt")
        {
            // Toggles between windowed and full screen, both at 640 by 480.
            if (Screen.fullScreen)
            {
                Debug.Log("FULL SCREEN");
                Screen.SetResolution(640, 480, false);
            }
            else Screen.SetResolution(640, 480, true);
        }
        else if (nom == "sound_bt")
        {
            gestioSound();
        }
        else if (nom == "nota_bt")
        {
            gestioMusic();
        }

        Debug.Log(RuntimeServices.op_Addition(" CLICK OPS ", nom));
    }

    public virtual void musicIngameOffGame()
    {
        // Flips musicState so that gestioMusic flips it back. The state ends unchanged, and
        // gestioMusic reapplies it, either setting the volume of the track ingameBool selects or
        // zeroing both tracks when muted. Call it after setIngame or setOffgame.
        if (musicState) musicState = false;
        else musicState = true;
        gestioMusic();
    }

    public virtual void gestioMusic()
    {
        Debug.Log(RuntimeServices.op_Addition(" gestioMusic ", musicState));
        // musicState is flipped before use. A true value on entry turns music on, at 0.7 for the
        // in-game track or 1 for the off-game track depending on ingameBool, and leaves musicState
        // false. A false value on entry zeroes both tracks and leaves musicState true.
        if (musicState)
        {
            musicState = false;
            if (ingameBool)
                ((AudioSource) ingameMusic.transform.GetComponent(typeof(AudioSource))).volume =
                    0.7f;
            else
                ((AudioSource) offgameMusic.transform.GetComponent(typeof(AudioSource))).volume =
                    1;
        }
        else
        {
            musicState = true;
            ((AudioSource) ingameMusic.transform.GetComponent(typeof(AudioSource))).volume = 0;
            ((AudioSource) offgameMusic.transform.GetComponent(typeof(AudioSource))).volume = 0;
        }
    }

    public virtual void gestioSound()
    {
        // Unlike musicState, soundState is true while effects are audible.
        if (soundState)
        {
            soundState = false;
            SilenciarSounds();
        }
        else
        {
            soundState = true;
            ActivarSounds();
        }
    }

    public virtual void setIngame()
    {
        // Only records the mode; volumes change on the next gestioMusic or musicIngameOffGame
        // call.
        ingameBool = true;
    }

    public virtual void setOffgame()
    {
        ingameBool = false;
    }

    public virtual bool getMusicState()
    {
        return musicState;
    }

    public virtual bool getSoundState()
    {
        return soundState;
    }

    public virtual void Main()
    {
    }
}
