/*
 * Drives the menus from boot, with no level played, and checks which screens, sprites and sounds
 * each click or hover leaves behind. Saved progress passed to GameRun sets which levels are open
 * and whether the finished-game stamp shows. The versus test reloads its scene several times to
 * watch the rival choice change on each visit.
 */
using UnityEngine;
using UnityStandIn;
using Xunit;

public class MenuTests
{
    [Fact]
    public void MenuButtonsLeadBetweenTheMenus()
    {
        using var run = new GameRun();
        // Hovering swaps in the over sprite and plays only the hover sound; the click sound stays
        // stopped until a click.
        run.Do("hover continuar_bt");
        Assert.Contains("sprite continuar_bt_over", run.Show("continuar_bt"));
        Assert.Contains("AudioSource playing", run.Show("hover_snd"));
        Assert.Contains("AudioSource stopped", run.Show("click_snd"));
        run.Do("click continuar_bt");
        Assert.Contains("AudioSource playing", run.Show("click_snd"));
        // continuar_bt opens the team choice, and going on to the levels and back returns to it.
        Assert.Contains("perso1: active", run.Show("perso1"));
        run.Do("click continuarSelect_bt", "click atrasPant_bt");
        Assert.Contains("perso1: active", run.Show("perso1"));
        // Going back from the team choice reaches the main menu, where the instructions open;
        // their back button returns to the main menu.
        run.Do("click atras_bt", "click instrucciones_bt");
        Assert.Contains("instruccions: active", run.Show("instruccions"));
        run.Do("click atrasInstrus_bt");
        Assert.Contains("continuar_bt: active", run.Show("continuar_bt"));
    }

    [Fact]
    public void OptionsSwitchScreenSoundAndMusic()
    {
        using var run = new GameRun();
        // While the options are open, continuar_bt does not open the team choice, so perso1 stays
        // inactive.
        run.Do("click opciones_bt", "click continuar_bt");
        Assert.Contains("No active object perso1", run.Show("perso1"));
        Assert.Contains("sprite sound_bt_on", run.Show("sound_bt"));
        // pantCompOps_bt toggles full screen: on with the first click, off with the second.
        run.Do("click pantCompOps_bt");
        Assert.True(Screen.fullScreen);
        run.Do("click pantCompOps_bt", "click sound_bt");
        Assert.False(Screen.fullScreen);
        // The trailing " |" pins the exact sprite name, so sound_bt_on cannot match.
        Assert.Contains("sprite sound_bt |", run.Show("sound_bt"));
        Assert.Contains("volume 0", run.Show("risa_snd"));
        // Setting a volume by hand shows that turning sound back on sets volume 1 outright rather
        // than restoring the earlier value.
        GameObject.Find("risa_snd").GetComponent<AudioSource>().volume = 0.4f;
        run.Do("click sound_bt");
        Assert.Contains("volume 1", run.Show("risa_snd"));
        Assert.Contains("AudioSource playing volume 1", run.Show("offGameMusic"));
        // nota_bt mutes only the menu music and shows its on sprite.
        run.Do("click nota_bt");
        Assert.Contains("volume 0", run.Show("offGameMusic"));
        Assert.Contains("sprite nota_bt_on", run.Show("nota_bt"));
        // Once the options close, continuar_bt opens the team choice again.
        run.Do("click close_bt");
        Assert.Contains("No active object", run.Show("opcionsCont"));
        run.Do("click continuar_bt");
        Assert.Contains("perso1: active", run.Show("perso1"));
    }

    [Fact]
    public void InstructionArrowsTurnThreePages()
    {
        using var run = new GameRun();
        run.Do("click instrucciones_bt");
        // On the first page the left arrow is hidden and the first dot is lit, and the rival group
        // moves during the 1 s wait.
        Assert.Contains("No active object", run.Show("fletx_esq"));
        Assert.Contains("sprite boletaActiva", run.Show("boleta1"));
        float start = GameObject.Find("malos_cont").transform.position.x;
        run.Do("wait 1");
        Assert.NotEqual(start, GameObject.Find("malos_cont").transform.position.x);
        // Each right arrow moves one page and the dots follow; page 2 moves bonus_fr2 off x 400.
        run.Do("click fletx_dret", "wait 1");
        Assert.Contains("sprite boletaInactiva", run.Show("boleta1"));
        Assert.Contains("sprite boletaActiva", run.Show("boleta2"));
        Assert.NotEqual(400, GameObject.Find("bonus_fr2").transform.position.x);
        // On the last page the right arrow is hidden and a rival plays choque.
        run.Do("click fletx_dret", "wait 0.5");
        Assert.Contains("No active object", run.Show("fletx_dret"));
        Assert.Contains("Animation choque", run.Show("Badplayer"));
        // Two left clicks return to page 1 and its first frame.
        run.Do("click fletx_esq", "click fletx_esq");
        Assert.Contains("sprite boletaActiva", run.Show("boleta1"));
        Assert.Contains("frame1: active", run.Show("frame1"));
    }

