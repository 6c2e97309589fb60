/*
 * Boots the game through GameRun, plays from the main menu into a level, and checks what follows
 * on screen, in the log and in saved progress. The tests cover the level's layout, steering,
 * losing to a rival, passing holes, gloves and bonuses, winning, pausing and the end menus.
 * Helpers find rows by their contMoure_ and fila_ names and move the runner with GameRun.Place,
 * which also clears its sideways speed so that steering already under way does not carry on after
 * the move. Each test owns its GameRun, and disposing it fails the test if the player recorded any
 * errors.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class IngameTests
{
    /// <summary>
    /// GameObject.Find gives back a single object, so counting objects that share a name needs a
    /// scan of every GameObject, filtered by exact name.
    /// </summary>
    static GameObject[] Named(string name) =>
        ((GameObject[])Object.FindObjectsOfType(typeof(GameObject))).Where(g => g.name == name).ToArray();

    /// <summary>
    /// Read afresh on each use, so it follows whichever runner object is current after a level
    /// loads.
    /// </summary>
    static caracter_scr Caracter => GameRun.Runner.GetComponent<caracter_scr>();

    [Fact]
    public void TheLevelIsBuiltWithTheChosenLevelsValues()
    {
        // Saved progress of 4 unlocks level 4 on the level choice. The level-choice test shows
        // that clicking a locked level leaves the choice unchanged.
        using var run = new GameRun(("PantallesPasades", 4));
        run.StartLevel(4);
        var scenario = GameObject.Find("scenario").GetComponent<scenario_Constructor>();
        // These are level 4's expected tuning values, read back from the scenario builder and the
        // runner script after the start.
        Assert.Equal(3, scenario.numBonusZona);
        Assert.Equal(3, scenario.maximForatsFila);
        Assert.Equal(80, Caracter.velocitat);
        Assert.Equal(4, Caracter.velTempsRivals);
        // Three bonuses match numBonusZona. Nine zone-start and nine zone-end markers mean one of
        // each for every row, contMoure_0 to contMoure_8.
        Assert.Equal(3, Named("bonus").Length);
        Assert.Equal(9, Named("finZona").Length);
        Assert.Equal(9, Named("iniciozona").Length);
        for (int j = 0; j < 9; j++)
        {
            // Only rivals and holes count as a row's lanes, nine per row; zone markers and other
            // children are left out. Each row must keep the centre lane, x 0, blocked by a rival
            // and must have at least one hole.
            var row = GameObject.Find("contMoure_" + j).transform.Cast<Transform>().Where(t => t.name == "malo" || t.name == "paretBuida").ToList();
            Assert.Equal(9, row.Count);
            Assert.Contains(row, t => t.name == "malo" && t.position.x == 0);
            Assert.Contains(row, t => t.name == "paretBuida");
        }
    }

    [Fact]
    public void TheRunnerRunsAndSteers()
    {
        using var run = new GameRun();
        run.StartLevel(1);
        // Comparing the printed vectors checks the run speed at the printed precision: 70 forward
        // and no sideways speed.
        Assert.Equal(new Vector3(0, 0, 70).ToString(), GameRun.Runner.GetComponent<Rigidbody>().velocity.ToString());
        Assert.Contains("pause_sp: active", run.Show("pause_sp"));
        run.Do("wait 0.5");
        // run1 is the distance run, measured from z -965.5. The bar's width is run1 over 1960, to
        // two places. The units digit counts 20-unit steps, so at run1 35 it is Round(35 / 20) %
        // 10 = 2.
        float run1 = GameRun.Runner.transform.position.z + 965.5f;
        Assert.Equal(run1 / 1960, GameObject.Find("barraVerda").transform.localScale.x, 2);
        Assert.Contains("sprite " + Mathf.Round(Mathf.Round(run1) / 20) % 10, run.Show("numUnits"));
        // At mass 100 a frame of steering adds to the sideways speed what a frame of drift back takes.
        // All is done 1.4 s in: on the nearest layout the runner meets row 0's zones 1.9 s in.
        run.Do("down RightArrow", "wait 0.2");
        // After holding right through the down command and 0.2 s of waiting, the sideways speed is
        // expected to be 11 steps of velTornada, to three places.
        float speed = GameRun.Runner.GetComponent<Rigidbody>().velocity.x;
        Assert.Equal(11 * Caracter.velTornada, speed, 3);
        // The release command's own frame already applies drift, so the speed must fall by exactly
        // one velTornada.
        run.Do("up RightArrow");
        Assert.Equal(speed - Caracter.velTornada, GameRun.Runner.GetComponent<Rigidbody>().velocity.x, 3);
        // Drift carries the runner back and stops it exactly on the centre line, x 0.
        run.Do("wait 0.6");
        Assert.Equal(0, GameRun.Runner.transform.position.x);
    }

    [Fact]
    public void RunningIntoARivalLoses()
    {
        using var run = new GameRun();
        run.StartLevel(1);
        // Left untouched, the runner stays at x 0 and meets row 0's centre rival within 9 s.
        string log = run.Do("wait 9");
        Assert.Contains("ExternalCall finPartidaMuerto", log);
        Assert.True(Caracter.mort);
        // rivalActiu holds the rival that was hit, and it must be the one at x 0 in row 0.
        Assert.Equal(0, Caracter.rivalActiu.transform.position.x);
        Assert.Equal("contMoure_0", Caracter.rivalActiu.transform.parent.name);
        Assert.Contains("Animation caiguda", run.Show("caracter"));
        // Player here is this class's helper, which lists the state of every rival in row 0; at
        // least one of them must be laughing.
        Assert.Contains("Animation risa", Player(GameObject.Find("contMoure_0")));
        // The lose menu has slid to y -350.
        Assert.Contains("menuBad: active | position (0, -350, 0)", run.Show("menuBad"));
    }

    /// <summary>
    /// Returns every direct child of a row container: rivals, holes and zone markers alike.
    /// </summary>
    static Transform[] Row(int j) => GameObject.Find("contMoure_" + j).transform.Cast<Transform>().ToArray();

    /// <summary>
    /// First throws if the row has no finZona child, which fails the calling test.
    /// </summary>
    static float FinZona(int j) => Row(j).First(t => t.name == "finZona").position.z;

    // Tapping the arrow away from the centre every other frame keeps the runner in its lane: a frame of
    // steering out, then a frame of drift back.
    [Fact]
    public void TappingTheOuterArrowThroughAHolePassesTheRow()
    {
        using var run = new GameRun();
        run.StartLevel(1);
        Transform hole = Row(0).First(t => t.name == "paretBuida");
        // Waits until the hole is less than 80 units ahead, then puts the runner in the hole's
        // lane at the same z, with no sideways speed.
        run.Until(() => hole.position.z - GameRun.Runner.transform.position.z < 80);
        GameRun.Place(hole.position.x, GameRun.Runner.transform.position.z);
        // The outer arrow points away from the centre, against the drift back: a hole at x 28 gets
        // RightArrow, and one at x -28 gets LeftArrow.
        string key = hole.position.x > 0 ? "RightArrow" : "LeftArrow", log = "";
        // Each pass is a press followed by an empty command, so two frames. The loop ends once the
        // runner is 5 units past the row's zone end, or after 100 passes.
        for (int i = 0; i < 100 && GameRun.Runner.transform.position.z <= FinZona(0) + 5; i++) log += run.Do("press " + key, "");
        Assert.Contains("FIN ZONA", log);
        Assert.False(Caracter.mort);
    }

    // A rival's box is one lane wide, so a runner between two neighbours meets them.
    [Fact]
    public void ARunnerBetweenTwoNeighbouringRivalsLosesAtTheRow()
    {
        using var run = new GameRun();
        run.StartLevel(1);
        // The chosen rival in row 0 has a neighbour exactly 14 to its right, one lane width over.
        var rivals = Row(0).Where(t => t.name == "malo").ToArray();
        Transform rival = rivals.First(m => rivals.Any(n => n.position.x == m.position.x + 14));
        string log = run.Until(() =>
        {
            // Placing the runner again on every frame holds it at the 7-unit midpoint against
            // drift. The loop ends when the runner dies, or fails the test after 10 s.
            GameRun.Place(rival.position.x + 7, GameRun.Runner.transform.position.z);
            return Caracter.mort;
        });
        Assert.Contains("ExternalCall finPartidaMuerto", log);
        Assert.Equal("contMoure_0", Caracter.rivalActiu.transform.parent.name);
    }

    [Fact]
    public void HoldingAnArrowStopsAtTheFieldsEdgeAndRunsOn()
    {
        using var run = new GameRun();
        run.StartLevel(1);
        // Split makes NO POTS match only as a whole line of the log written within the 1.5 s.
        Assert.Contains("NO POTS", run.Do("down RightArrow", "wait 1.5").Split('\n'));
        Transform runner = GameRun.Runner.transform;
        float z = runner.position.z;
        run.Do("wait 0.5");
        // After 0.5 s more the runner is held at x 60, yet it has moved more than 30 units
        // forward.
        Assert.Equal(60, runner.position.x, 3);
        Assert.True(runner.position.z > z + 30);
        Assert.False(Caracter.mort);
    }

    [Fact]
    public void AGloveSpinsPastARowBesideAHole()
    {
        using var run = new GameRun();
        run.StartLevel(1);
        // The rival and its neighbouring hole are both searched in row 0 only. The lane test,
        // Abs(Abs(dx) - 14) < 0.1, accepts a hole on either side and allows for float error.
        var row = Row(0);
        // A rival beside a hole: the hole's rotar_col covers its lane.
        Transform rival = row.Where(t => t.name == "malo")
            .First(m => row.Any(h => h.name == "paretBuida" && System.Math.Abs(System.Math.Abs(h.position.x - m.position.x) - 14) < 0.1f));
        // Closes to under 75 units, moves into the rival's lane, then waits for dinsZonaAccio
        // before pressing Space.
        run.Until(() => rival.position.z - GameRun.Runner.transform.position.z < 75);
        GameRun.Place(rival.position.x, GameRun.Runner.transform.position.z);
        run.Until(() => Caracter.dinsZonaAccio);
        // One Space press logs ROTANDO and the por_los_pelos unlock, shows the prompt and the
        // tornado, and empties the first glove.
        string log = run.Do("press Space");
        Assert.Contains("ROTANDO", log);
        Assert.Contains("unlock_por_los_pelos", log);
        Assert.Contains("rotar_sp: active", run.Show("rotar_sp"));
        Assert.Contains("Renderer on", run.Show("tornado_sp"));
        Assert.Contains("sprite guante_sin", run.Show("guante1"));
        // Surviving past the zone end shows that the spin carried the runner past the rival.
        run.Until(() => GameRun.Runner.transform.position.z > FinZona(0) + 5);
        Assert.False(Caracter.mort);
        // The next row's estatAccio hides the prompt.
        run.Until(() => GameObject.Find("rotar_sp") == null);
    }

    // Once the runner has started the first row moving, places it just before the first bonus from
    // row `from` on, which it picks up.
    static int PickBonus(GameRun run, int from = 1)
    {
        // Waits for FilaMoure so that the rows have started moving before any of them is searched.
        run.Until(() => Caracter.FilaMoure != null);
        // Range(from, 9 - from) covers rows from through 8. First throws, failing the test, when
        // none of them still holds a bonus.
        int j = Enumerable.Range(from, 9 - from).First(r => GameObject.Find("fila_" + r).transform.FindChild("bonus") != null);
        Transform bonus = GameObject.Find("fila_" + j).transform.FindChild("bonus");
        // Placing the runner at the bonus's x, 8 units short of it, lets the forward run pick it
        // up; the bonus going inactive marks the pickup.
        GameRun.Place(bonus.position.x, bonus.position.z - 8);
        run.Until(() => !bonus.gameObject.activeInHierarchy);
        return j;
    }

    [Fact]
    public void ABonusFillsTheNextGloveUpToTwo()
    {
        using var run = new GameRun();
        run.StartLevel(1);
        // After one bonus, the count reads 2 and the second glove is filled.
        int j = PickBonus(run);
        Assert.Contains("AudioSource playing", run.Show("bonus_snd"));
        Assert.Contains("sprite guante_con", run.Show("guante2"));
        var control = GameObject.Find("inGameController").GetComponent<control_script>();
        Assert.Equal(2, control.bonusAgafats);
        // A later bonus, searched from the next row on, leaves the count at 2.
        PickBonus(run, j + 1);
        Assert.Equal(2, control.bonusAgafats);
    }

    [Fact]
    public void TwoGlovesSmashThroughARival()
    {
        using var run = new GameRun();
        run.StartLevel(1);
        PickBonus(run);
        // The wait collects the log up to the frame where choques_cntr first rises above 0.
        string log = run.Until(() => Caracter.choques_cntr > 0);
        Assert.Contains("unlock_el_muro", log);
        // UnityStandIn.Player must be qualified, because inside this class the name Player means
        // the helper method at the end.
        Assert.Contains("Renderer on", UnityStandIn.Player.Show(GameObject.Find("destructor_sp")));
        Assert.Contains("sprite guante_sin", UnityStandIn.Player.Show(GameObject.Find("guante1")));
        // The smashed rival loses its box, falls, and goes.
        GameObject rival = Object.FindObjectsOfType(typeof(malos_scr)).Select(m => ((malos_scr)m).gameObject)
            .Single(m => m.transform.FindChild("Badplayer").GetComponent<Collider>() == null);
        // The smashed rival is the only one whose Badplayer has lost its Collider. Single fails if
        // none or several have.
        Assert.Contains("Animation caiguda", UnityStandIn.Player.Show(rival.transform.FindChild("Badplayer").gameObject));
        Assert.False(Caracter.mort);
        // Within 1.6 s, the smashed rival's object is gone.
        run.Do("wait 1.6");
        Assert.DoesNotContain(Object.FindObjectsOfType(typeof(malos_scr)), m => ((malos_scr)m).gameObject == rival);
    }

    // Places the runner past the last row, so that it reaches the touchdown zone, and waits for the
    // end menu.
    static string Win(GameRun run)
    {
        // z 950 at x 0 is past row 8, so nothing stands between the runner and the touchdown.
        GameRun.Place(0, 950);
        return run.Do("wait 8");
    }

    [Fact]
    public void ReachingTheTouchdownWinsAndOpensTheNextLevel()
    {
        using var run = new GameRun();
        run.StartLevel(1);
        string log = Win(run);
        Assert.Contains("ExternalCall finPartidaWin", log);
        // The trailing newline picks out the bare finPartida call from finPartidaWin and
        // finPartidaMuerto. Removing carriage returns keeps that match the same whatever the line
        // endings.
        Assert.Contains("ExternalCall finPartida\n", log.Replace("\r", ""));
        Assert.Contains("unlock_gran_debut", log);
        Assert.Contains("Animation Celebration", run.Show("caracter"));
        Assert.Contains("clip touchdown", run.Show("video"));
        Assert.Contains("menuGood: active | position (0, -350, 0)", run.Show("menuGood"));
        // Winning level 1 saves progress of 2, which opens level 2 and makes it the current
        // choice.
        Assert.Equal(2, PlayerPrefs.GetInt("PantallesPasades"));
        run.Do("click menuGood_bt");
        Assert.Contains("sprite pant_2_on", run.Show("pantalla2"));
        Assert.Equal(2, run.Main.PartidaActual);
    }

    [Fact]
    public void WinningTheLastLevelEndsTheGame()
    {
        // Progress of 9 is needed to choose level 9.
        using var run = new GameRun(("PantallesPasades", 9));
        run.StartLevel(9);
        Assert.Contains("unlock_haciendo_historia", Win(run));
        // After the last level, the lose-side menu opens and juegoPasado is saved as 1.
        Assert.Contains("menuBad: active | position (0, -350, 0)", run.Show("menuBad"));
        Assert.Equal(1, PlayerPrefs.GetInt("juegoPasado"));
    }

    [Fact]
    public void ThePauseMenuStopsAndResumesPlay()
    {
        using var run = new GameRun();
        run.StartLevel(1);
        // Pausing sets timeScale to 0, so a 1 s wait must leave z exactly unchanged.
        run.Do("click pause_sp");
        float z = GameRun.Runner.transform.position.z;
        run.Do("wait 1");
        Assert.Equal(z, GameRun.Runner.transform.position.z);
        Assert.Equal(0, Time.timeScale);
        Assert.Contains("AudioSource stopped", run.Show("correr_snd"));
        Assert.Contains("BlurEffect on", run.Show("cam"));
        run.Do("click tornar_ingame", "wait 0.5");
        Assert.True(GameRun.Runner.transform.position.z > z);
        Assert.Contains("AudioSource playing", run.Show("correr_snd"));
        run.Do("click pause_sp", "click instrus_ingame");
        Assert.Contains("instruccions: active", run.Show("instruccions"));
        run.Do("click atrasinstrus_ingame");
        Assert.Contains("No active object", run.Show("instruccions"));
        // sound_bt mutes the effects. Pressing it again, then nota_bt, brings the effects back to
        // volume 1 and mutes the music.
        run.Do("click sound_bt");
        Assert.Contains("volume 0", run.Show("risa_snd"));
        run.Do("click sound_bt", "click nota_bt");
        Assert.Contains("volume 1", run.Show("risa_snd"));
        Assert.Contains("volume 0", run.Show("inGameMusic"));
        // Answering no returns to the pause menu. Answering yes restores timeScale to 1 and goes
        // to the level choice.
        run.Do("click volverMenu_ingame", "click no_sp");
        Assert.Contains("tornar_ingame: active", run.Show("tornar_ingame"));
        run.Do("click volverMenu_ingame", "click si_sp");
        Assert.Equal(1, Time.timeScale);
        Assert.Contains("pantalla1: active", run.Show("pantalla1"));
    }

    [Fact]
    public void TheEndMenusReplayGoOnOrLeave()
    {
        using var run = new GameRun();
        run.StartLevel(1);
        Win(run);
        // Each end button reloads a level whose number appears in the log: replay keeps level 1,
        // and next moves on to level 2.
        Assert.Contains("NIVELL  1", run.Do("click repetirGood_bt", "wait 3.5"));
        Win(run);
        Assert.Contains("NIVELL  2", run.Do("click siguienteGood_bt", "wait 16"));
        // 16 s without steering in level 2 ends in a loss, so the lose menu is up.
        Assert.Contains("menuBad: active | position (0, -350, 0)", run.Show("menuBad"));
        Assert.Contains("NIVELL  2", run.Do("click repetirBad_bt", "wait 13"));
        run.Do("click menuBad_bt");
        Assert.Contains("sprite pant_2_on", run.Show("pantalla2"));
    }

    [Fact]
    public void WallAndSpinAchievementsCountTheirCalls()
    {
        using var run = new GameRun();
        run.StartLevel(1);
        var control = GameObject.Find("inGameController").GetComponent<control_script>();
        // The log offset is taken after the start, so only the calls below are counted.
        int from = run.Log.Length;
        // Even after three calls of each achievement method, each of the four unlocks must appear
        // on exactly one line.
        for (int i = 0; i < 3; i++)
        {
            control.logroMuro();
            Caracter.logroRotar();
        }
        // setBonus before logroSinAyuda is expected to keep the no-help achievement from
        // unlocking.
        control.setBonus();
        control.logroSinAyuda();
        string log = run.Log.Substring(from);
        foreach (string stat in new[] { "unlock_el_muro", "unlock_demolition_man", "unlock_por_los_pelos", "unlock_twister_man" })
            Assert.Single(log.Split('\n'), l => l.Trim() == stat);
        Assert.DoesNotContain("unlock_sin_ayudas", log);
    }

    /// <summary>
    /// Joins the shown state of each rival's Badplayer in the row; a rival with no Badplayer child
    /// makes this throw.
    /// </summary>
    static string Player(GameObject row) => string.Join(" ", row.transform.Cast<Transform>().Where(t => t.name == "malo")
        .Select(t => UnityStandIn.Player.Show(t.FindChild("Badplayer").gameObject)));
}
