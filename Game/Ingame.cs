// The builder of the level itself (Ingame): the placeholder objects that the scripts look up
// (../shared/SCENES.md), with their scripts and inspector values, and the prefabs that
// scenario_Constructor instantiates, kept under an inactive root. Distances are the scripts' units:
// a lane is 14 wide, the runner runs along z and starts 1960 before the touchdown zone.
using UnityEngine;
using static Scene;

public static class Ingame
{
    const float Lane = 14, TouchDown = 994.5f, Track = 1960;

    public static void Register() => UnityStandIn.Player.Levels["Ingame"] = Build;

    static BoxCollider Box(GameObject obj, float width, float height, float depth, float z = 0, bool trigger = true)
    {
        var box = obj.AddComponent<BoxCollider>();
        box.size = new Vector3(width, height, depth);
        box.center = new Vector3(0, 0, z);
        box.isTrigger = trigger;
        return box;
    }

    static GameObject Zone(string name, GameObject rival, float x, float width, float near, float far)
    {
        var zone = Make(name, rival, x);
        Box(zone, width, 10, far - near, (near + far) / 2);
        zone.AddComponent<colliderSend>();
        return zone;
    }

    static void Build()
    {
        var main = GameObject.Find("Main").GetComponent<MainControl>();
        var scenario = Make("scenario").AddComponent<scenario_Constructor>();
        Prefabs(scenario, main.malosMaterial);
        scenario.tatoos1_txtr = new Texture("tatoos1_txtr");
        scenario.tatoos2_txtr = new Texture("tatoos2_txtr");
        scenario.tatoos3_txtr = new Texture("tatoos3_txtr");
        scenario.tatoos4_txtr = new Texture("tatoos4_txtr");
        Make("inGameController").AddComponent<control_script>();

        var runner = Make("caracter_cont", null, 0, 0, TouchDown - Track);
        runner.AddComponent<caracter_scr>();
        // Mass 100: one frame of steering (fuerzaGiro x the 0.02 s step / mass) then equals one frame
        // of drift back to the centre (velTornada), so a hole a few lanes away can be reached in time.
        runner.AddComponent<Rigidbody>().mass = 100;
        Box(runner, 4, 10, 4, trigger: false);
        // The field's edges, solid and named "fora", along the whole track. Their inner faces at x ±62
        // let the runner (box ±2) stand in an outer lane (±56); an outer rival's box (±6) reaches them.
        foreach (int side in new[] { -1, 1 })
            Box(Make("fora", null, side * 67, 0, TouchDown - Track / 2), 10, 10, Track + 400, trigger: false);
        Make("caracter", runner).AddComponent<Animation>();
        Make("pilota", runner, 1, 2).AddComponent<Renderer>();

        var cam = Make("cam", null, 0, 60, TouchDown - Track - 200);
        cam.AddComponent<Camera>();
        var follow = cam.AddComponent<camFollow>();
        follow.objToFollow = runner;
        follow.alt = 11.8;
        follow.dist = 19.5;
        follow.enabled = false;
        cam.AddComponent<SmoothLookAt>().enabled = false;
        cam.AddComponent<BlurEffect>().enabled = false;

        Make("barraVerda").transform.localScale = new Vector3(0, 1, 1);
        Sprite("numUnits", null, "0");
        Sprite("numDecimes", null, "0");
        Sprite("numCents", null, "0");
        Sprite("guante1", null, "guante_sin");
        Sprite("guante2", null, "guante_sin");
        Make("Marcador", null, 0, 60, TouchDown + 100);
        Make("video").AddComponent<tk2dSpriteAnimator>().Library.clips = new[]
            { new tk2dSpriteAnimationClip { name = "placaje" }, new tk2dSpriteAnimationClip { name = "touchdown" } };
        Make("rotar_sp");
        Make("tornado_sp").AddComponent<Renderer>().enabled = false;
        Make("destructor_sp").AddComponent<Renderer>().enabled = false;
        var ball = Make("pilota_suelta", runner, 1, 2);
        ball.AddComponent<Rigidbody>();
        ball.AddComponent<Renderer>();
        Make("DustParticles", runner);
        Make("chocar", runner).AddComponent<ParticleEmitter>();
        Make("particules_public").AddComponent<ParticleEmitter>();
        var crowd = Make("publico").AddComponent<publicMove>();
        crowd.frame1 = new Texture("public1");
        crowd.frame2 = new Texture("public2");
        crowd.frame3 = new Texture("public3");
        crowd.materialPublic = new Material("materialPublic");

        var ui = Make("contMenu_UI");
        var pauseMenu = Make("ingame_Ui_menu", ui);
        Buttons(pauseMenu, "inGameController", "clickIngame", "tornar_ingame", "volverMenu_ingame", "instrus_ingame");
        Buttons(pauseMenu, "Main", "clickOps", "nota_bt", "sound_bt");
        Make("fons_ui", ui);
        Buttons(Make("pause_Ui", ui), "inGameController", "clickIngame", "pause_sp");
        Buttons(Make("seguro_Ui", ui), "inGameController", "clickIngame", "no_sp", "si_sp");
        Buttons(Menus.Instructions(), "inGameController", "clickIngame", "atrasinstrus_ingame");
        Buttons(Make("menuGood", null, 0, 1000), "inGameController", "clicksFinalJoc", "menuGood_bt", "repetirGood_bt", "siguienteGood_bt");
        Buttons(Make("menuBad", null, 0, 1000), "inGameController", "clicksFinalJoc", "menuBad_bt", "repetirBad_bt");
    }

