/*
 * Checks the plug-in's start through the shared Game state: an empty start log, bundle materials
 * moved to the game shader, 37 parts and one appended skin per body. It also covers the skin names
 * set over a language's own strings and Awake being held off while skins are made. The last two
 * tests build fresh bodies and rerun the catalog callback through Game.BodyCatalogInit, which puts
 * the started bodies back afterwards. They check that a missing body or component, or a field that
 * throws, leaves that skin out with warnings while the other skins are still added.
 */
using RoR2;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class PluginTests
{
    [Fact]
    public void Start_gives_the_bundle_materials_the_game_shader_and_registers_the_37_modifications()
    {
        // An empty start log means the start wrote no warning or error.
        Assert.Equal("", Game.StartLog);
        // Skip(1) drops each body's existing skin, so only the skins the plug-in appended remain.
        SkinDef[] added = Game.Bodies.SelectMany(b => Game.Skins(b.name).Skip(1)).ToArray();
        // Where(m => m) uses Unity's bool conversion to drop null materials, and Distinct
        // collapses materials that several skins share.
        Material[] materials = added.SelectMany(s => s.rendererInfos).Select(r => r.defaultMaterial).Where(m => m).Distinct().ToArray();
        // Ordinal ordering makes the list stable: after "Grove", a space (0x20) sorts before 'L'
        // (0x4C) and 'M' (0x4D).
        Assert.Equal(new[] { "Grove", "Grove 1", "GroveLoader", "GroveMerc" }, materials.Select(m => m.name).OrderBy(n => n, System.StringComparer.Ordinal));
        Assert.All(materials, m => Assert.Same(Host.GameShader, m.shader));

        int parts = 0;
        foreach (SkinDef skin in added)
        {
            // Each added skin is applied to its own model, and the parts found there are added to
            // the total.
            skin.Apply(skin.rootObject);
            parts += skin.rootObject.GetComponentsInChildren<DynamicBone>(true).Length;
        }
        Assert.Equal(37, parts);
    }

    [Fact]
    public void Loading_a_languages_strings_sets_the_eight_skin_names_over_its_own()
    {
        Language language = new Language(new Dictionary<string, string> { ["TALMERO_SKIN_GROVEACRID_NAME"] = "Acrid's own", ["OTHER_TOKEN"] = "kept" });
        // Reading StartLog runs Game's static start first, so the plug-in has started before this
        // language loads its strings.
        _ = Game.StartLog;
        // After loading, the plug-in's name for the Acrid token replaces the language's own value,
        // while tokens the plug-in does not set stay as they were.
        language.LoadStrings();

        string[] tokens = { "GROVEHUNTRESSDYNAMIC", "GROVEACRID", "GROVELOADER", "GROVECAPTAIN", "GROVEREX", "GROVEMERC", "GROVEMULT", "GROVEENGINEER" };
        Assert.Equal(new[] { "GroveChildD", "Grove", "Grove", "Grove", "Caretaker", "Grove", "grove", "Grove" }, tokens.Select(t => language.GetLocalizedStringByToken($"TALMERO_SKIN_{t}_NAME")));
        Assert.Equal("kept", language.GetLocalizedStringByToken("OTHER_TOKEN"));
    }

    [Fact]
    public void The_ten_skins_are_appended_to_their_bodies_with_Awake_held_off_while_they_are_made()
    {
        foreach (GameObject body in Game.Bodies)
        {
            SkinDef[] skins = Game.Skins(body.name);
            Assert.Equal(2, skins.Length);
            // The catalog's skin array must be the same instance as the model controller's skins,
            // not a copy.
            Assert.Same(skins, Host.Model(body).GetComponent<ModelSkinController>().skins);
        }

        GameObject huntress = Game.Model("HuntressBody");
        Renderer[] renderers = huntress.GetComponentsInChildren<Renderer>(true);
        SkinDef grove = Game.Skins("HuntressBody")[1];
        Assert.Equal(("GroveHuntressDynamic", "TALMERO_SKIN_GROVEHUNTRESSDYNAMIC_NAME", "GroveHuntressDynamicIcon"), (grove.name, grove.nameToken, grove.icon.name));
        Assert.Same(huntress, grove.rootObject);
        Assert.Equal(new[] { Game.Skins("HuntressBody")[0] }, grove.baseSkins);
        // Renderer infos cover only renderers 10 and 1, while the mesh replacements also list
        // renderer 11, with a null mesh.
        Assert.Equal(new[] { renderers[10], renderers[1] }, grove.rendererInfos.Select(r => r.renderer));
        Assert.Equal(new[] { (renderers[10], "GroveHuntress"), (renderers[1], "GroveBow"), (renderers[11], null) }, grove.meshReplacements.Select(m => (m.renderer, m.mesh?.name)));
        // The Merc skin is made without a base skin, unlike the Huntress skin, which builds on the
        // body's first skin.
        Assert.Empty(Game.Skins("MercBody")[1].baseSkins);

        SkinDef.MinionSkinReplacement[] minions = Game.Skins("EngiBody")[1].minionSkinReplacements;
        Assert.Equal(new[] { ("EngiTurretBody", "GoveTurret"), ("EngiWalkerTurretBody", "Wisp") }, minions.Select(m => (m.minionBodyPrefab.name, m.minionSkin.name)));

        // Awake never baked the added skins, so Apply bakes them with all their fields. Once the
        // skins are made Awake runs again: a skin made now is baked before its fields are set.
        grove.Apply(huntress);
        Assert.Equal("GroveHuntress", ((SkinnedMeshRenderer)renderers[10]).sharedMesh.name);
        SkinDef later = ScriptableObject.CreateInstance<SkinDef>();
        later.rootObject = huntress;
        later.meshReplacements = new[] { new SkinDef.MeshReplacement { renderer = renderers[10] } };
        later.Apply(huntress);
        // The name is unchanged because the late skin was baked before its mesh replacement was
        // set, so its Apply does not change renderer 10's mesh.
        Assert.Equal("GroveHuntress", ((SkinnedMeshRenderer)renderers[10]).sharedMesh.name);
    }

    [Fact]
    public void A_body_without_a_prefab_model_locator_or_skin_controller_gets_no_skin_and_a_warning()
    {
        // Huntress is dropped altogether, Loader returns with only a ModelLocator, and Captain
        // returns as a bare GameObject.
        GameObject[] bodies = Host.BuildBodies().Where(b => b.name != "HuntressBody" && b.name != "LoaderBody" && b.name != "CaptainBody").ToArray();
        GameObject loader = new GameObject("LoaderBody");
        loader.AddComponent<ModelLocator>().modelTransform = new GameObject("mdlLoaderBody").transform;
        GameObject captain = new GameObject("CaptainBody");

        string log = Game.BodyCatalogInit(bodies.Append(loader).Append(captain).ToArray());

        Assert.Contains("[Warning:GroveChildren] Failed to add \"GroveHuntressDynamic\" skin because \"HuntressBody\" doesn't exist", log);
        Assert.Contains("[Warning:GroveChildren] Failed to add \"GroveLoader\" skin to \"LoaderBody\" because it doesn't have \"ModelSkinController\" component", log);
        Assert.Contains("[Warning:GroveChildren] Failed to add \"GroveCaptain\" skin to \"CaptainBody\" because it doesn't have \"ModelLocator\" component", log);
        // Missing bodies and components only warn; none of them produces an error line.
        Assert.DoesNotContain("Error", log);
        // The bodies that are still whole each get their appended skin, giving two skins apiece.
        Assert.All(bodies, b => Assert.Equal(2, Host.Model(b).GetComponent<ModelSkinController>().skins.Length));
    }

    [Fact]
    public void A_throwing_field_leaves_its_skin_out_and_the_Engineer_then_misses_the_Wisp()
    {
        GameObject[] bodies = Host.BuildBodies();
        GameObject walker = bodies.First(b => b.name == "EngiWalkerTurretBody");
        // With the walker's skins emptied, building the Wisp skin's base skins throws
        // IndexOutOfRangeException, which is logged under "Base Skins".
        Host.Model(walker).GetComponent<ModelSkinController>().skins = new SkinDef[0];

        string log = Game.BodyCatalogInit(bodies);

        // Removing carriage returns makes the expected multi-line sequence match on either line
        // ending.
        Assert.Contains("[Warning:GroveChildren] Failed to add \"Wisp\" skin to \"EngiWalkerTurretBody\"\n[Warning:GroveChildren] Field causing issue: Base Skins\n[Error:GroveChildren] System.IndexOutOfRangeException", log.Replace("\r", ""));
        // Because the Wisp skin was left out, the Engineer skin's minion skin replacements fail
        // next, and that skin is skipped as well.
        Assert.Contains("[Warning:GroveChildren] Failed to add \"GroveEngineer\" skin to \"EngiBody\"\n[Warning:GroveChildren] Field causing issue: Minion Skin Replacements\n[Error:GroveChildren] System.InvalidOperationException", log.Replace("\r", ""));
        Assert.Empty(Host.Model(walker).GetComponent<ModelSkinController>().skins);
        // EngiBody keeps only its existing skin.
        Assert.Single(Host.Model(bodies.First(b => b.name == "EngiBody")).GetComponent<ModelSkinController>().skins);
    }
}
