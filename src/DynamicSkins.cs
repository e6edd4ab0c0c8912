using RoR2;
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace RuneFoxMods.DynamicSkins
{
    /// <summary>
    /// Attaches the swaying parts of a skin when SkinDef.Apply puts it on a model. Each part is a
    /// bundle prefab instantiated under a bone of the model, with a DynamicBone on it, and it may
    /// hide the renderer it replaces. Applying any skin to a model first takes off what was attached
    /// to that model before.
    /// </summary>
    public class DynamicSkinManager
    {
        /// <summary>Where skipped modifications are reported.</summary>
        public BepInEx.Logging.ManualLogSource InstanceLogger;

        /// <summary>By skin name token, then by renderer index.</summary>
        private readonly Dictionary<string, Dictionary<int, Modification>> modifications = new Dictionary<string, Dictionary<int, Modification>>();

        private readonly HashSet<SkinDef> skinDefs = new HashSet<SkinDef>();

        /// <summary>By model: the parts attached to it and the renderer objects made inactive on it.</summary>
        private readonly Dictionary<GameObject, (List<GameObject> parts, List<GameObject> renderers)> applied = new Dictionary<GameObject, (List<GameObject>, List<GameObject>)>();

        public void AddModification(string skinNameToken, int rendererIndex, Modification modification)
        {
            if (!modifications.TryGetValue(skinNameToken, out Dictionary<int, Modification> byIndex))
            {
                modifications[skinNameToken] = byIndex = new Dictionary<int, Modification>();
            }
            byIndex[rendererIndex] = modification;
        }

        /// <summary>Only skins handed in here get their modifications when applied.</summary>
        public void AddSkinDef(SkinDef skinDef)
        {
            skinDefs.Add(skinDef);
        }

        /// <summary>Hook body for SkinDef.Apply.</summary>
        public void SkinDefApply(Action<SkinDef, GameObject> orig, SkinDef self, GameObject modelObject)
        {
            // Taken off first, so that the renderers made active again get what the new skin does to them.
            RemoveModifications(modelObject);
            orig(self, modelObject);
            if (!skinDefs.Contains(self) || !modifications.TryGetValue(self.nameToken, out Dictionary<int, Modification> byIndex))
            {
                return;
            }

            // Read before any part is attached, so that the indices are those of the model alone.
            Renderer[] renderers = modelObject.GetComponentsInChildren<Renderer>(true);
            Transform[] bones = modelObject.GetComponentsInChildren<Transform>(true);
            (List<GameObject> parts, List<GameObject> renderers) state = (new List<GameObject>(), new List<GameObject>());
            applied[modelObject] = state;
            foreach (KeyValuePair<int, Modification> entry in byIndex)
            {
                ApplyModification(entry.Value, entry.Key, modelObject, renderers, bones, state);
            }
        }

        private void ApplyModification(Modification modification, int rendererIndex, GameObject modelObject, Renderer[] renderers, Transform[] bones, (List<GameObject> parts, List<GameObject> renderers) state)
        {
            string skipped = $"Skipped \"{modification.objectToAdd}\" of {modification.skinName} on \"{modelObject.name}\": ";
            Transform bone = bones.FirstOrDefault(b => b.name == modification.parentName);
            GameObject prefab = modification.assetBundle.LoadAsset<GameObject>(modification.objectToAdd);
            string missing = !bone ? $"no bone \"{modification.parentName}\""
                : !prefab ? "no such prefab in the bundle"
                : modification.makeRendererInactive && rendererIndex >= renderers.Length ? $"no renderer {rendererIndex}"
                : null;
            if (missing != null)
            {
                InstanceLogger?.LogWarning(skipped + missing);
                return;
            }

            DynamicBoneData data = modification.dynamicBoneData;
            GameObject part = UnityEngine.Object.Instantiate(prefab, bone);
            Transform[] partTransforms = part.GetComponentsInChildren<Transform>(true).Skip(1).ToArray();
            Transform root = partTransforms.FirstOrDefault(t => t.name == data.dynamicBoneName);
            if (!root)
            {
                UnityEngine.Object.Destroy(part);
                InstanceLogger?.LogWarning(skipped + $"no dynamic bone \"{data.dynamicBoneName}\" in the prefab");
                return;
            }

            DynamicBone dynamicBone = part.AddComponent<DynamicBone>();
            dynamicBone.m_Root = root;
            dynamicBone.m_Elasticity = data.elasticity;
            dynamicBone.m_ElasticityDistrib = data.elasticityDistribution;
            dynamicBone.m_Damping = data.damping;
            dynamicBone.m_DampingDistrib = data.dampingDistribution;
            dynamicBone.m_Stiffness = data.stiffness;
            dynamicBone.m_StiffnessDistrib = data.stiffnessDistribution;
            dynamicBone.m_Inertia = data.inertia;
            dynamicBone.m_InertiaDistrib = data.inertiaDistribution;
            dynamicBone.m_Radius = data.radius;
            dynamicBone.m_RadiusDistrib = data.radiusDistribution;
            // A positive gravity pulls down.
            dynamicBone.m_Gravity = new Vector3(0f, -data.gravity, 0f);
            dynamicBone.m_FreezeAxis = data.freezeAxis;
            dynamicBone.m_Exclusions = partTransforms.Where(t => data.exclusionList.Contains(t.name)).ToList();
            state.parts.Add(part);

            if (modification.makeRendererInactive)
            {
                GameObject rendererObject = renderers[rendererIndex].gameObject;
                rendererObject.SetActive(false);
                state.renderers.Add(rendererObject);
            }
        }

        private void RemoveModifications(GameObject modelObject)
        {
            if (!applied.TryGetValue(modelObject, out (List<GameObject> parts, List<GameObject> renderers) state))
            {
                return;
            }
            foreach (GameObject part in state.parts)
            {
                // Destroy waits for the end of the frame; detached, the part is no longer among the model's renderers and bones.
                part.transform.parent = null;
                UnityEngine.Object.Destroy(part);
            }
            foreach (GameObject rendererObject in state.renderers)
            {
                rendererObject.SetActive(true);
            }
            applied.Remove(modelObject);
        }
    }

    /// <summary>One swaying part: the bundle prefab, the bone it hangs on, the skin it belongs to and the renderer it replaces.</summary>
    public class Modification
    {
        public string objectToAdd;
        public string parentName;
        public string bodyName;
        public string skinName;
        public int rendererIndex;
        public bool makeRendererInactive;
        public AssetBundle assetBundle;
        public DynamicBoneData dynamicBoneData;

        public Modification(string objectToAdd, string parentName, string bodyName, string skinName, int rendererIndex, bool makeRendererInactive, AssetBundle assetBundle)
        {
            this.objectToAdd = objectToAdd;
            this.parentName = parentName;
            this.bodyName = bodyName;
            this.skinName = skinName;
            this.rendererIndex = rendererIndex;
            this.makeRendererInactive = makeRendererInactive;
            this.assetBundle = assetBundle;
        }
    }

    /// <summary>The DynamicBone settings of a part. The debug vectors and colliders are kept as given.</summary>
    public class DynamicBoneData
    {
        public string dynamicBoneName;
        public float elasticity;
        public AnimationCurve elasticityDistribution;
        public float damping;
        public AnimationCurve dampingDistribution;
        public float stiffness;
        public AnimationCurve stiffnessDistribution;
        public float inertia;
        public AnimationCurve inertiaDistribution;
        public float radius;
        public AnimationCurve radiusDistribution;
        public float gravity;
        public Vector3 initialAttractionDebug;
        public Vector3 initialRotationDebug;
        public Vector3 initialRotationOffsetDebug;
        public List<DynamicBoneColliderData> dynamicBoneColliderDataList;
        public List<string> exclusionList;
        public DynamicBone.FreezeAxis freezeAxis;

        public DynamicBoneData(string dynamicBoneName, float elasticity, AnimationCurve elasticityDistribution, float damping, AnimationCurve dampingDistribution, float stiffness, AnimationCurve stiffnessDistribution, float inertia, AnimationCurve inertiaDistribution, float radius, AnimationCurve radiusDistribution, float gravity, Vector3 initialAttractionDebug, Vector3 initialRotationDebug, Vector3 initialRotationOffsetDebug, List<DynamicBoneColliderData> dynamicBoneColliderDataList, List<string> exclusionList, DynamicBone.FreezeAxis freezeAxis)
        {
            this.dynamicBoneName = dynamicBoneName;
            this.elasticity = elasticity;
            this.elasticityDistribution = elasticityDistribution;
            this.damping = damping;
            this.dampingDistribution = dampingDistribution;
            this.stiffness = stiffness;
            this.stiffnessDistribution = stiffnessDistribution;
            this.inertia = inertia;
            this.inertiaDistribution = inertiaDistribution;
            this.radius = radius;
            this.radiusDistribution = radiusDistribution;
            this.gravity = gravity;
            this.initialAttractionDebug = initialAttractionDebug;
            this.initialRotationDebug = initialRotationDebug;
            this.initialRotationOffsetDebug = initialRotationOffsetDebug;
            this.dynamicBoneColliderDataList = dynamicBoneColliderDataList;
            this.exclusionList = exclusionList;
            this.freezeAxis = freezeAxis;
        }
    }

    /// <summary>A collider for a part's DynamicBone. No caller sets any.</summary>
    public class DynamicBoneColliderData
    {
    }
}