    [Fact]
    public void ChoosingATeamSetsItsTexture()
    {
        using var run = new GameRun();
        run.Do("click continuar_bt");
        // The first team is chosen when the screen opens. Picking another team moves the on sprite
        // to it and sets the shared players material to that team's texture.
        Assert.Contains("sprite perso1_on", run.Show("perso1"));
        run.Do("click perso3");
        Assert.Contains("sprite perso1 |", run.Show("perso1"));
        Assert.Contains("sprite perso3_on", run.Show("perso3"));
        Assert.Equal("player3_txt", run.Main.playersMaterial.mainTexture.name);
        // After 5 s the example player has played choque and then correr, and has turned away from
        // a y angle of 0.
        run.Do("wait 5");
        Assert.Contains("Animation choque then correr", run.Show("player_example"));
        Assert.NotEqual(0, GameObject.Find("player_example").transform.eulerAngles.y);
    }

    [Fact]
    public void LevelChoiceOpensTheSavedLevelsOnly()
    {
        // Progress of 3 opens levels 1 to 3 and makes 3 the current level; levels 4 and above show
        // off sprites.
        using var run = new GameRun(("PantallesPasades", 3));
        run.Do("click continuar_bt", "click continuarSelect_bt");
        Assert.Contains("sprite pant_1 |", run.Show("pantalla1"));
        Assert.Contains("sprite pant_3_on", run.Show("pantalla3"));
        Assert.Contains("sprite pant_4_off", run.Show("pantalla4"));
        Assert.Equal(3, run.Main.PartidaActual);
        // No stamp shows while juegoPasado is not saved.
        Assert.Contains("No active object", run.Show("sello_cont"));
        // Clicking a locked level changes neither the current level nor that level's sprite, while
        // clicking an open level makes it current.
        run.Do("click pantalla5");
        Assert.Equal(3, run.Main.PartidaActual);
        Assert.Contains("sprite pant_5_off", run.Show("pantalla5"));
        run.Do("click pantalla2");
        Assert.Equal(2, run.Main.PartidaActual);
    }

    [Fact]
    public void TheStampShowsOnceTheLastLevelIsWon()
    {
        using var run = new GameRun(("PantallesPasades", 9), ("juegoPasado", 1));
        run.Do("click continuar_bt", "click continuarSelect_bt");
        // The stamp starts at scale 10, shrinks to 1 within 1 s and saves numTampon as 1. A later
        // visit shows it at scale 1 at once.
        Assert.Contains("scale (10, 10, 10)", run.Show("sello_sp"));
        run.Do("wait 1");
        Assert.Contains("scale (1, 1, 1)", run.Show("sello_sp"));
        Assert.Equal(1, PlayerPrefs.GetInt("numTampon"));
        run.Do("click atrasPant_bt", "click continuarSelect_bt");
        Assert.Contains("scale (1, 1, 1)", run.Show("sello_sp"));
    }

    [Fact]
    public void VersusShowsBothTeamsThenAsksForTheLevel()
    {
        using var run = new GameRun(("PantallesPasades", 9));
        // Team 2 and level 4 lead into the versus scene; amagaCargandoSp hides the loading image
        // so that the titles can be checked.
        run.Do("click continuar_bt", "click perso2", "click continuarSelect_bt", "click pantalla4", "click continuarIngame_bt");
        run.Main.amagaCargandoSp();
        run.Do("wait 1");
        Assert.Contains("No active object", run.Show("cargando_sp"));
        Assert.Contains("sprite lobos", run.Show("teuEquip_sp"));
        Assert.Contains("sprite 04", run.Show("titolvsNum_sp"));
        Assert.Contains("No active object", run.Show("titolFinal"));
        // About 3 s later the scene logs TO INGAME! and shows the loading image again.
        Assert.Contains("TO INGAME!", run.Do("wait 3"));
        Assert.Contains("cargando_sp: active", run.Show("cargando_sp"));
        // At level 9, each reload must draw a rival other than 1 and other than the previous
        // visit's, show that rival's sprite as named by getNoms, and show the final title.
        run.Main.setPartidaActual(9);
        for (int visit = 0; visit < 6; visit++)
        {
            // Read before the reload, so the comparison is with the previous visit.
            double previous = run.Main.numRivalSelected;
            Application.LoadLevel("versus");
            run.Do("wait 1");
            double rival = run.Main.numRivalSelected;
            Assert.NotEqual(1, rival);
            Assert.NotEqual(previous, rival);
            Assert.Contains("sprite " + new versusGestor().getNoms(rival), run.Show("rival_sp"));
            Assert.Contains("titolFinal: active", run.Show("titolFinal"));
        }
    }
}
