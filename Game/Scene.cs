// Helpers that the level builders use to lay out blank placeholder objects.
using UnityEngine;

public static class Scene
{
    public static GameObject Make(string name, GameObject parent = null, float x = 0, float y = 0, float z = 0)
    {
        var obj = new GameObject(name);
        obj.transform.parent = parent?.transform;
        obj.transform.localPosition = new Vector3(x, y, z);
        return obj;
    }
}
