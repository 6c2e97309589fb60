// Helpers that the level builders use to lay out blank placeholder objects: plain objects, sprites
// of the one placeholder sprite collection, and buttons.
using System.Linq;
using UnityEngine;

public static class Scene
{
    static readonly string[] Teams = { "lyons", "lobos", "aguiluchis", "calaberas", "tigers", "ososcos" };

    // Every sprite name that is asked for; each button adds its own four.
    public static readonly tk2dSpriteCollectionData Sprites = new tk2dSpriteCollectionData(
        Enumerable.Range(0, 10).Select(i => i.ToString())
            .Concat(Enumerable.Range(1, 8).Select(i => "0" + i))
            .Concat(Teams)
            .Concat(Enumerable.Range(1, 9).Select(i => "pant_" + i + "_off"))
            .Concat(new[] { "guante_con", "guante_sin", "boletaActiva", "boletaInactiva" }).ToArray());

    public static GameObject Make(string name, GameObject parent = null, float x = 0, float y = 0, float z = 0)
    {
        var obj = new GameObject(name);
        obj.transform.parent = parent?.transform;
        obj.transform.localPosition = new Vector3(x, y, z);
        return obj;
    }

    public static tk2dSprite Sprite(string name, GameObject parent = null, string shown = null, float x = 0, float y = 0)
    {
        var sprite = Make(name, parent, x, y).AddComponent<tk2dSprite>();
        sprite.Collection = Sprites;
        sprite.spriteId = sprite.GetSpriteIdByName(shown ?? name);
        return sprite;
    }

    // A button (ClickSimple, ClickSimpleEquips or ClickSimplePants) that calls function on the
    // object named target. Its sprites are sprite, sprite_over and sprite_on.
    public static T Button<T>(string name, GameObject parent, string target, string function, string sprite = null)
        where T : MonoBehaviour
    {
        sprite ??= name;
        foreach (string s in new[] { sprite, sprite + "_over", sprite + "_on" })
            if (!Sprites.spriteNames.Contains(s)) Sprites.spriteNames.Add(s);
        dynamic button = Sprite(name, parent, sprite).gameObject.AddComponent<T>();
        button.nomParent = target;
        button.funcionCalled = function;
        button.rollsBool = true;
        button.clicable = true;
        button.spriteOutNombre = sprite;
        button.spriteOverNombre = sprite + "_over";
        button.spriteClickedNombre = sprite + "_on";
        button.spriteOutClickedNombre = sprite + "_on";
        return (T)button;
    }

    public static void Buttons(GameObject parent, string target, string function, params string[] names)
    {
        foreach (string name in names) Button<ClickSimple>(name, parent, target, function);
    }
}
