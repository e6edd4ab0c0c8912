/*
 * Checks what applying the Grove Huntress skin from the started plug-in does to a Huntress model.
 * It should attach DynamicBone parts under named bones and deactivate some renderers. Applying it
 * twice must not stack the parts, and applying another skin must remove them and reactivate the
 * renderers. A SkinDef that only shares the token gets nothing, and when a bone or renderer is
 * missing that part is skipped with a warning.
 */
using RoR2;
using System.Linq;
using UnityEngine;
using Xunit;

public class DynamicSkinsTests
{
    /// <summary>
    /// Returns the positions, in GetComponentsInChildren order, of renderers whose own GameObject
    /// is inactive; including inactive children keeps those positions fixed as renderers are
    /// switched off.
    /// </summary>
    private static int[] InactiveRenderers(GameObject model)
    {
        Renderer[] renderers = model.GetComponentsInChildren<Renderer>(true);
        return Enumerable.Range(0, renderers.Length).Where(i => !renderers[i].gameObject.activeSelf).ToArray();
    }

    [Fact]
    public void Applying_the_Grove_Huntress_skin_attaches_her_parts_under_their_bones()
    {
        GameObject huntress = Game.Model("HuntressBody");

        Game.Skins("HuntressBody")[1].Apply(huntress);

        DynamicBone[] parts = huntress.GetComponentsInChildren<DynamicBone>(true);
        // Each pair is the name of the part object's parent and the name of the part's root, in
        // hierarchy order; the Tail part goes under "base" and both Dangle parts under "head".
        Assert.Equal(new[] { ("base", "Tail"), ("head", "DangleR"), ("head", "DangleL") }, parts.Select(p => (p.gameObject.transform.parent.name, p.m_Root.name)));
        // Each part's root transform must be a direct child of the part's own object.
        Assert.All(parts, p => Assert.Same(p.gameObject.transform, p.m_Root.parent));
        // Index 1 is DangleR, going by the order asserted above.
        DynamicBone dangleR = parts[1];
        Assert.Equal((0.027f, 0.01f, 0f, 0f, 0.03f, DynamicBone.FreezeAxis.None), (dangleR.m_Elasticity, dangleR.m_Damping, dangleR.m_Stiffness, dangleR.m_Inertia, dangleR.m_Radius, dangleR.m_FreezeAxis));
        Assert.Empty(dangleR.m_Exclusions);
        Assert.Equal(new[] { 39, 44, 71 }, InactiveRenderers(huntress));
    }

    [Fact]
    public void Applying_another_skin_takes_the_parts_off_and_makes_the_renderers_active_again()
    {
        GameObject huntress = Game.Model("HuntressBody");
        SkinDef[] skins = Game.Skins("HuntressBody");

        skins[1].Apply(huntress);
        // The second Apply still leaves three parts, so re-applying the same skin does not add
        // duplicates.
        skins[1].Apply(huntress);
        Assert.Equal(3, huntress.GetComponentsInChildren<DynamicBone>(true).Length);

        // Index 0 is the body's existing skin.
        skins[0].Apply(huntress);
        Assert.Empty(huntress.GetComponentsInChildren<DynamicBone>(true));
        Assert.Empty(InactiveRenderers(huntress));
    }

    [Fact]
    public void A_skin_not_handed_to_the_manager_gets_no_parts_even_with_a_token_that_has_some()
    {
        GameObject huntress = Game.Model("HuntressBody");
        // This new instance carries the same token as the registered skin, so parts must be keyed
        // to the registered SkinDef instances, not to the token.
        SkinDef stranger = ScriptableObject.CreateInstance<SkinDef>();
        stranger.nameToken = "TALMERO_SKIN_GROVEHUNTRESSDYNAMIC_NAME";

        stranger.Apply(huntress);

        Assert.Empty(huntress.GetComponentsInChildren<DynamicBone>(true));
        Assert.Empty(InactiveRenderers(huntress));
    }

    [Fact]
    public void A_modification_whose_bone_or_renderer_is_missing_is_skipped_with_a_warning_while_the_others_attach()
    {
        // The model is built by Host here, separate from the shared started bodies.
        GameObject model = Host.Model(Host.BuildBody("HuntressBody", 44, new[] { "head" }));

        string log = Game.Log(() => Game.Skins("HuntressBody")[1].Apply(model));

        Assert.Contains("[Warning:GroveChildren] Skipped \"Tail.prefab\" of TALMERO_SKIN_GROVEHUNTRESSDYNAMIC_NAME on \"mdlHuntressBody\": no bone \"base\"", log);
        Assert.Contains("[Warning:GroveChildren] Skipped \"DangleR.prefab\" of TALMERO_SKIN_GROVEHUNTRESSDYNAMIC_NAME on \"mdlHuntressBody\": no renderer 44", log);
        // Tail and DangleR are skipped, so only DangleL's part attaches.
        Assert.Equal(new[] { "DangleL" }, model.GetComponentsInChildren<DynamicBone>(true).Select(p => p.m_Root.name));
        // Of 39, 44 and 71, only 39 ends up inactive after the partial apply.
        Assert.Equal(new[] { 39 }, InactiveRenderers(model));
    }
}
