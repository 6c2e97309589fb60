/// <summary>
/// Runs the versus screen shown before a match, then loads the "Ingame" scene. Start reads the
/// selected rival, the player's team and the current round from the MainControl component on the
/// "Main" object. It then sets the round title through GestorTitols and picks both team sprites by
/// the names getNoms returns. The screen plays a timed sequence of iTween animations and a sound,
/// shows the loading sprite through MainControl and switches scenes. About 3.7 seconds pass from
/// start to scene load.
/// </summary>
[System.Serializable]
public class versusGestor : UnityEngine.MonoBehaviour
{
    public UnityEngine.GameObject MainObj;
    public double rival;
    public double escollit;
    public tk2dSprite spriteEquip = default(tk2dSprite);
    public tk2dSprite spriteRival = default(tk2dSprite);
    public string nomRival;
    public string nomEquip;
    public UnityEngine.AudioSource versusSnd = default(UnityEngine.AudioSource);
    public UnityEngine.GameObject cargando_sp;
    public UnityEngine.GameObject offgameMusic;
    public UnityEngine.GameObject ingameMusic;
    public bool statMusic;
    public UnityEngine.GameObject titolFinal;
    public UnityEngine.GameObject titolRondes;
    public tk2dSprite titolRondesSp = default(tk2dSprite);
    public double pantallaAra;
    /// <summary>
    /// Runs as a coroutine, so each yield pauses it across frames. The lookups must come before
    /// GestorTitols and getNoms, because both read the fields filled here.
    /// </summary>
    public virtual System.Collections.IEnumerator Start()
    {
        UnityEngine.Debug.Log("START VERSUS");
        this.MainObj = UnityEngine.GameObject.Find("Main");
        ((MainControl) this.MainObj.GetComponent(typeof(MainControl))).setEquipMalos();
        this.rival = ((MainControl) this.MainObj.GetComponent(typeof(MainControl))).getRivalSelected();
        this.escollit = ((MainControl) this.MainObj.GetComponent(typeof(MainControl))).getEquipSelected();
        this.cargando_sp = UnityEngine.GameObject.Find("rival_sp");
        this.versusSnd = (UnityEngine.AudioSource) UnityEngine.GameObject.Find("versus_snd").GetComponent(typeof(UnityEngine.AudioSource));
        this.offgameMusic = UnityEngine.GameObject.Find("offGameMusic");
        ((UnityEngine.AudioSource) this.offgameMusic.transform.GetComponent(typeof(UnityEngine.AudioSource))).volume = 0;
        this.ingameMusic = UnityEngine.GameObject.Find("inGameMusic");
        this.titolFinal = UnityEngine.GameObject.Find("titolFinal");
        this.titolRondes = UnityEngine.GameObject.Find("titolRondes");
        this.titolRondesSp = (tk2dSprite) UnityEngine.GameObject.Find("titolvsNum_sp").GetComponent(typeof(tk2dSprite));
        this.pantallaAra = ((MainControl) this.MainObj.GetComponent(typeof(MainControl))).getPartidaActual();
        this.GestorTitols();
        this.nomRival = this.getNoms(this.rival);
        this.nomEquip = this.getNoms(this.escollit);
        this.statMusic = ((MainControl) this.MainObj.GetComponent(typeof(MainControl))).getMusicState();
        // The in-game music volume is raised to 0.3 only when getMusicState returns false.
        // Otherwise it keeps whatever volume the scene gave it.
        if (!this.statMusic)
        {
            ((UnityEngine.AudioSource) this.ingameMusic.transform.GetComponent(typeof(UnityEngine.AudioSource))).volume = 0.3f;
        }
        UnityEngine.GameObject rivalSprite = UnityEngine.GameObject.Find("rival_sp");
        UnityEngine.GameObject teuEquipSprite = UnityEngine.GameObject.Find("teuEquip_sp");
        this.spriteRival = (tk2dSprite) rivalSprite.GetComponent("tk2dSprite");
        this.spriteEquip = (tk2dSprite) teuEquipSprite.GetComponent("tk2dSprite");
        // Each sprite is chosen by name in its own collection, so the strings from getNoms must
        // match sprite names there.
        this.spriteRival.spriteId = this.spriteRival.GetSpriteIdByName(this.nomRival);
        this.spriteEquip.spriteId = this.spriteEquip.GetSpriteIdByName(this.nomEquip);
        UnityEngine.GameObject vsTxt = UnityEngine.GameObject.Find("vs_sp");
        UnityEngine.GameObject effectSprite = UnityEngine.GameObject.Find("effect_sp");
        // The intro timeline starts with "vs" scaling to 1 over 0.75 s and the effect scaling to 1
        // over 0.5 s. At 0.5 s both team sprites slide to x = -500 and x = 500. The effect then
        // grows to 1.5 over 2 s, ending at 2.5 s.
        Boo.Lang.Hash val1 = new Boo.Lang.Hash();
        val1["x"] = 1;
        val1["y"] = 1;
        val1["z"] = 1;
        val1["time"] = 0.75f;
        iTween.ScaleTo(vsTxt, val1);
        Boo.Lang.Hash val2 = new Boo.Lang.Hash();
        val2["x"] = 1;
        val2["y"] = 1;
        val2["z"] = 1;
        val2["time"] = 0.5f;
        val2["easetype"] = iTween.EaseType.easeInQuad;
        iTween.ScaleTo(effectSprite, val2);
        Boo.Lang.Hash val3 = new Boo.Lang.Hash();
        val3["x"] = -500;
        val3["time"] = 0.5f;
        val3["delay"] = 0.5f;
        iTween.MoveTo(teuEquipSprite, val3);
        Boo.Lang.Hash val4 = new Boo.Lang.Hash();
        val4["x"] = 500;
        val4["time"] = 0.5f;
        val4["delay"] = 0.5f;
        iTween.MoveTo(rivalSprite, val4);
        Boo.Lang.Hash val5 = new Boo.Lang.Hash();
        val5["x"] = 1.5f;
        val5["y"] = 1.5f;
        val5["z"] = 1.5f;
        val5["time"] = 2;
        val5["delay"] = 0.5f;
        val5["easetype"] = iTween.EaseType.easeOutQuad;
        iTween.ScaleTo(effectSprite, val5);
        this.versusSnd.Play();
        // The 3-second wait leaves half a second after the effect's growth ends, at 2.5 s, before
        // the exit animations begin.
        yield return new UnityEngine.WaitForSeconds(3);
        Boo.Lang.Hash val6 = new Boo.Lang.Hash();
        val6["x"] = 0.01f;
        val6["y"] = 0.01f;
        val6["z"] = 0.01f;
        val6["time"] = 0.3f;
        iTween.ScaleTo(vsTxt, val6);
        Boo.Lang.Hash val7 = new Boo.Lang.Hash();
        val7["x"] = 0.01f;
        val7["y"] = 0.01f;
        val7["z"] = 0.01f;
        val7["time"] = 0.3f;
        val7["easetype"] = iTween.EaseType.easeInQuad;
        iTween.ScaleTo(effectSprite, val7);
        // Both team sprites leave the screen at x = -1200 and x = 1200 over 0.5 s while "vs" and
        // the effect shrink to 0.01.
        Boo.Lang.Hash val8 = new Boo.Lang.Hash();
        val8["x"] = -1200;
        val8["time"] = 0.5f;
        iTween.MoveTo(teuEquipSprite, val8);
        Boo.Lang.Hash val9 = new Boo.Lang.Hash();
        val9["x"] = 1200;
        val9["time"] = 0.5f;
        iTween.MoveTo(rivalSprite, val9);
        yield return new UnityEngine.WaitForSeconds(0.3f);
        ((MainControl) this.MainObj.GetComponent(typeof(MainControl))).mostraCargandoSp();
        yield return new UnityEngine.WaitForSeconds(0.4f);
        UnityEngine.Debug.Log("TO INGAME!");
        UnityEngine.Application.LoadLevel("Ingame");
        yield break;
    }
    /// <summary>
    /// Shows the final title when the current round is exactly 9. For any other round it shows the
    /// round title and picks its number sprite by name.
    /// </summary>
    public virtual void GestorTitols()
    {
        string scn = null;
        if (this.pantallaAra == 9)
        {
            this.titolFinal.SetActive(true);
            this.titolRondes.SetActive(false);
        }
        else
        {
            this.titolFinal.SetActive(false);
            this.titolRondes.SetActive(true);
            // A round of 3 gives the sprite name "03". The "0" prefix is always added, so 10 would
            // give "010".
            scn = "0" + this.pantallaAra;
            UnityEngine.Debug.Log(" nom " + scn);
            this.titolRondesSp.spriteId = this.titolRondesSp.GetSpriteIdByName(scn);
        }
    }
    /// <summary>
    /// Maps a team index from 0 to 5 to its sprite name. Any other value, including a fractional
    /// one, leaves nom as null.
    /// </summary>
    public virtual string getNoms(double num)
    {
        string nom = null;
        if (num == 0)
        {
            nom = "lyons";
        }
        else if (num == 1)
        {
            nom = "lobos";
        }
        else if (num == 2)
        {
            nom = "aguiluchis";
        }
        else if (num == 3)
        {
            nom = "calaberas";
        }
        else if (num == 4)
        {
            nom = "tigers";
        }
        else if (num == 5)
        {
            nom = "ososcos";
        }
        return nom;
    }
    public virtual void Main()
    {
    }
}
