using GroveChildren;
using RoR2;
using System.Linq;
using UnityEngine;
using UnityEngine.AddressableAssets;

/// <summary>
/// The host's part, which the game and BepInEx play: the bodies that the plug-in names, the game's
/// shader, the plug-in created as BepInEx creates it, and the body catalog filled and made available.
/// </summary>
public static class Host
{
    /// <summary>Each body with as many renderers as the plug-in's highest index there needs, and the bones its parts hang on.</summary>
    public static readonly (string name, int rendererCount, string[] bones)[] Bodies =
    {
        ("HuntressBody", 72, new[] { "base", "head" }),
        ("EngiBody", 91, new[] { "base", "chest", "stomach" }),
        ("EngiTurretBody", 1, new string[0]),
        ("EngiWalkerTurretBody", 16, new[] { "Head" }),
        ("CrocoBody", 44, new[] { "hip", "head" }),
        ("LoaderBody", 127, new[] { "head", "pelvis", "mech.lower_arm.l" }),
        ("CaptainBody", 70, new[] { "head", "hand.l", "stomach" }),
        ("TreebotBody", 95, new[] { "PlatformBase", "Foot.Back.l", "Foot.Back.r", "Foot.Front.l", "Foot.Front.r", "Calf.Back.l", "Calf.Back.r", "Calf.Front.l", "Calf.Front.r" }),
        ("MercBody", 81, new[] { "head", "pelvis" }),
        ("ToolbotBody", 72, new[] { "chest", "head" }),
    };

    public static readonly Shader GameShader = new Shader { name = "HGStandard" };

    /// <summary>A body whose model has the renderers, then an armature with the bones, and a ModelSkinController with one default skin.</summary>
    public static GameObject BuildBody(string name, int rendererCount, string[] bones)
    {
        GameObject body = new GameObject(name);
        GameObject model = new GameObject("mdl" + name);
        model.transform.parent = body.transform;
        body.AddComponent<ModelLocator>().modelTransform = model.transform;
        for (int i = 0; i < rendererCount; i++)
        {
            GameObject rendererObject = new GameObject("Renderer" + i);
            rendererObject.transform.parent = model.transform;
            rendererObject.AddComponent<SkinnedMeshRenderer>();
        }
        GameObject armature = new GameObject("Armature");
        armature.transform.parent = model.transform;
        foreach (string bone in bones)
        {
            new GameObject(bone).transform.parent = armature.transform;
        }
        SkinDef defaultSkin = ScriptableObject.CreateInstance<SkinDef>();
        defaultSkin.name = "skin" + name + "Default";
        defaultSkin.nameToken = "DEFAULT_SKIN";
        defaultSkin.rootObject = model;
        model.AddComponent<ModelSkinController>().skins = new[] { defaultSkin };
        return body;
    }

    public static GameObject[] BuildBodies() => Bodies.Select(b => BuildBody(b.name, b.rendererCount, b.bones)).ToArray();

    public static GameObject Model(GameObject body) => body.GetComponent<ModelLocator>().modelTransform.gameObject;

    /// <summary>The plug-in is created before the game's content has loaded; the catalog is made available after.</summary>
    public static GroveChildrenPlugin Start(GameObject[] bodies)
    {
        Addressables.assets["RoR2/Base/Shaders/HGStandard.shader"] = GameShader;
        GroveChildrenPlugin plugin = new GameObject("BepInEx_Manager").AddComponent<GroveChildrenPlugin>();
        BodyCatalog.SetBodyPrefabs(bodies);
        return plugin;
    }
}
