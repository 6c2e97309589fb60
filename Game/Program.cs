// The start: builds the boot objects that the web player's first scene held, registers the level
// builders, and runs the console (see README) on standard input.
using System;
using UnityEngine;
using UnityStandIn;

public static class Program
{
    public static void Main()
    {
        Boot();
        Player.Run(Console.In);
    }

    // A new player with the boot objects and the level builders, run until the first menu stands.
    public static void Boot()
    {
        Player.Reset();
        var main = new GameObject("Main").AddComponent<MainControl>();
        main.playersMaterial = new Material("playersMaterial");
        main.malosMaterial = new Material("malosMaterial");
        main.player1_txt = new Texture("player1_txt");
        main.player2_txt = new Texture("player2_txt");
        main.player3_txt = new Texture("player3_txt");
        main.player4_txt = new Texture("player4_txt");
        main.player5_txt = new Texture("player5_txt");
        main.player6_txt = new Texture("player6_txt");
        main.malote1_txt = new Texture("malote1_txt");
        main.malote2_txt = new Texture("malote2_txt");
        main.malote3_txt = new Texture("malote3_txt");
        main.malote4_txt = new Texture("malote4_txt");
        main.malote5_txt = new Texture("malote5_txt");
        main.malote6_txt = new Texture("malote6_txt");
        var sounds = new GameObject("Sounds");
        foreach (string sound in new[] { "click_snd", "hover_snd", "versus_snd", "ambient_snd", "respirar_snd", "correr_snd",
            "tornado_snd", "winner_snd", "recepcio_snd", "fallar_snd", "gentTouchDown_snd", "bonus_snd", "risa_snd",
            "destructor_snd", "caida_snd" })
            Scene.Make(sound, sounds).AddComponent<AudioSource>();
        new GameObject("inGameMusic").AddComponent<AudioSource>();
        new GameObject("offGameMusic").AddComponent<AudioSource>().Play(); // play on awake in the scene
        new GameObject("Fondo_carga");
        new GameObject("cargando_sp");
        Menus.Register();
        Ingame.Register();
        Player.Frame();
        Player.Frame();
    }
}
