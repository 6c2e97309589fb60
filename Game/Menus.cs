// The builders of the menu levels: Menu_00, Instrucciones, Menu_01, Menu_02 and versus, each the
// blank placeholder objects that the scripts look up (../shared/SCENES.md), with their scripts and
// inspector values.
using UnityEngine;
using static Scene;

public static class Menus
{
    /// <summary>
    /// Each level name maps to the method that builds that level's objects in
    /// UnityStandIn.Player.Levels; Ingame.Register adds "Ingame" to the same table, and
    /// Program.Boot calls both before its first two frames.
    /// </summary>
    public static void Register()
    {
        UnityStandIn.Player.Levels["Menu_00"] = MainMenu;
        // Instrucciones is the instructions pages as a level of their own: a back button calling
        // clicked on Main, then the same three pages that Ingame builds into its pause menu.
        UnityStandIn.Player.Levels["Instrucciones"] = () =>
        {
            Buttons(null, "Main", "clicked", "atrasInstrus_bt");
            Instructions();
        };
        UnityStandIn.Player.Levels["Menu_01"] = TeamChoice;
        UnityStandIn.Player.Levels["Menu_02"] = LevelChoice;
        UnityStandIn.Player.Levels["versus"] = Versus;
    }

    static void MainMenu()
    {
        // These buttons call clicked and the options buttons call clickOps, both on the object
        // named Main, which Program.Boot makes and which these builders never create.
        Buttons(Make("bts_cont"), "Main", "clicked", "continuar_bt", "instrucciones_bt", "opciones_bt");
        Make("MenuZeroOps").AddComponent<menu0Ops>();
        Buttons(Make("opcionsCont"), "Main", "clickOps", "close_bt", "pantCompOps_bt", "sound_bt", "nota_bt");
    }

    // The instructions' three pages; the pages' scripts come before instrusGestor, which then shows
    // the first page.
    public static GameObject Instructions()
    {
        var instructions = Make("instruccions");
        var frame1 = Make("frame1", instructions);
        Make("perso_fr1", frame1, 421);
        Make("malos_cont", frame1, -135);
        frame1.AddComponent<frame1_scr>();
        var frame2 = Make("frame2", instructions);
        Make("perso_fr2", frame2);
        Make("bonus_fr2", frame2, 400);
        frame2.AddComponent<frame2_scr>();
        var frame3 = Make("frame3", instructions);
        Make("Badplayer", Make("perso_fr3", frame3, 180, -65, -500)).AddComponent<Animation>();
        var malos = Make("malos3_cont", frame3, -158, 42, -350);
        // The three rivals malo1, malo2 and malo3 sit at x -40, 0 and 40 inside malos3_cont, since
        // (i - 2) * 40 gives those for i = 1, 2, 3.
        for (int i = 1; i <= 3; i++) Make("maloPlayer", Make("malo" + i, malos, (i - 2) * 40)).AddComponent<Animation>();
        frame3.AddComponent<frame3_scr>();
        var bullets = Make("bolitas", instructions);
        // The page dots boleta1 to boleta3 sit at x 20, 40 and 60, all showing boletaInactiva, a
        // name already in Scene.Sprites.
        for (int i = 1; i <= 3; i++) Sprite("boleta" + i, bullets, "boletaInactiva", i * 20);
        // The arrows call gestioFlextes on the object named instruccions, which is the root made
        // above.
        Buttons(instructions, "instruccions", "gestioFlextes", "fletx_esq", "fletx_dret");
        instructions.AddComponent<instrusGestor>();
        return instructions;
    }

    static void TeamChoice()
    {
        Buttons(null, "Main", "clicked", "atras_bt", "continuarSelect_bt");
        Make("SelecEquipGestor").AddComponent<SelecEquipGestor>();
        var teams = Make("persoBts_cont");
        for (int i = 1; i <= 6; i++)
            Button<ClickSimpleEquips>("perso" + i, teams, "SelecEquipGestor", "clickSelect").BtNumber = i - 1;
        var example = Make("player_example");
        example.AddComponent<Animation>();
        example.AddComponent<animSelect>();
        example.AddComponent<rotateObj>().Yvel = 1;
    }

    static void LevelChoice()
    {
        Buttons(null, "Main", "clicked", "atrasPant_bt", "continuarIngame_bt");
        Make("pantallaGestor").AddComponent<pantallaGestor>();
        for (int i = 1; i <= 9; i++)
            Button<ClickSimplePants>("pantalla" + i, null, "pantallaGestor", "clickPant", "pant_" + i).BtNumber = i;
        Make("sello_sp", Make("sello_cont"));
    }

    static void Versus()
    {
        Make("versusGestor").AddComponent<versusGestor>();
        // The two team sprites start 1200 to either side of the centre.
        Sprite("rival_sp", null, "none", 1200);
        Sprite("teuEquip_sp", null, "none", -1200);
        Make("titolFinal");
        Sprite("titolvsNum_sp", Make("titolRondes"), "none");
        // vs_sp and effect_sp start at a hundredth of their size.
        Make("vs_sp").transform.localScale = new Vector3(0.01f, 0.01f, 0.01f);
        Make("effect_sp").transform.localScale = new Vector3(0.01f, 0.01f, 0.01f);
    }
}