    // The prefabs, laid out as the scripts use them. A rival's zones lie in front of it (toward the
    // runner, lower z), one lane wide: zonaAccio opens the spin, estatAccio closes it and stops the
    // row, zonaAnim starts the crash animation just before the rival's own box; vincDreta and
    // vincEsquerra are the lane's right and left halves. The rival's box is one lane wide too, so a
    // row is a wall but for its holes, and a runner between two neighbours meets both.
    static void Prefabs(scenario_Constructor scenario, Material rivalsMaterial)
    {
        var root = Make("prefabs");
        root.SetActive(false);
        scenario.terra_pb = Make("terra_pb", root);

        var rival = Make("obstacles_pb", root);
        rival.AddComponent<malos_scr>();
        float width = Lane - 2;
        var badPlayer = Make("Badplayer", rival);
        Box(badPlayer, width, 10, 3);
        badPlayer.AddComponent<Animation>();
        badPlayer.AddComponent<maloLook>().enabled = false;
        badPlayer.AddComponent<colliderSend>();
        Make("player", badPlayer).AddComponent<Renderer>().sharedMaterial = rivalsMaterial;
        Zone("vincDreta", rival, width / 4, width / 2, -60, -3);
        Zone("vincEsquerra", rival, -width / 4, width / 2, -60, -3);
        Zone("zonaAccio", rival, 0, width, -60, -25);
        Zone("estatAccio", rival, 0, width, -20, -14);
        Zone("zonaAnim", rival, 0, width, -10, -4);
        scenario.obstacles_pb = rival;

        var gap = Make("obstaclesBuits_pb", root);
        Box(Make("rotar_col_dreta", gap), width, 10, 120, -60);
        Box(Make("rotar_col_esq", gap), width, 10, 120, -60);
        scenario.obstaclesBuits_pb = gap;

        Box(scenario.bonus_pb = Make("bonus_pb", root), 8, 10, 8);
        Box(scenario.finzona = Make("finzona", root), 1, 20, 2);
        Box(scenario.iniciozona = Make("iniciozona", root), 1, 20, 2);
        scenario.finEstadio = Make("finEstadio", root);
        Box(Make("zonaTouchDown", scenario.finEstadio), 300, 20, 4);
    }
}
