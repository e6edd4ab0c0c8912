// Stand-in for the game, which no registry serves: its skin definitions, body catalog and language
// strings, with only the members that the plug-in, its dynamic-skin library and the example's host
// part use. The host builds the bodies and fills the catalog, as the game does from its content.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityEngine.Rendering;

namespace RoR2
{
    public class SkinDef : ScriptableObject
    {
        public struct GameObjectActivation
        {
        }

        public struct MeshReplacement
        {
            public Renderer renderer;
            public Mesh mesh;
        }

        public struct MinionSkinReplacement
        {
            public GameObject minionBodyPrefab;
            public SkinDef minionSkin;
        }

        public struct ProjectileGhostReplacement
        {
        }

        public SkinDef[] baseSkins = new SkinDef[0];
        public Sprite icon;
        public string nameToken;
        public UnlockableDef unlockableDef;
        public GameObject rootObject;
        public CharacterModel.RendererInfo[] rendererInfos = new CharacterModel.RendererInfo[0];
        public GameObjectActivation[] gameObjectActivations = new GameObjectActivation[0];
        public MeshReplacement[] meshReplacements = new MeshReplacement[0];
        public MinionSkinReplacement[] minionSkinReplacements = new MinionSkinReplacement[0];
        public ProjectileGhostReplacement[] projectileGhostReplacements = new ProjectileGhostReplacement[0];

        /// <summary>
        /// The baked skin: what Apply does to the renderers of a model, each found by its index among
        /// rootObject's renderers, the base skins' steps first.
        /// </summary>
        private List<Action<Renderer[]>> runtimeSkin;

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void Awake()
        {
            Bake();
        }

        private void Bake()
        {
            runtimeSkin = new List<Action<Renderer[]>>();
            foreach (SkinDef baseSkin in baseSkins)
            {
                baseSkin.Bake();
                runtimeSkin.AddRange(baseSkin.runtimeSkin);
            }
            List<Renderer> renderers = rootObject ? rootObject.GetComponentsInChildren<Renderer>(true).ToList() : new List<Renderer>();
            foreach (CharacterModel.RendererInfo rendererInfo in rendererInfos)
            {
                int index = renderers.IndexOf(rendererInfo.renderer);
                runtimeSkin.Add(r =>
                {
                    r[index].sharedMaterial = rendererInfo.defaultMaterial;
                    r[index].shadowCastingMode = rendererInfo.defaultShadowCastingMode;
                });
            }
            foreach (MeshReplacement meshReplacement in meshReplacements)
            {
                int index = renderers.IndexOf(meshReplacement.renderer);
                runtimeSkin.Add(r => ((SkinnedMeshRenderer)r[index]).sharedMesh = meshReplacement.mesh);
            }
        }

        /// <summary>Bakes first where Awake never ran.</summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Apply(GameObject modelObject)
        {
            if (runtimeSkin == null)
            {
                Bake();
            }
            Renderer[] renderers = modelObject.GetComponentsInChildren<Renderer>(true);
            foreach (Action<Renderer[]> step in runtimeSkin)
            {
                step(renderers);
            }
        }
    }

    public class CharacterModel : MonoBehaviour
    {
        public struct RendererInfo
        {
            public Renderer renderer;
            public Material defaultMaterial;
            public ShadowCastingMode defaultShadowCastingMode;
            public bool ignoreOverlays;
        }
    }

    public class UnlockableDef : ScriptableObject
    {
    }

    public class ModelLocator : MonoBehaviour
    {
        public Transform modelTransform;
    }

    public class ModelSkinController : MonoBehaviour
    {
        public SkinDef[] skins = new SkinDef[0];
    }

    public enum BodyIndex
    {
        None = -1
    }

    /// <summary>Runs each callback once the resource is available, at once when it already is.</summary>
    public class ResourceAvailability
    {
        private bool available;
        private Action onAvailable;

        public void CallWhenAvailable(Action callback)
        {
            if (available)
            {
                callback();
                return;
            }
            onAvailable += callback;
        }

        public void MakeAvailable()
        {
            available = true;
            Action callbacks = onAvailable;
            onAvailable = null;
            callbacks?.Invoke();
        }
    }

    public static class BodyCatalog
    {
        public static readonly ResourceAvailability availability = new ResourceAvailability();
        public static SkinDef[][] skins = new SkinDef[0][];
        private static GameObject[] bodyPrefabs = new GameObject[0];

        /// <summary>The game's way to fill the catalog: each body's skins come from its model's ModelSkinController.</summary>
        public static void SetBodyPrefabs(GameObject[] newBodyPrefabs)
        {
            bodyPrefabs = newBodyPrefabs;
            skins = bodyPrefabs.Select(body => body.GetComponent<ModelLocator>()?.modelTransform.gameObject.GetComponent<ModelSkinController>()?.skins ?? new SkinDef[0]).ToArray();
            availability.MakeAvailable();
        }

        public static BodyIndex FindBodyIndex(string bodyName) => (BodyIndex)Array.FindIndex(bodyPrefabs, body => body.name == bodyName);

        public static BodyIndex FindBodyIndex(GameObject bodyObject) => (BodyIndex)Array.IndexOf(bodyPrefabs, bodyObject);

        public static GameObject FindBodyPrefab(string bodyName)
        {
            BodyIndex bodyIndex = FindBodyIndex(bodyName);
            return bodyIndex == BodyIndex.None ? null : bodyPrefabs[(int)bodyIndex];
        }

        public static SkinDef[] GetBodySkins(BodyIndex bodyIndex) => bodyIndex == BodyIndex.None ? new SkinDef[0] : skins[(int)bodyIndex];
    }

    /// <summary>A language's strings by token. LoadStrings loads the language's own strings.</summary>
    public class Language
    {
        private readonly Dictionary<string, string> ownStrings;
        private readonly Dictionary<string, string> stringsByToken = new Dictionary<string, string>();

        public Language(Dictionary<string, string> ownStrings)
        {
            this.ownStrings = ownStrings;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void LoadStrings()
        {
            foreach (KeyValuePair<string, string> entry in ownStrings)
            {
                SetStringByToken(entry.Key, entry.Value);
            }
        }

        public void SetStringByToken(string token, string localizedString) => stringsByToken[token] = localizedString;

        /// <summary>The token itself where the language has no string for it.</summary>
        public string GetLocalizedStringByToken(string token) => stringsByToken.TryGetValue(token, out string localizedString) ? localizedString : token;
    }
}

namespace RoR2.Orbs
{
    /// <summary>Only here so that the plug-in's using directive for this namespace resolves.</summary>
    public class Orb
    {
    }
}

/// <summary>The game's bone physics component; the dynamic-skin library sets these members. It does not simulate.</summary>
public class DynamicBone : MonoBehaviour
{
    public enum FreezeAxis
    {
        None,
        X,
        Y,
        Z
    }

    public Transform m_Root;
    public float m_Elasticity;
    public AnimationCurve m_ElasticityDistrib;
    public float m_Damping;
    public AnimationCurve m_DampingDistrib;
    public float m_Stiffness;
    public AnimationCurve m_StiffnessDistrib;
    public float m_Inertia;
    public AnimationCurve m_InertiaDistrib;
    public float m_Radius;
    public AnimationCurve m_RadiusDistrib;
    public Vector3 m_Gravity;
    public FreezeAxis m_FreezeAxis;
    public List<Transform> m_Exclusions;
}
