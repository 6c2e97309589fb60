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
    public virtual System.Collections.IEnumerator Start()
    {
        UnityEngine.Debug.Log((object) "START VERSUS");
        this.MainObj = UnityEngine.GameObject.Find("Main");
        ((MainControl) this.MainObj.GetComponent(typeof(MainControl))).setEquipMalos();
        this.rival = ((MainControl) this.MainObj.GetComponent(typeof(MainControl))).getRivalSelected();
        this.escollit = ((MainControl) this.MainObj.GetComponent(typeof(MainControl))).getEquipSelected();
        this.cargando_sp = UnityEngine.GameObject.Find("rival_sp");
        this.versusSnd = (UnityEngine.AudioSource) UnityEngine.GameObject.Find("versus_snd").GetComponent(typeof(UnityEngine.AudioSource));
        this.offgameMusic = UnityEngine.GameObject.Find("offGameMusic");
        ((UnityEngine.AudioSource) this.offgameMusic.transform.GetComponent(typeof(UnityEngine.AudioSource))).volume = (float) 0;
        this.ingameMusic = UnityEngine.GameObject.Find("inGameMusic");
        this.titolFinal = UnityEngine.GameObject.Find("titolFinal");
        this.titolRondes = UnityEngine.GameObject.Find("titolRondes");
        this.titolRondesSp = (tk2dSprite) UnityEngine.GameObject.Find("titolvsNum_sp").GetComponent(typeof(tk2dSprite));
        this.pantallaAra = ((MainControl) this.MainObj.GetComponent(typeof(MainControl))).getPartidaActual();
        this.GestorTitols();
        this.nomRival = this.getNoms(this.rival);
        this.nomEquip = this.getNoms(this.escollit);
        this.statMusic = ((MainControl) this.MainObj.GetComponent(typeof(MainControl))).getMusicState();
        if (!this.statMusic)
        {
            ((UnityEngine.AudioSource) this.ingameMusic.transform.GetComponent(typeof(UnityEngine.AudioSource))).volume = 0.3f;
        }
        UnityEngine.GameObject rivalSprite = UnityEngine.GameObject.Find("rival_sp");
        UnityEngine.GameObject teuEquipSprite = UnityEngine.GameObject.Find("teuEquip_sp");
        this.spriteRival = (tk2dSprite) rivalSprite.GetComponent("tk2dSprite");
        this.spriteEquip = (tk2dSprite) teuEquipSprite.GetComponent("tk2dSprite");
        this.spriteRival.spriteId = this.spriteRival.GetSpriteIdByName(this.nomRival);
        this.spriteEquip.spriteId = this.spriteEquip.GetSpriteIdByName(this.nomEquip);
        UnityEngine.GameObject vsTxt = UnityEngine.GameObject.Find("vs_sp");
        UnityEngine.GameObject effectSprite = UnityEngine.GameObject.Find("effect_sp");
        UnityEngine.GameObject objs1 = vsTxt;
        Boo.Lang.Hash val1 = new Boo.Lang.Hash();
        ((System.Collections.IDictionary) val1)["x"] = (int) 1;
        ((System.Collections.IDictionary) val1)["y"] = (int) 1;
        ((System.Collections.IDictionary) val1)["z"] = (int) 1;
        ((System.Collections.IDictionary) val1)["time"] = 0.75f;
        iTween.ScaleTo(objs1, (System.Collections.Hashtable) val1);
        UnityEngine.GameObject objs2 = effectSprite;
        Boo.Lang.Hash val2 = new Boo.Lang.Hash();
        ((System.Collections.IDictionary) val2)["x"] = (int) 1;
        ((System.Collections.IDictionary) val2)["y"] = (int) 1;
        ((System.Collections.IDictionary) val2)["z"] = (int) 1;
        ((System.Collections.IDictionary) val2)["time"] = 0.5f;
        ((System.Collections.IDictionary) val2)["easetype"] = iTween.EaseType.easeInQuad;
        iTween.ScaleTo(objs2, (System.Collections.Hashtable) val2);
        UnityEngine.GameObject objs3 = teuEquipSprite;
        Boo.Lang.Hash val3 = new Boo.Lang.Hash();
        ((System.Collections.IDictionary) val3)["x"] = (int) -500;
        ((System.Collections.IDictionary) val3)["time"] = 0.5f;
        ((System.Collections.IDictionary) val3)["delay"] = 0.5f;
        iTween.MoveTo(objs3, (System.Collections.Hashtable) val3);
        UnityEngine.GameObject objs4 = rivalSprite;
        Boo.Lang.Hash val4 = new Boo.Lang.Hash();
        ((System.Collections.IDictionary) val4)["x"] = (int) 500;
        ((System.Collections.IDictionary) val4)["time"] = 0.5f;
        ((System.Collections.IDictionary) val4)["delay"] = 0.5f;
        iTween.MoveTo(objs4, (System.Collections.Hashtable) val4);
        UnityEngine.GameObject objs5 = effectSprite;
        Boo.Lang.Hash val5 = new Boo.Lang.Hash();
        ((System.Collections.IDictionary) val5)["x"] = 1.5f;
        ((System.Collections.IDictionary) val5)["y"] = 1.5f;
        ((System.Collections.IDictionary) val5)["z"] = 1.5f;
        ((System.Collections.IDictionary) val5)["time"] = (int) 2;
        ((System.Collections.IDictionary) val5)["delay"] = 0.5f;
        ((System.Collections.IDictionary) val5)["easetype"] = iTween.EaseType.easeOutQuad;
        iTween.ScaleTo(objs5, (System.Collections.Hashtable) val5);
        this.versusSnd.Play();
        yield return new UnityEngine.WaitForSeconds((float) 3);
        UnityEngine.GameObject objs6 = vsTxt;
        Boo.Lang.Hash val6 = new Boo.Lang.Hash();
        ((System.Collections.IDictionary) val6)["x"] = 0.01f;
        ((System.Collections.IDictionary) val6)["y"] = 0.01f;
        ((System.Collections.IDictionary) val6)["z"] = 0.01f;
        ((System.Collections.IDictionary) val6)["time"] = 0.3f;
        iTween.ScaleTo(objs6, (System.Collections.Hashtable) val6);
        UnityEngine.GameObject objs7 = effectSprite;
        Boo.Lang.Hash val7 = new Boo.Lang.Hash();
        ((System.Collections.IDictionary) val7)["x"] = 0.01f;
        ((System.Collections.IDictionary) val7)["y"] = 0.01f;
        ((System.Collections.IDictionary) val7)["z"] = 0.01f;
        ((System.Collections.IDictionary) val7)["time"] = 0.3f;
        ((System.Collections.IDictionary) val7)["easetype"] = iTween.EaseType.easeInQuad;
        iTween.ScaleTo(objs7, (System.Collections.Hashtable) val7);
        UnityEngine.GameObject objs8 = teuEquipSprite;
        Boo.Lang.Hash val8 = new Boo.Lang.Hash();
        ((System.Collections.IDictionary) val8)["x"] = -1200;
        ((System.Collections.IDictionary) val8)["time"] = 0.5f;
        iTween.MoveTo(objs8, (System.Collections.Hashtable) val8);
        UnityEngine.GameObject objs9 = rivalSprite;
        Boo.Lang.Hash val9 = new Boo.Lang.Hash();
        ((System.Collections.IDictionary) val9)["x"] = 1200;
        ((System.Collections.IDictionary) val9)["time"] = 0.5f;
        iTween.MoveTo(objs9, (System.Collections.Hashtable) val9);
        yield return new UnityEngine.WaitForSeconds(0.3f);
        ((MainControl) this.MainObj.GetComponent(typeof(MainControl))).mostraCargandoSp();
        yield return new UnityEngine.WaitForSeconds(0.4f);
        UnityEngine.Debug.Log((object) "TO INGAME!");
        UnityEngine.Application.LoadLevel("Ingame");
        yield break;
    }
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
            scn = "0" + this.pantallaAra;
            UnityEngine.Debug.Log(" nom " + scn);
            this.titolRondesSp.spriteId = this.titolRondesSp.GetSpriteIdByName(scn);
        }
    }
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
