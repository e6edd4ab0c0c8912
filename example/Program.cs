/*
 * Builds the host's bodies, starts the plug-in and fills the body catalog, then prints each body's
 * catalog skins with their localized name and first material. It then applies every skin after
 * each body's first to that body's model, printing the renderers whose material or mesh changed,
 * plus the DynamicBone parts and inactive renderers. Last, it reapplies Huntress's default skin
 * and prints her parts again.
 */
using RoR2;
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

GameObject[] bodies = Host.BuildBodies();
Host.Start(bodies);

Language language = new Language(new Dictionary<string, string>());
// The language has no strings of its own, so any token that nothing else sets prints as itself.
language.LoadStrings();

Console.WriteLine("Skins in the body catalog: name, name token = its string, first material (shader)");
foreach (GameObject body in bodies)
{
    Console.WriteLine(body.name);
    foreach (SkinDef skin in BodyCatalog.GetBodySkins(BodyCatalog.FindBodyIndex(body)))
    {
        Material material = skin.rendererInfos.Select(r => r.defaultMaterial).FirstOrDefault();
        Console.WriteLine($"  {skin.name}, {skin.nameToken} = {language.GetLocalizedStringByToken(skin.nameToken)}, {Describe(material)}");
    }
}

Console.WriteLine();
Console.WriteLine("Each added skin applied to its body's model:");
foreach (GameObject body in bodies)
{
    GameObject model = Host.Model(body);
    // Skip(1) leaves out the first skin in the body's catalog array, where BuildBody put the
    // default skin.
    foreach (SkinDef skin in BodyCatalog.GetBodySkins(BodyCatalog.FindBodyIndex(body)).Skip(1))
    {
        // The host's renderers are all skinned, so these indices are the plug-in's.
        SkinnedMeshRenderer[] renderers = model.GetComponentsInChildren<SkinnedMeshRenderer>(true);
        (Material, Mesh)[] before = renderers.Select(r => (r.sharedMaterial, r.sharedMesh)).ToArray();
        skin.Apply(model);
        Console.WriteLine($"{skin.name} on {model.name}");
        for (int i = 0; i < renderers.Length; i++)
        {
            // The tuples compare the material and the mesh, so only renderers that the skin
            // changed are printed.
            if (before[i] != (renderers[i].sharedMaterial, renderers[i].sharedMesh))
            {
                Console.WriteLine($"  renderer {i}: mesh {renderers[i].sharedMesh?.name ?? "none"}, material {Describe(renderers[i].sharedMaterial)}");
            }
        }
        PrintParts(model);
    }
}

Console.WriteLine();
GameObject huntressModel = Host.Model(bodies[0]);
SkinDef huntressDefault = BodyCatalog.GetBodySkins(BodyCatalog.FindBodyIndex(bodies[0]))[0];
// Reapplying the default after the added Huntress skins shows whether their parts and hidden
// renderers are undone.
huntressDefault.Apply(huntressModel);
Console.WriteLine($"{huntressDefault.name} on {huntressModel.name}");
PrintParts(huntressModel);

static string Describe(Material material) => material ? $"{material.name} ({material.shader?.name ?? "bundle shader"})" : "none";

static void PrintParts(GameObject model)
{
    DynamicBone[] parts = model.GetComponentsInChildren<DynamicBone>(true);
    Renderer[] renderers = model.GetComponentsInChildren<Renderer>(true);
    // Indices are positions among all the model's renderers, inactive ones included.
    int[] inactive = Enumerable.Range(0, renderers.Length).Where(i => !renderers[i].gameObject.activeSelf).ToArray();
    Console.WriteLine($"  {parts.Length} parts; renderers inactive: {(inactive.Length == 0 ? "none" : string.Join(", ", inactive))}");
    foreach (DynamicBone part in parts)
    {
        // The parent is the bone the part was instantiated under.
        Console.WriteLine($"  part {part.gameObject.name} on bone {part.gameObject.transform.parent.name}: DynamicBone root {part.m_Root.name}, elasticity {part.m_Elasticity}");
    }
}
