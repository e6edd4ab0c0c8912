/*
 * Adds Grove-themed skins to several playable bodies and to the two Engineer turret bodies. Each
 * skin is a SkinDef built from renderers, materials and meshes stored in an asset bundle embedded
 * in the assembly. The plugin's Start loads that bundle, switches chosen bundle materials to a
 * shader from the game, hooks language loading to register display names, and defers skin creation
 * until the body catalog is available. Each skin builder appends its SkinDef to the body's
 * ModelSkinController and to BodyCatalog.skins, then raises a per-skin event. A nested
 * DynamicSkinExtension listens to those events and passes each new SkinDef to a
 * DynamicSkinManager, which has a hook on SkinDef.Apply and a list of modifications keyed by the
 * skin's name token. Those modifications attach extra prefabs with DynamicBone settings.
 */
using BepInEx;
using MonoMod;
using MonoMod.RuntimeDetour;
using RoR2;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityEngine.AddressableAssets;
using UnityEngine.Rendering;
using UnityEngine.Networking;
using static UnityEngine.SkinnedMeshRenderer;
using RoR2.Orbs;

namespace GroveChildren
{
    /// <summary>
    /// BepInEx entry point, marked with BepInPlugin so the chainloader creates it as a
    /// MonoBehaviour. Almost all of its state is static, so the static skin builders and the
    /// BodyCatalog callback can run without an instance. Only Start and the two instance lifecycle
    /// helpers use `this`.
    /// </summary>
    [BepInPlugin("com.TalmeRo.GroveChildren", "GroveChildren", "1.0.0")]
    public class GroveChildrenPlugin : BaseUnityPlugin
    {
        /// <summary>
        /// Exception used only by TryCatchThrow. Its Message holds the label of the SkinDef field
        /// being filled, such as "Renderer Infos", and its InnerException holds the real failure.
        /// Every skin builder catches it before the general Exception handler. This lets the log
        /// name the field that failed, not just the skin. Because FieldException derives from
        /// Exception, the catch order matters: placing the general handler first would not compile.
        /// </summary>
        private class FieldException : Exception
        {
            public FieldException(string message, Exception innerException) : base(message, innerException) { }
        }
        
        /// <summary>
        /// Assigned once, on the first line of Start. It serves as the sender for every SkinAdded
        /// event and as the source of InstanceLogger. Static code that runs before Start sees null
        /// here.
        /// </summary>
        internal static GroveChildrenPlugin Instance { get; private set; }
        /// <summary>
        /// Gives static code the BepInEx logger. The null-conditional operator makes it null until
        /// Start assigns Instance. Any call such as InstanceLogger.LogWarning would then fail with
        /// a NullReferenceException. All callers shown run from Start or from callbacks registered
        /// after the assignment, so they see a logger.
        /// </summary>
        internal static BepInEx.Logging.ManualLogSource InstanceLogger => Instance?.Logger;
        
        /// <summary>
        /// Holds the embedded bundle loaded in Start. It is read by
        /// LoadMaterialsWithReplacedShader, by every skin builder for icons, materials and meshes,
        /// and by each Modification created in AfterStart. All of those run after the load, and
        /// that ordering is what keeps the field from being null when they read it.
        /// </summary>
        private static AssetBundle assetBundle;

        /// <summary>
        /// Keeps a reference to each bundle material whose shader LoadMaterialsWithReplacedShader
        /// replaced, in the order the paths were given. In the shown code it is only appended to.
        /// </summary>
        private static readonly List<Material> materialsWithRoRShader = new List<Material>();

        /// <summary>
        /// The single listener that ties the plugin's lifecycle points to the dynamic-skin
        /// machinery. Its instance methods are attached to the four VoidDelegate fields, and its
        /// static onSkinAdded is attached to the skin events. It is created in the static field
        /// initializer, so it exists before Start runs.
        /// </summary>
        private static DynamicSkinExtension _DynamicSkinExtension = new DynamicSkinExtension();
        /// <summary>
        /// Shared manager that receives the modifications list in AfterStart, the new SkinDefs
        /// through onSkinAdded, and the SkinDef.Apply hook set up in BeforeStart. It is static and
        /// shared with the nested DynamicSkinExtension, which reaches it directly as a field of the
        /// enclosing class.
        /// </summary>
        private static RuneFoxMods.DynamicSkins.DynamicSkinManager _DynamicSkinManager = new RuneFoxMods.DynamicSkins.DynamicSkinManager();

        /// <summary>
        /// Parameterless callback type used for the four lifecycle hook points below.
        /// </summary>
        public delegate void VoidDelegate();
        /// <summary>
        /// Multicast delegate fired by BeforeStart. Handlers run in the order they were attached,
        /// and the extension's handler is attached immediately before the invoke. Since these
        /// fields are private, only this class can add to them.
        /// </summary>
        private static VoidDelegate BeforeStartDelegate;
        /// <summary>
        /// Fired by AfterStart once the asset bundle is loaded, the hooks are registered and the
        /// shaders are replaced. This is the point at which the extension can safely build
        /// Modifications that reference assetBundle.
        /// </summary>
        private static VoidDelegate AfterStartDelegate;
        /// <summary>
        /// Fired at the start of BodyCatalogInit, before any skin is built. The extension uses it
        /// to subscribe to the skin-added events, so the subscriptions exist before the first
        /// builder raises its event.
        /// </summary>
        private static VoidDelegate BeforeBodyCatalogDelegate;
        /// <summary>
        /// Fired at the end of BodyCatalogInit, after every builder has run and the SkinDef.Awake
        /// hook has been removed.
        /// </summary>
        private static VoidDelegate AfterBodyCatalogDelegate;

        /// <summary>
        /// Unity calls Start once before the first frame update of this component. The order inside
        /// it is load-bearing. Instance is assigned first so the logger works. BeforeStart hooks
        /// SkinDef.Apply. The bundle is loaded before anything reads assetBundle. The body catalog
        /// callback and the Language hook are registered, shaders are swapped, and AfterStart
        /// builds the Modifications that take the loaded bundle.
        /// </summary>
        private void Start()
        {
            // Must come first: BeforeStart hands InstanceLogger to the DynamicSkinManager, and
            // InstanceLogger reads Instance.
            Instance = this;
            // Runs the extension's BeforeStart, which gives the manager a logger and installs the
            // SkinDef.Apply hook. This happens before any skin exists, so the hook is already in
            // place when a skin is applied later.
            BeforeStart();

            // The manifest resource name is "GroveChildren.talmerogrovechildren", built from the
            // namespace prefix plus the bundle file name. If the embedded resource under that name
            // is not present, GetManifestResourceStream returns null.
            using (Stream manifestResourceStream = Assembly.GetExecutingAssembly().GetManifestResourceStream("GroveChildren." + "talmerogrovechildren"))
            {
                // Loads the whole bundle from the embedded stream. The result is the only source
                // for the icons, materials, meshes and dynamic prefabs that later code loads by
                // path.
                assetBundle = AssetBundle.LoadFromStream(manifestResourceStream);
            }

            // Skins can only be added once BodyCatalog has its body prefabs and skin arrays. This
            // defers BodyCatalogInit until the catalog reports that it is available, and hands the
            // method group as the callback.
            BodyCatalog.availability.CallWhenAvailable(BodyCatalogInit);

            // Installs a MonoMod hook on Language.LoadStrings, so LanguageLoadStrings runs
            // whenever a language loads its strings. The cast picks the hook signature: the first
            // parameter is the original method, the second is the Language instance.
            MonoMod.RuntimeDetour.HookGen.HookEndpointManager.Add(typeof(Language).GetMethod("LoadStrings"), (Action<Action<Language>, Language>)LanguageLoadStrings);


            // Swaps shaders on the bundle materials that the skins reference by the same paths. It
            // runs after the bundle load, because it reads assetBundle.
            ReplaceShaders();

            // Runs last in Start, because the Modifications created there receive assetBundle as a
            // constructor argument and need it already loaded.
            AfterStart();
        }

        /// <summary>
        /// Attaches the extension's BeforeStart to BeforeStartDelegate, then invokes every handler
        /// on it. Each call appends another copy of the handler, so the method is meant to run once
        /// per Start. The null-conditional invoke is a guard for an empty delegate.
        /// </summary>
        private void BeforeStart()
        {
            BeforeStartDelegate += _DynamicSkinExtension.BeforeStart;
            BeforeStartDelegate?.Invoke();
        }
        
        /// <summary>
        /// Same pattern as BeforeStart, for the point after the bundle is loaded. Attaching and
        /// invoking together means the extension's AfterStart runs exactly when Start reaches its
        /// last step.
        /// </summary>
        private void AfterStart()
        {
            AfterStartDelegate += _DynamicSkinExtension.AfterStart;
            AfterStartDelegate?.Invoke();
        }

        /// <summary>
        /// Static because it is called from the static BodyCatalogInit callback. It attaches the
        /// extension handler and invokes the delegate. That handler subscribes to the skin events,
        /// which must happen before any builder raises one.
        /// </summary>
        private static void BeforeBodyCatalogInit()
        {
            BeforeBodyCatalogDelegate += _DynamicSkinExtension.BeforeBodyCatalogInit;
            BeforeBodyCatalogDelegate?.Invoke();
        }

        /// <summary>
        /// Called at the end of BodyCatalogInit. It attaches and invokes the extension's
        /// AfterBodyCatalogInit handler, whose body is empty in the shown code.
        /// </summary>
        private static void AfterBodyCatalogInit()
        {
            AfterBodyCatalogDelegate += _DynamicSkinExtension.AfterBodyCatalogInit;
            AfterBodyCatalogDelegate?.Invoke();
        }

        /// <summary>
        /// Replaces the shader on four bundle materials: the shared Grove material and the Loader,
        /// Captain and Merc variants. These are the same paths that the skin builders' RendererInfo
        /// entries load as defaultMaterial.
        /// </summary>
        private static void ReplaceShaders()
        {
            LoadMaterialsWithReplacedShader("RoR2/Base/Shaders/HGStandard.shader", "Assets/Resources/Grove.mat", "Assets/Resources/Loader/GroveLoader.mat", "Assets/Resources/Captain/Grove 1.mat", "Assets/Resources/Merc/GroveMerc.mat");
        }

        /// <summary>
        /// Loads the shader once from the game's Addressables and assigns it to each bundle
        /// material named in materialPaths, in the order given. If a path does not exist in the
        /// bundle, LoadAsset returns null and the next line throws a NullReferenceException. That
        /// exception leaves Start without reaching AfterStart and skips the remaining paths.
        /// </summary>
        private static void LoadMaterialsWithReplacedShader(string shaderPath, params string[] materialPaths)
        {
            // WaitForCompletion blocks the calling thread until the asynchronous Addressables load
            // finishes, so the shader is ready before the loop uses it. Start therefore pauses
            // until the shader is loaded.
            Shader shader = Addressables.LoadAssetAsync<Shader>(shaderPath).WaitForCompletion();
            foreach (string materialPath in materialPaths)
            {
                // Loads the material asset from the embedded bundle by its asset path, using
                // forward slashes as written.
                Material material = assetBundle.LoadAsset<Material>(materialPath);
                // Assigning material.shader changes the material asset itself. It does not change
                // a per-renderer copy.
                material.shader = shader;
                // Records the edited material in the static list.
                materialsWithRoRShader.Add(material);
            }
        }

        /// <summary>
        /// Hook body for Language.LoadStrings. It sets each display name after the original has
        /// finished loading the language's own strings. The token keys here match the nameToken
        /// values given to the SkinDefs, and for most skins also the skinName tokens the
        /// Modifications use.
        /// </summary>
        private static void LanguageLoadStrings(Action<Language> orig, Language self)
        {
            // The original must run first. Otherwise its load of the language's own strings could
            // run after these SetStringByToken calls and overwrite them.
            orig(self);
            // Registers the visible name for each skin token, for every language that loads.
            // Renaming a token here also requires renaming it in the matching builder's nameToken
            // and in the Modification and AddModification calls that use it as a key.
            self.SetStringByToken("TALMERO_SKIN_GROVEHUNTRESSDYNAMIC_NAME", "GroveChildD");
            self.SetStringByToken("TALMERO_SKIN_GROVEACRID_NAME", "Grove");
            self.SetStringByToken("TALMERO_SKIN_GROVELOADER_NAME", "Grove");
            self.SetStringByToken("TALMERO_SKIN_GROVECAPTAIN_NAME", "Grove");
            self.SetStringByToken("TALMERO_SKIN_GROVEREX_NAME", "Caretaker");
            self.SetStringByToken("TALMERO_SKIN_GROVEMERC_NAME", "Grove");
            self.SetStringByToken("TALMERO_SKIN_GROVEMULT_NAME", "grove");
            self.SetStringByToken("TALMERO_SKIN_GROVEENGINEER_NAME", "Grove");
        }

        /// <summary>
        /// Empty replacement for SkinDef.Awake. Because it never calls orig, the game's Awake logic
        /// does not run for any SkinDef while this hook is installed.
        /// </summary>
        private static void Nothing(Action<SkinDef> orig, SkinDef self)
        {
        }

        /// <summary>
        /// Runs once the body catalog is available. It subscribes the dynamic-skin listener,
        /// disables SkinDef.Awake for the duration, and runs each skin builder in turn. Then it
        /// restores Awake and fires the after-catalog delegate. The builders each catch their own
        /// exceptions, so a failing skin is logged and the next one still runs.
        /// </summary>
        private static void BodyCatalogInit()
        {
            // Must run before the builders, because it attaches onSkinAdded to the events each
            // builder raises at its end.
            BeforeBodyCatalogInit();
            // Awake is private on SkinDef, so the lookup needs NonPublic together with Instance.
            // The same MethodInfo is reused later for removal, so both calls target the same
            // method.
            MethodInfo awake = typeof(SkinDef).GetMethod("Awake", BindingFlags.NonPublic | BindingFlags.Instance);
            // ScriptableObject.CreateInstance calls Awake on the new object. Installing Nothing
            // here means each SkinDef the builders create skips the game's Awake while its fields
            // are still empty.
            MonoMod.RuntimeDetour.HookGen.HookEndpointManager.Add(awake, (Action<Action<SkinDef>, SkinDef>)Nothing);

            // The builders run in sequence, and the order matters. The turret skins "GoveTurret"
            // and "Wisp" must be in the catalog before AddEngiBodyGroveEngineerSkin runs, because
            // its minion replacements find them by name with First. If they were missing, First
            // would throw and that builder would log a "Minion Skin Replacements" failure.
            AddHuntressBodyGroveHuntressDynamicSkin();
            AddEngiTurretBodyGoveTurretSkin();
            AddEngiWalkerTurretBodyWispSkin();
            AddCrocoBodyGroveAcridSkin();
            AddLoaderBodyGroveLoaderSkin();
            AddCaptainBodyGroveCaptainSkin();
            AddTreebotBodyGroveRexSkin();
            AddMercBodyGroveMercSkin();
            AddToolbotBodyGroveMULTSkin();
            AddEngiBodyGroveEngineerSkin();

            // Removes the same hook. A new delegate is built here, but two delegates to the same
            // static method compare equal. Any SkinDef created after this point, by this code or
            // the game, runs its normal Awake again.
            MonoMod.RuntimeDetour.HookGen.HookEndpointManager.Remove(awake, (Action<Action<SkinDef>, SkinDef>)Nothing);

            // Last step of the callback. Every builder has finished, successfully or with a logged
            // failure, by the time this runs.
            AfterBodyCatalogInit();
        }

        /// <summary>
        /// Raised by the Huntress builder after its SkinDef has been appended to the controller and
        /// the catalog. The extension's onSkinAdded is its subscriber.
        /// </summary>
        private static event EventHandler<SkinAddedArgs> HuntressBodyGroveHuntressDynamicSkinAddedEvent;
        /// <summary>
        /// Raises the Huntress skin event with Instance as the sender and a SkinAddedArgs carrying
        /// the new skin and its body prefab. The invoke has no null check, so it relies on
        /// BeforeBodyCatalogInit having subscribed a handler first. Any exception from a handler is
        /// caught by the builder's general handler.
        /// </summary>
        private static void HuntressBodyGroveHuntressDynamicSkinAdded(SkinDef skinDef, GameObject bodyPrefab)
        {
            HuntressBodyGroveHuntressDynamicSkinAddedEvent(Instance, new SkinAddedArgs(skinDef, bodyPrefab));
        }
        /// <summary>
        /// Builds and registers the Huntress Grove skin. The same sequence is used by every builder
        /// below: find the body prefab, its ModelLocator and its ModelSkinController, bailing out
        /// with a warning if any are missing. Then collect the model's renderers, create a SkinDef,
        /// fill each field inside TryCatchThrow, append the skin, and raise the event. Nothing
        /// changes on the controller unless every field step succeeded.
        /// </summary>
        private static void AddHuntressBodyGroveHuntressDynamicSkin()
        {
            // The body is looked up by the name of its prefab object, not by a display name.
            string bodyObjectName = "HuntressBody";
            // Used only in log messages here. skin.name is also set from it later, and name-based
            // lookups such as the Engineer's minion skins depend on that value.
            string skinName = "GroveHuntressDynamic";

            try
            {
                // FindBodyPrefab yields null when no body has this name. The test on the next line
                // uses Unity's overloaded boolean conversion, which also treats a destroyed object
                // as missing.
                var bodyPrefab = BodyCatalog.FindBodyPrefab(bodyObjectName);
                if (!bodyPrefab)
                {
                    InstanceLogger.LogWarning($"Failed to add \"{skinName}\" skin because \"{bodyObjectName}\" doesn't exist");
                    return;
                }

                // The ModelLocator sits on the body prefab and points at the separate model object
                // that actually carries the renderers and the skin controller.
                var modelLocator = bodyPrefab.GetComponent<ModelLocator>();
                if (!modelLocator)
                {
                    InstanceLogger.LogWarning($"Failed to add \"{skinName}\" skin to \"{bodyObjectName}\" because it doesn't have \"ModelLocator\" component");
                    return;
                }

                // If the locator exists but its modelTransform is null, this throws a
                // NullReferenceException. That exception is not wrapped, so the general Exception
                // handler logs it.
                var modelObject = modelLocator.modelTransform.gameObject;
                // The skin controller lives on the model object, not on the body prefab. Its skins
                // array is what gets extended below.
                var skinController = modelObject.GetComponent<ModelSkinController>();

                if (!skinController)
                {
                    InstanceLogger.LogWarning($"Failed to add \"{skinName}\" skin to \"{bodyObjectName}\" because it doesn't have \"ModelSkinController\" component");
                    return;
                }

                // Passing true includes renderers on inactive children, so the indices stay fixed
                // whether or not parts are currently shown. Indices follow the model's hierarchy
                // order. For example, renderers[10] is the eleventh renderer found. An index past
                // the end throws IndexOutOfRangeException inside TryCatchThrow, which is reported
                // with the field label.
                var renderers = modelObject.GetComponentsInChildren<Renderer>(true);


                // The SkinDef.Awake hook is active at this point, so creating the instance runs
                // the empty Nothing instead of the game's Awake.
                var skin = ScriptableObject.CreateInstance<SkinDef>();

                // The icon path uses backslashes, unlike the material paths. LoadAsset returns
                // null when no asset matches, so a wrong path leaves the icon null instead of
                // failing the skin.
                TryCatchThrow("Icon", () =>
                {
                    skin.icon = assetBundle.LoadAsset<Sprite>("Assets\\SkinMods\\GroveChildren\\Icons\\GroveHuntressDynamicIcon.png");
                });
        
                // nameToken is the key that ties this SkinDef to the display string set in
                // LanguageLoadStrings and to the Modifications registered under the same token.
                skin.name = skinName;
                skin.nameToken = "TALMERO_SKIN_GROVEHUNTRESSDYNAMIC_NAME";
                // rootObject is the model object whose renderers the mesh and renderer entries
                // point at, and it is the object the skin is applied to.
                skin.rootObject = modelObject;

                TryCatchThrow("Base Skins", () =>
                {
                    // Uses the controller's first existing skin as the only base skin. skins is
                    // read before the resize below, so index 0 is the body's original first skin.
                    // On an empty skins array this throws IndexOutOfRangeException, which is
                    // reported as "Base Skins".
                    skin.baseSkins = new SkinDef[] { skinController.skins[0] };
                });
                
                TryCatchThrow("Unlockable Name", () =>
                {
                    // No unlockable is set, so the skin is not tied to an unlock. The label
                    // "Unlockable Name" is only what the log shows if this step fails.
                    skin.unlockableDef = null;
                });
                
                TryCatchThrow("Game Object Activations", () =>
                {
                    // Empty arrays rather than null are used for the unused lists, here and in the
                    // minion and projectile steps.
                    skin.gameObjectActivations = new SkinDef.GameObjectActivation[] { };
                });

                TryCatchThrow("Renderer Infos", () =>
                {
                    // Two renderers, indices 10 and 1, both get the shared Grove material with
                    // shadows on and overlays allowed. Each entry loads the material from the
                    // bundle separately. The material's shader was already swapped in Start.
                    skin.rendererInfos = new CharacterModel.RendererInfo[]
                    {
                        new CharacterModel.RendererInfo
                        {
                            defaultMaterial = assetBundle.LoadAsset<Material>("Assets/Resources/Grove.mat"),
                            defaultShadowCastingMode = ShadowCastingMode.On,
                            ignoreOverlays = false,
                            renderer = renderers[10]
                        },
                        new CharacterModel.RendererInfo
                        {
                            defaultMaterial = assetBundle.LoadAsset<Material>("Assets/Resources/Grove.mat"),
                            defaultShadowCastingMode = ShadowCastingMode.On,
                            ignoreOverlays = false,
                            renderer = renderers[1]
                        },
                    };
                });
                
                TryCatchThrow("Mesh Replacements", () =>
                {
                    // Three replacements: the body mesh on renderer 10, the bow mesh on renderer
                    // 1, and a null mesh on renderer 11. Renderer 11 has no RendererInfo entry in
                    // this skin. What the skin system does with a null mesh is decided by SkinDef
                    // itself.
                    skin.meshReplacements = new SkinDef.MeshReplacement[]
                    {
                        new SkinDef.MeshReplacement
                        {
                            mesh = assetBundle.LoadAsset<Mesh>("Assets\\SkinMods\\GroveChildren\\Meshes\\GroveHuntress.mesh"),
                            renderer = renderers[10]
                        },
                        new SkinDef.MeshReplacement
                        {
                            mesh = assetBundle.LoadAsset<Mesh>("Assets\\SkinMods\\GroveChildren\\Meshes\\GroveBow.mesh"),
                            renderer = renderers[1]
                        },
                        new SkinDef.MeshReplacement
                        {
                            mesh = null,
                            renderer = renderers[11]
                        },
                    };
                });     
                
                TryCatchThrow("Minion Skin Replacements", () =>
                {
                    // This skin swaps no minion or projectile visuals, so both remaining lists
                    // stay empty.
                    skin.minionSkinReplacements = new SkinDef.MinionSkinReplacement[] { };
                });     
                
                TryCatchThrow("Projectile Ghost Replacements", () =>
                {
                    skin.projectileGhostReplacements = new SkinDef.ProjectileGhostReplacement[] { };
                });

                // Array.Resize allocates a new array one element longer, copies the old skins, and
                // writes it back through ref to the controller's field. For example, a controller
                // with 3 skins ends up with 4, and the new one goes in the last slot.
                Array.Resize(ref skinController.skins, skinController.skins.Length + 1);
                skinController.skins[skinController.skins.Length - 1] = skin;
                // BodyCatalog.skins keeps its own reference per body index. It is pointed at the
                // controller's new array so both see the added skin. Without this, the catalog
                // would still hold the old array without the Grove skin.
                BodyCatalog.skins[(int)BodyCatalog.FindBodyIndex(bodyPrefab)] = skinController.skins;

                // Raised only after the skin is in both arrays, so the dynamic-skin manager learns
                // of a skin only once it is registered. An exception thrown by a handler is caught
                // by the general handler below.
                HuntressBodyGroveHuntressDynamicSkinAdded(skin, bodyPrefab);
            }
            catch(FieldException e)
            {
                // A FieldException means one of the TryCatchThrow steps failed. Its Message names
                // that step, and its InnerException carries the real error and stack trace. The
                // skin was never appended, so the controller and catalog are unchanged.
                InstanceLogger.LogWarning($"Failed to add \"{skinName}\" skin to \"{bodyObjectName}\"");
                InstanceLogger.LogWarning("Field causing issue: " + e.Message);
                InstanceLogger.LogError(e.InnerException);
            }
            catch(Exception e)
            {
                // Catches every other failure, such as a missing modelTransform or a throwing
                // event handler. If the resize already happened, the skin remains registered even
                // though the warning reports a failure.
                InstanceLogger.LogWarning($"Failed to add \"{skinName}\" skin to \"{bodyObjectName}\"");
                InstanceLogger.LogError(e);
            }
        }

        /// <summary>
        /// Raised after the Engineer skin is appended. The extension subscribes onSkinAdded to it
        /// in BeforeBodyCatalogInit.
        /// </summary>
        private static event EventHandler<SkinAddedArgs> EngiBodyGroveEngineerSkinAddedEvent;
        /// <summary>
        /// Same raising pattern as the Huntress event: Instance as the sender, no null check, and
        /// the extension's subscription must already be in place.
        /// </summary>
        private static void EngiBodyGroveEngineerSkinAdded(SkinDef skinDef, GameObject bodyPrefab)
        {
            EngiBodyGroveEngineerSkinAddedEvent(Instance, new SkinAddedArgs(skinDef, bodyPrefab));
        }
        /// <summary>
        /// Builds the Engineer Grove skin. It follows the same steps as the Huntress builder, with
        /// one difference: it also supplies minion skin replacements that point at the turret skins
        /// added earlier by name. It must run after both turret builders, which BodyCatalogInit
        /// guarantees by calling it last.
        /// </summary>
        private static void AddEngiBodyGroveEngineerSkin()
        {
            string bodyObjectName = "EngiBody";
            string skinName = "GroveEngineer";

            try
            {
                var bodyPrefab = BodyCatalog.FindBodyPrefab(bodyObjectName);
                if (!bodyPrefab)
                {
                    InstanceLogger.LogWarning($"Failed to add \"{skinName}\" skin because \"{bodyObjectName}\" doesn't exist");
                    return;
                }

                var modelLocator = bodyPrefab.GetComponent<ModelLocator>();
                if (!modelLocator)
                {
                    InstanceLogger.LogWarning($"Failed to add \"{skinName}\" skin to \"{bodyObjectName}\" because it doesn't have \"ModelLocator\" component");
                    return;
                }

                var modelObject = modelLocator.modelTransform.gameObject;
                var skinController = modelObject.GetComponent<ModelSkinController>();
                
                if (!skinController)
                {
                    InstanceLogger.LogWarning($"Failed to add \"{skinName}\" skin to \"{bodyObjectName}\" because it doesn't have \"ModelSkinController\" component");
                    return;
                }
                
                // Index 4 in this list is the only renderer this skin changes, for both its
                // material and its mesh.
                var renderers = modelObject.GetComponentsInChildren<Renderer>(true);


                var skin = ScriptableObject.CreateInstance<SkinDef>();

                TryCatchThrow("Icon", () =>
                {
                    // Icon for the Engineer skin. As in the other builders, a missing asset yields
                    // a null icon rather than an exception.
                    skin.icon = assetBundle.LoadAsset<Sprite>("Assets\\SkinMods\\GroveChildren\\Icons\\GroveEngineerIcon.png");
                });
        
                skin.name = skinName;
                // This token also keys four Modifications (tail, two dangles, stomach) in the
                // dynamic-skin manager.
                skin.nameToken = "TALMERO_SKIN_GROVEENGINEER_NAME";
                skin.rootObject = modelObject;

                TryCatchThrow("Base Skins", () =>
                {
                    // Base skin is the Engineer's first existing skin. On an empty skins array
                    // this throws and the failure is reported as "Base Skins".
                    skin.baseSkins = new SkinDef[] { skinController.skins[0] };
                });
                
                TryCatchThrow("Unlockable Name", () =>
                {
                    skin.unlockableDef = null;
                });
                
                TryCatchThrow("Game Object Activations", () =>
                {
                    skin.gameObjectActivations = new SkinDef.GameObjectActivation[] { };
                });

                TryCatchThrow("Renderer Infos", () =>
                {
                    // One RendererInfo entry for renderer 4, using the shared Grove material.
                    skin.rendererInfos = new CharacterModel.RendererInfo[]
                    {
                        new CharacterModel.RendererInfo
                        {
                            defaultMaterial = assetBundle.LoadAsset<Material>("Assets/Resources/Grove.mat"),
                            defaultShadowCastingMode = ShadowCastingMode.On,
                            ignoreOverlays = false,
                            renderer = renderers[4]
                        },
                    };
                });
                
                TryCatchThrow("Mesh Replacements", () =>
                {
                    // Replaces only renderer 4's mesh with the Engineer mesh from the bundle.
                    skin.meshReplacements = new SkinDef.MeshReplacement[]
                    {
                        new SkinDef.MeshReplacement
                        {
                            mesh = assetBundle.LoadAsset<Mesh>("Assets\\SkinMods\\GroveChildren\\Meshes\\GroveEngineer.mesh"),
                            renderer = renderers[4]
                        },
                    };
                });     
                
                TryCatchThrow("Minion Skin Replacements", () =>
                {
                    // Tells the game which skin to use for each minion body when this Engineer
                    // skin is active. The turret SkinDefs are found in the catalog by their
                    // skin.name, "GoveTurret" and "Wisp". First throws InvalidOperationException
                    // if no skin has that name, for example if a turret builder failed. That
                    // failure is reported as "Minion Skin Replacements".
                    skin.minionSkinReplacements = new SkinDef.MinionSkinReplacement[]
                    {
                        new SkinDef.MinionSkinReplacement
                        {
                            // FindBodyPrefab and FindBodyIndex both use the same body name. The
                            // prefab identifies the minion, and the index selects that body's skin
                            // array in the catalog.
                            minionBodyPrefab = BodyCatalog.FindBodyPrefab("EngiTurretBody"),
                            minionSkin = BodyCatalog.GetBodySkins(BodyCatalog.FindBodyIndex("EngiTurretBody")).First(s => s.name == "GoveTurret")
                        },
                        new SkinDef.MinionSkinReplacement
                        {
                            minionBodyPrefab = BodyCatalog.FindBodyPrefab("EngiWalkerTurretBody"),
                            minionSkin = BodyCatalog.GetBodySkins(BodyCatalog.FindBodyIndex("EngiWalkerTurretBody")).First(s => s.name == "Wisp")
                        },
                    };
                });     
                
                TryCatchThrow("Projectile Ghost Replacements", () =>
                {
                    skin.projectileGhostReplacements = new SkinDef.ProjectileGhostReplacement[] { };
                });

                // Same append as the other builders: grow the controller's skins by one, put the
                // Engineer skin last, and share the new array with the catalog.
                Array.Resize(ref skinController.skins, skinController.skins.Length + 1);
                skinController.skins[skinController.skins.Length - 1] = skin;
                BodyCatalog.skins[(int)BodyCatalog.FindBodyIndex(bodyPrefab)] = skinController.skins;

                // Hands the finished Engineer skin to the dynamic-skin listener.
                EngiBodyGroveEngineerSkinAdded(skin, bodyPrefab);
            }
            catch(FieldException e)
            {
                InstanceLogger.LogWarning($"Failed to add \"{skinName}\" skin to \"{bodyObjectName}\"");
                InstanceLogger.LogWarning("Field causing issue: " + e.Message);
                InstanceLogger.LogError(e.InnerException);
            }
            catch(Exception e)
            {
                InstanceLogger.LogWarning($"Failed to add \"{skinName}\" skin to \"{bodyObjectName}\"");
                InstanceLogger.LogError(e);
            }
        }

        /// <summary>
        /// Event for the stationary turret skin. BeforeBodyCatalogInit subscribes to nine skin
        /// events, and this one is not among them.
        /// </summary>
        private static event EventHandler<SkinAddedArgs> EngiTurretBodyGoveTurretSkinAddedEvent;
        private static void EngiTurretBodyGoveTurretSkinAdded(SkinDef skinDef, GameObject bodyPrefab)
        {
            // Unlike the other raisers, this one uses ?.Invoke. With no handler attached, the
            // invoke does nothing and the builder finishes normally.
            EngiTurretBodyGoveTurretSkinAddedEvent?.Invoke(Instance, new SkinAddedArgs(skinDef, bodyPrefab));
        }
        /// <summary>
        /// Builds the "GoveTurret" skin for the stationary Engineer turret. It has no icon and no
        /// base skins, gives renderer 0 the Grove material, and sets a null mesh replacement on
        /// that renderer. It runs before the Engineer builder so the Engineer's minion lookup by
        /// name can find it.
        /// </summary>
        private static void AddEngiTurretBodyGoveTurretSkin()
        {
            string bodyObjectName = "EngiTurretBody";
            // This exact string is what the Engineer builder searches for with First, so changing
            // it here requires the same change there.
            string skinName = "GoveTurret";

            try
            {
                var bodyPrefab = BodyCatalog.FindBodyPrefab(bodyObjectName);
                if (!bodyPrefab)
                {
                    InstanceLogger.LogWarning($"Failed to add \"{skinName}\" skin because \"{bodyObjectName}\" doesn't exist");
                    return;
                }

                var modelLocator = bodyPrefab.GetComponent<ModelLocator>();
                if (!modelLocator)
                {
                    InstanceLogger.LogWarning($"Failed to add \"{skinName}\" skin to \"{bodyObjectName}\" because it doesn't have \"ModelLocator\" component");
                    return;
                }

                var modelObject = modelLocator.modelTransform.gameObject;
                var skinController = modelObject.GetComponent<ModelSkinController>();
                
                if (!skinController)
                {
                    InstanceLogger.LogWarning($"Failed to add \"{skinName}\" skin to \"{bodyObjectName}\" because it doesn't have \"ModelSkinController\" component");
                    return;
                }
                
                // Only index 0 of this list is used by the turret skin.
                var renderers = modelObject.GetComponentsInChildren<Renderer>(true);


                var skin = ScriptableObject.CreateInstance<SkinDef>();

                TryCatchThrow("Icon", () =>
                {
                    // Set to null explicitly. The "Icon" label only matters if the assignment
                    // throws.
                    skin.icon = null;
                });
        
                skin.name = skinName;
                // The token differs from the display-name tokens set in LanguageLoadStrings, and
                // no Modification uses it.
                skin.nameToken = "TALMERO_SKIN_GOVETURRET_NAME";
                skin.rootObject = modelObject;

                TryCatchThrow("Base Skins", () =>
                {
                    // Empty base skins, unlike most builders, which take the controller's first
                    // skin. Because skins[0] is never read, an empty skins array does not fail
                    // this step.
                    skin.baseSkins = new SkinDef[] { };
                });
                
                TryCatchThrow("Unlockable Name", () =>
                {
                    skin.unlockableDef = null;
                });
                
                TryCatchThrow("Game Object Activations", () =>
                {
                    skin.gameObjectActivations = new SkinDef.GameObjectActivation[] { };
                });

                TryCatchThrow("Renderer Infos", () =>
                {
                    // One RendererInfo entry for renderer 0, with the shared Grove material.
                    skin.rendererInfos = new CharacterModel.RendererInfo[]
                    {
                        new CharacterModel.RendererInfo
                        {
                            defaultMaterial = assetBundle.LoadAsset<Material>("Assets/Resources/Grove.mat"),
                            defaultShadowCastingMode = ShadowCastingMode.On,
                            ignoreOverlays = false,
                            renderer = renderers[0]
                        },
                    };
                });
                
                TryCatchThrow("Mesh Replacements", () =>
                {
                    // Only entry pairs a null mesh with renderer 0, the same renderer that gets
                    // the Grove material above.
                    skin.meshReplacements = new SkinDef.MeshReplacement[]
                    {
                        new SkinDef.MeshReplacement
                        {
                            mesh = null,
                            renderer = renderers[0]
                        },
                    };
                });     
                
                TryCatchThrow("Minion Skin Replacements", () =>
                {
                    skin.minionSkinReplacements = new SkinDef.MinionSkinReplacement[] { };
                });     
                
                TryCatchThrow("Projectile Ghost Replacements", () =>
                {
                    skin.projectileGhostReplacements = new SkinDef.ProjectileGhostReplacement[] { };
                });

                // Appends the turret skin so that BodyCatalog.GetBodySkins for this body returns
                // it when the Engineer builder searches.
                Array.Resize(ref skinController.skins, skinController.skins.Length + 1);
                skinController.skins[skinController.skins.Length - 1] = skin;
                BodyCatalog.skins[(int)BodyCatalog.FindBodyIndex(bodyPrefab)] = skinController.skins;

                // Fires the turret event. With no subscriber, nothing else happens here.
                EngiTurretBodyGoveTurretSkinAdded(skin, bodyPrefab);
            }
            catch(FieldException e)
            {
                InstanceLogger.LogWarning($"Failed to add \"{skinName}\" skin to \"{bodyObjectName}\"");
                InstanceLogger.LogWarning("Field causing issue: " + e.Message);
                InstanceLogger.LogError(e.InnerException);
            }
            catch(Exception e)
            {
                InstanceLogger.LogWarning($"Failed to add \"{skinName}\" skin to \"{bodyObjectName}\"");
                InstanceLogger.LogError(e);
            }
        }

        /// <summary>
        /// Event for the walker turret's "Wisp" skin. The extension subscribes to it, so the skin
        /// reaches the dynamic-skin manager.
        /// </summary>
        private static event EventHandler<SkinAddedArgs> EngiWalkerTurretBodyWispSkinAddedEvent;
        private static void EngiWalkerTurretBodyWispSkinAdded(SkinDef skinDef, GameObject bodyPrefab)
        {
            // Plain invoke with no null check, like most raisers. The subscription from
            // BeforeBodyCatalogInit is in place before BodyCatalogInit calls this builder.
            EngiWalkerTurretBodyWispSkinAddedEvent(Instance, new SkinAddedArgs(skinDef, bodyPrefab));
        }
        /// <summary>
        /// Builds the "Wisp" skin for the walker turret: the Grove material and the Wisp mesh on
        /// renderer 0, with the turret's first skin as base. It runs before the Engineer builder,
        /// whose second minion replacement looks this skin up by the name "Wisp".
        /// </summary>
        private static void AddEngiWalkerTurretBodyWispSkin()
        {
            string bodyObjectName = "EngiWalkerTurretBody";
            // Lookup key for the Engineer's minion replacement, matched exactly by First against
            // skin.name.
            string skinName = "Wisp";

            try
            {
                var bodyPrefab = BodyCatalog.FindBodyPrefab(bodyObjectName);
                if (!bodyPrefab)
                {
                    InstanceLogger.LogWarning($"Failed to add \"{skinName}\" skin because \"{bodyObjectName}\" doesn't exist");
                    return;
                }

                var modelLocator = bodyPrefab.GetComponent<ModelLocator>();
                if (!modelLocator)
                {
                    InstanceLogger.LogWarning($"Failed to add \"{skinName}\" skin to \"{bodyObjectName}\" because it doesn't have \"ModelLocator\" component");
                    return;
                }

                var modelObject = modelLocator.modelTransform.gameObject;
                var skinController = modelObject.GetComponent<ModelSkinController>();
                
                if (!skinController)
                {
                    InstanceLogger.LogWarning($"Failed to add \"{skinName}\" skin to \"{bodyObjectName}\" because it doesn't have \"ModelSkinController\" component");
                    return;
                }
                
                // Renderer 0 of this list receives both the material and the mesh below.
                var renderers = modelObject.GetComponentsInChildren<Renderer>(true);


                var skin = ScriptableObject.CreateInstance<SkinDef>();

                TryCatchThrow("Icon", () =>
                {
                    // No icon is given for this skin.
                    skin.icon = null;
                });
        
                skin.name = skinName;
                // Matches the skinName of the single Modification that attaches HeadD to this
                // body, so the manager's entry and this SkinDef share a key.
                skin.nameToken = "TALMERO_SKIN_WISP_NAME";
                skin.rootObject = modelObject;

                TryCatchThrow("Base Skins", () =>
                {
                    // Takes the walker turret's first existing skin as base. On an empty skins
                    // array this throws, reported as "Base Skins".
                    skin.baseSkins = new SkinDef[] { skinController.skins[0] };
                });
                
                TryCatchThrow("Unlockable Name", () =>
                {
                    skin.unlockableDef = null;
                });
                
                TryCatchThrow("Game Object Activations", () =>
                {
                    skin.gameObjectActivations = new SkinDef.GameObjectActivation[] { };
                });

                TryCatchThrow("Renderer Infos", () =>
                {
                    // Single RendererInfo entry: the Grove material on renderer 0, shadows on.
                    skin.rendererInfos = new CharacterModel.RendererInfo[]
                    {
                        new CharacterModel.RendererInfo
                        {
                            defaultMaterial = assetBundle.LoadAsset<Material>("Assets/Resources/Grove.mat"),
                            defaultShadowCastingMode = ShadowCastingMode.On,
                            ignoreOverlays = false,
                            renderer = renderers[0]
                        },
                    };
                });
                
                TryCatchThrow("Mesh Replacements", () =>
                {
                    // Replaces renderer 0's mesh with the Wisp mesh from the bundle.
                    skin.meshReplacements = new SkinDef.MeshReplacement[]
                    {
                        new SkinDef.MeshReplacement
                        {
                            mesh = assetBundle.LoadAsset<Mesh>("Assets\\SkinMods\\GroveChildren\\Meshes\\Wisp.mesh"),
                            renderer = renderers[0]
                        },
                    };
                });     
                
                TryCatchThrow("Minion Skin Replacements", () =>
                {
                    skin.minionSkinReplacements = new SkinDef.MinionSkinReplacement[] { };
                });     
                
                TryCatchThrow("Projectile Ghost Replacements", () =>
                {
                    skin.projectileGhostReplacements = new SkinDef.ProjectileGhostReplacement[] { };
                });

                // Same one-slot grow and catalog sync as the other builders. Afterwards the new
                // skin is the last entry in both.
                Array.Resize(ref skinController.skins, skinController.skins.Length + 1);
                skinController.skins[skinController.skins.Length - 1] = skin;
                BodyCatalog.skins[(int)BodyCatalog.FindBodyIndex(bodyPrefab)] = skinController.skins;

                // Passes the Wisp skin to the extension through the subscribed event.
                EngiWalkerTurretBodyWispSkinAdded(skin, bodyPrefab);
            }
            catch(FieldException e)
            {
                InstanceLogger.LogWarning($"Failed to add \"{skinName}\" skin to \"{bodyObjectName}\"");
                InstanceLogger.LogWarning("Field causing issue: " + e.Message);
                InstanceLogger.LogError(e.InnerException);
            }
            catch(Exception e)
            {
                InstanceLogger.LogWarning($"Failed to add \"{skinName}\" skin to \"{bodyObjectName}\"");
                InstanceLogger.LogError(e);
            }
        }

        /// <summary>
        /// Event for the Acrid Grove skin, subscribed by the extension before any builder runs.
        /// </summary>
        private static event EventHandler<SkinAddedArgs> CrocoBodyGroveAcridSkinAddedEvent;
        private static void CrocoBodyGroveAcridSkinAdded(SkinDef skinDef, GameObject bodyPrefab)
        {
            // Raises with Instance as the sender. A handler exception lands in the builder's
            // general catch.
            CrocoBodyGroveAcridSkinAddedEvent(Instance, new SkinAddedArgs(skinDef, bodyPrefab));
        }
        /// <summary>
        /// Builds the Acrid Grove skin. Two renderers, 2 and 3, get the Grove material and two
        /// replacement meshes. The base skin is the body's first existing skin. Two Modifications
        /// keyed by the same token add a tail and a dangle.
        /// </summary>
        private static void AddCrocoBodyGroveAcridSkin()
        {
            string bodyObjectName = "CrocoBody";
            string skinName = "GroveAcrid";

            try
            {
                var bodyPrefab = BodyCatalog.FindBodyPrefab(bodyObjectName);
                if (!bodyPrefab)
                {
                    InstanceLogger.LogWarning($"Failed to add \"{skinName}\" skin because \"{bodyObjectName}\" doesn't exist");
                    return;
                }

                var modelLocator = bodyPrefab.GetComponent<ModelLocator>();
                if (!modelLocator)
                {
                    InstanceLogger.LogWarning($"Failed to add \"{skinName}\" skin to \"{bodyObjectName}\" because it doesn't have \"ModelLocator\" component");
                    return;
                }

                var modelObject = modelLocator.modelTransform.gameObject;
                var skinController = modelObject.GetComponent<ModelSkinController>();
                
                if (!skinController)
                {
                    InstanceLogger.LogWarning($"Failed to add \"{skinName}\" skin to \"{bodyObjectName}\" because it doesn't have \"ModelSkinController\" component");
                    return;
                }
                
                // Indices 2 and 3 of this list are the renderers the skin edits. A model with four
                // or fewer renderers fails at the first step that reads them.
                var renderers = modelObject.GetComponentsInChildren<Renderer>(true);


                var skin = ScriptableObject.CreateInstance<SkinDef>();

                TryCatchThrow("Icon", () =>
                {
                    // Icon for the Acrid skin, from the bundle's icon folder.
                    skin.icon = assetBundle.LoadAsset<Sprite>("Assets\\SkinMods\\GroveChildren\\Icons\\GroveAcridIcon.png");
                });
        
                skin.name = skinName;
                // Shared key with the TailBase and DangleBase Modifications in the dynamic-skin
                // manager.
                skin.nameToken = "TALMERO_SKIN_GROVEACRID_NAME";
                skin.rootObject = modelObject;

                TryCatchThrow("Base Skins", () =>
                {
                    // Base skin taken from the controller's first existing entry. Reported as
                    // "Base Skins" if the array is empty.
                    skin.baseSkins = new SkinDef[] { skinController.skins[0] };
                });
                
                TryCatchThrow("Unlockable Name", () =>
                {
                    skin.unlockableDef = null;
                });
                
                TryCatchThrow("Game Object Activations", () =>
                {
                    skin.gameObjectActivations = new SkinDef.GameObjectActivation[] { };
                });

                TryCatchThrow("Renderer Infos", () =>
                {
                    // Both renderers, 2 and 3, receive the shared Grove material with shadows on.
                    skin.rendererInfos = new CharacterModel.RendererInfo[]
                    {
                        new CharacterModel.RendererInfo
                        {
                            defaultMaterial = assetBundle.LoadAsset<Material>("Assets/Resources/Grove.mat"),
                            defaultShadowCastingMode = ShadowCastingMode.On,
                            ignoreOverlays = false,
                            renderer = renderers[2]
                        },
                        new CharacterModel.RendererInfo
                        {
                            defaultMaterial = assetBundle.LoadAsset<Material>("Assets/Resources/Grove.mat"),
                            defaultShadowCastingMode = ShadowCastingMode.On,
                            ignoreOverlays = false,
                            renderer = renderers[3]
                        },
                    };
                });
                
                TryCatchThrow("Mesh Replacements", () =>
                {
                    // Renderer 2 gets the Acrid body mesh and renderer 3 the spine mesh. Each
                    // pairing uses the same index as the matching RendererInfo entry above.
                    skin.meshReplacements = new SkinDef.MeshReplacement[]
                    {
                        new SkinDef.MeshReplacement
                        {
                            mesh = assetBundle.LoadAsset<Mesh>("Assets\\SkinMods\\GroveChildren\\Meshes\\GroveAcrid.mesh"),
                            renderer = renderers[2]
                        },
                        new SkinDef.MeshReplacement
                        {
                            mesh = assetBundle.LoadAsset<Mesh>("Assets\\SkinMods\\GroveChildren\\Meshes\\GroveSpine.mesh"),
                            renderer = renderers[3]
                        },
                    };
                });     
                
                TryCatchThrow("Minion Skin Replacements", () =>
                {
                    skin.minionSkinReplacements = new SkinDef.MinionSkinReplacement[] { };
                });     
                
                TryCatchThrow("Projectile Ghost Replacements", () =>
                {
                    skin.projectileGhostReplacements = new SkinDef.ProjectileGhostReplacement[] { };
                });

                // Appends the Acrid skin and points the catalog's entry for this body at the grown
                // array.
                Array.Resize(ref skinController.skins, skinController.skins.Length + 1);
                skinController.skins[skinController.skins.Length - 1] = skin;
                BodyCatalog.skins[(int)BodyCatalog.FindBodyIndex(bodyPrefab)] = skinController.skins;

                // Notifies the extension so the manager records this SkinDef.
                CrocoBodyGroveAcridSkinAdded(skin, bodyPrefab);
            }
            catch(FieldException e)
            {
                InstanceLogger.LogWarning($"Failed to add \"{skinName}\" skin to \"{bodyObjectName}\"");
                InstanceLogger.LogWarning("Field causing issue: " + e.Message);
                InstanceLogger.LogError(e.InnerException);
            }
            catch(Exception e)
            {
                InstanceLogger.LogWarning($"Failed to add \"{skinName}\" skin to \"{bodyObjectName}\"");
                InstanceLogger.LogError(e);
            }
        }

        /// <summary>
        /// Event for the Loader Grove skin.
        /// </summary>
        private static event EventHandler<SkinAddedArgs> LoaderBodyGroveLoaderSkinAddedEvent;
        private static void LoaderBodyGroveLoaderSkinAdded(SkinDef skinDef, GameObject bodyPrefab)
        {
            // Invoked without a null check. The subscription is added in BeforeBodyCatalogInit.
            LoaderBodyGroveLoaderSkinAddedEvent(Instance, new SkinAddedArgs(skinDef, bodyPrefab));
        }
        /// <summary>
        /// Builds the Loader Grove skin. It uses the Loader-specific material, which had its shader
        /// swapped in Start. Renderer 0 gets a new mesh and renderers 1 and 2 get null mesh
        /// replacements. Four Modifications under the same token attach two dangles, a tail and a
        /// chain.
        /// </summary>
        private static void AddLoaderBodyGroveLoaderSkin()
        {
            string bodyObjectName = "LoaderBody";
            string skinName = "GroveLoader";

            try
            {
                var bodyPrefab = BodyCatalog.FindBodyPrefab(bodyObjectName);
                if (!bodyPrefab)
                {
                    InstanceLogger.LogWarning($"Failed to add \"{skinName}\" skin because \"{bodyObjectName}\" doesn't exist");
                    return;
                }

                var modelLocator = bodyPrefab.GetComponent<ModelLocator>();
                if (!modelLocator)
                {
                    InstanceLogger.LogWarning($"Failed to add \"{skinName}\" skin to \"{bodyObjectName}\" because it doesn't have \"ModelLocator\" component");
                    return;
                }

                var modelObject = modelLocator.modelTransform.gameObject;
                var skinController = modelObject.GetComponent<ModelSkinController>();
                
                if (!skinController)
                {
                    InstanceLogger.LogWarning($"Failed to add \"{skinName}\" skin to \"{bodyObjectName}\" because it doesn't have \"ModelSkinController\" component");
                    return;
                }
                
                // Renderers 0 to 2 of this list are referenced, so the model needs at least three.
                var renderers = modelObject.GetComponentsInChildren<Renderer>(true);


                var skin = ScriptableObject.CreateInstance<SkinDef>();

                TryCatchThrow("Icon", () =>
                {
                    // Loader icon. A missing asset leaves it null.
                    skin.icon = assetBundle.LoadAsset<Sprite>("Assets\\SkinMods\\GroveChildren\\Icons\\GroveLoaderIcon.png");
                });
        
                skin.name = skinName;
                // Keys the DangleLeft, DangleRight, TailBaseLoader and ChainBase Modifications.
                skin.nameToken = "TALMERO_SKIN_GROVELOADER_NAME";
                skin.rootObject = modelObject;

                TryCatchThrow("Base Skins", () =>
                {
                    // First existing Loader skin becomes the base. Reported as "Base Skins" if
                    // there is none.
                    skin.baseSkins = new SkinDef[] { skinController.skins[0] };
                });
                
                TryCatchThrow("Unlockable Name", () =>
                {
                    skin.unlockableDef = null;
                });
                
                TryCatchThrow("Game Object Activations", () =>
                {
                    skin.gameObjectActivations = new SkinDef.GameObjectActivation[] { };
                });

                TryCatchThrow("Renderer Infos", () =>
                {
                    // Only renderer 0 gets a RendererInfo entry, with GroveLoader.mat, one of the
                    // four materials ReplaceShaders edits. Renderers 1 and 2 appear only in the
                    // mesh list.
                    skin.rendererInfos = new CharacterModel.RendererInfo[]
                    {
                        new CharacterModel.RendererInfo
                        {
                            defaultMaterial = assetBundle.LoadAsset<Material>("Assets/Resources/Loader/GroveLoader.mat"),
                            defaultShadowCastingMode = ShadowCastingMode.On,
                            ignoreOverlays = false,
                            renderer = renderers[0]
                        },
                    };
                });
                
                TryCatchThrow("Mesh Replacements", () =>
                {
                    // Renderer 0 gets the GroveMech mesh, and renderers 1 and 2 are paired with a
                    // null mesh.
                    skin.meshReplacements = new SkinDef.MeshReplacement[]
                    {
                        new SkinDef.MeshReplacement
                        {
                            mesh = assetBundle.LoadAsset<Mesh>("Assets\\SkinMods\\GroveChildren\\Meshes\\GroveMech.mesh"),
                            renderer = renderers[0]
                        },
                        new SkinDef.MeshReplacement
                        {
                            mesh = null,
                            renderer = renderers[1]
                        },
                        new SkinDef.MeshReplacement
                        {
                            mesh = null,
                            renderer = renderers[2]
                        },
                    };
                });     
                
                TryCatchThrow("Minion Skin Replacements", () =>
                {
                    skin.minionSkinReplacements = new SkinDef.MinionSkinReplacement[] { };
                });     
                
                TryCatchThrow("Projectile Ghost Replacements", () =>
                {
                    skin.projectileGhostReplacements = new SkinDef.ProjectileGhostReplacement[] { };
                });

                // Grows the Loader's skins by one and syncs the catalog entry, as in the other
                // builders.
                Array.Resize(ref skinController.skins, skinController.skins.Length + 1);
                skinController.skins[skinController.skins.Length - 1] = skin;
                BodyCatalog.skins[(int)BodyCatalog.FindBodyIndex(bodyPrefab)] = skinController.skins;

                // Hands the Loader skin to the extension.
                LoaderBodyGroveLoaderSkinAdded(skin, bodyPrefab);
            }
            catch(FieldException e)
            {
                InstanceLogger.LogWarning($"Failed to add \"{skinName}\" skin to \"{bodyObjectName}\"");
                InstanceLogger.LogWarning("Field causing issue: " + e.Message);
                InstanceLogger.LogError(e.InnerException);
            }
            catch(Exception e)
            {
                InstanceLogger.LogWarning($"Failed to add \"{skinName}\" skin to \"{bodyObjectName}\"");
                InstanceLogger.LogError(e);
            }
        }

        /// <summary>
        /// Event for the Captain Grove skin.
        /// </summary>
        private static event EventHandler<SkinAddedArgs> CaptainBodyGroveCaptainSkinAddedEvent;
        private static void CaptainBodyGroveCaptainSkinAdded(SkinDef skinDef, GameObject bodyPrefab)
        {
            // Raised only on the success path of the Captain builder.
            CaptainBodyGroveCaptainSkinAddedEvent(Instance, new SkinAddedArgs(skinDef, bodyPrefab));
        }
        /// <summary>
        /// Builds the Captain Grove skin, the widest one here: seven renderers, 0 through 6, all
        /// listed. Renderer 0 gets "Grove 1.mat" and the Body mesh. Renderers 1 to 6 get a null
        /// material with shadows off and a null mesh. Six Modifications under the same token add
        /// four head dangles, a gun piece and a tail.
        /// </summary>
        private static void AddCaptainBodyGroveCaptainSkin()
        {
            string bodyObjectName = "CaptainBody";
            string skinName = "GroveCaptain";

            try
            {
                var bodyPrefab = BodyCatalog.FindBodyPrefab(bodyObjectName);
                if (!bodyPrefab)
                {
                    InstanceLogger.LogWarning($"Failed to add \"{skinName}\" skin because \"{bodyObjectName}\" doesn't exist");
                    return;
                }

                var modelLocator = bodyPrefab.GetComponent<ModelLocator>();
                if (!modelLocator)
                {
                    InstanceLogger.LogWarning($"Failed to add \"{skinName}\" skin to \"{bodyObjectName}\" because it doesn't have \"ModelLocator\" component");
                    return;
                }

                var modelObject = modelLocator.modelTransform.gameObject;
                var skinController = modelObject.GetComponent<ModelSkinController>();
                
                if (!skinController)
                {
                    InstanceLogger.LogWarning($"Failed to add \"{skinName}\" skin to \"{bodyObjectName}\" because it doesn't have \"ModelSkinController\" component");
                    return;
                }
                
                // Indices 0 to 6 are used, so the Captain model must have at least seven
                // renderers, including inactive ones. Otherwise the "Renderer Infos" step throws.
                var renderers = modelObject.GetComponentsInChildren<Renderer>(true);


                var skin = ScriptableObject.CreateInstance<SkinDef>();

                TryCatchThrow("Icon", () =>
                {
                    // Captain icon from the bundle.
                    skin.icon = assetBundle.LoadAsset<Sprite>("Assets\\SkinMods\\GroveChildren\\Icons\\GroveCaptainIcon.png");
                });
        
                skin.name = skinName;
                // Key shared with the six Captain Modifications registered in
                // AddModificationsToList.
                skin.nameToken = "TALMERO_SKIN_GROVECAPTAIN_NAME";
                skin.rootObject = modelObject;

                TryCatchThrow("Base Skins", () =>
                {
                    // Takes the Captain's first existing skin as base.
                    skin.baseSkins = new SkinDef[] { skinController.skins[0] };
                });
                
                TryCatchThrow("Unlockable Name", () =>
                {
                    skin.unlockableDef = null;
                });
                
                TryCatchThrow("Game Object Activations", () =>
                {
                    skin.gameObjectActivations = new SkinDef.GameObjectActivation[] { };
                });

                TryCatchThrow("Renderer Infos", () =>
                {
                    // Seven entries. Only the first has a material, "Grove 1.mat", which
                    // ReplaceShaders edits. The other six have a null defaultMaterial,
                    // ShadowCastingMode.Off and overlays allowed.
                    skin.rendererInfos = new CharacterModel.RendererInfo[]
                    {
                        new CharacterModel.RendererInfo
                        {
                            defaultMaterial = assetBundle.LoadAsset<Material>("Assets/Resources/Captain/Grove 1.mat"),
                            defaultShadowCastingMode = ShadowCastingMode.On,
                            ignoreOverlays = false,
                            renderer = renderers[0]
                        },
                        new CharacterModel.RendererInfo
                        {
                            defaultMaterial = null,
                            defaultShadowCastingMode = ShadowCastingMode.Off,
                            ignoreOverlays = false,
                            renderer = renderers[1]
                        },
                        new CharacterModel.RendererInfo
                        {
                            defaultMaterial = null,
                            defaultShadowCastingMode = ShadowCastingMode.Off,
                            ignoreOverlays = false,
                            renderer = renderers[2]
                        },
                        new CharacterModel.RendererInfo
                        {
                            defaultMaterial = null,
                            defaultShadowCastingMode = ShadowCastingMode.Off,
                            ignoreOverlays = false,
                            renderer = renderers[3]
                        },
                        new CharacterModel.RendererInfo
                        {
                            defaultMaterial = null,
                            defaultShadowCastingMode = ShadowCastingMode.Off,
                            ignoreOverlays = false,
                            renderer = renderers[4]
                        },
                        new CharacterModel.RendererInfo
                        {
                            defaultMaterial = null,
                            defaultShadowCastingMode = ShadowCastingMode.Off,
                            ignoreOverlays = false,
                            renderer = renderers[5]
                        },
                        new CharacterModel.RendererInfo
                        {
                            defaultMaterial = null,
                            defaultShadowCastingMode = ShadowCastingMode.Off,
                            ignoreOverlays = false,
                            renderer = renderers[6]
                        },
                    };
                });
                
                TryCatchThrow("Mesh Replacements", () =>
                {
                    // Mirrors the renderer list: Body mesh on renderer 0, then a null mesh for
                    // each of renderers 1 to 6.
                    skin.meshReplacements = new SkinDef.MeshReplacement[]
                    {
                        new SkinDef.MeshReplacement
                        {
                            mesh = assetBundle.LoadAsset<Mesh>("Assets\\SkinMods\\GroveChildren\\Meshes\\Body.mesh"),
                            renderer = renderers[0]
                        },
                        new SkinDef.MeshReplacement
                        {
                            mesh = null,
                            renderer = renderers[1]
                        },
                        new SkinDef.MeshReplacement
                        {
                            mesh = null,
                            renderer = renderers[2]
                        },
                        new SkinDef.MeshReplacement
                        {
                            mesh = null,
                            renderer = renderers[3]
                        },
                        new SkinDef.MeshReplacement
                        {
                            mesh = null,
                            renderer = renderers[4]
                        },
                        new SkinDef.MeshReplacement
                        {
                            mesh = null,
                            renderer = renderers[5]
                        },
                        new SkinDef.MeshReplacement
                        {
                            mesh = null,
                            renderer = renderers[6]
                        },
                    };
                });     
                
                TryCatchThrow("Minion Skin Replacements", () =>
                {
                    skin.minionSkinReplacements = new SkinDef.MinionSkinReplacement[] { };
                });     
                
                TryCatchThrow("Projectile Ghost Replacements", () =>
                {
                    skin.projectileGhostReplacements = new SkinDef.ProjectileGhostReplacement[] { };
                });

                // Same append as elsewhere, so the catalog's Captain skin array ends with the
                // Grove skin.
                Array.Resize(ref skinController.skins, skinController.skins.Length + 1);
                skinController.skins[skinController.skins.Length - 1] = skin;
                BodyCatalog.skins[(int)BodyCatalog.FindBodyIndex(bodyPrefab)] = skinController.skins;

                // Notifies the extension of the Captain skin.
                CaptainBodyGroveCaptainSkinAdded(skin, bodyPrefab);
            }
            catch(FieldException e)
            {
                InstanceLogger.LogWarning($"Failed to add \"{skinName}\" skin to \"{bodyObjectName}\"");
                InstanceLogger.LogWarning("Field causing issue: " + e.Message);
                InstanceLogger.LogError(e.InnerException);
            }
            catch(Exception e)
            {
                InstanceLogger.LogWarning($"Failed to add \"{skinName}\" skin to \"{bodyObjectName}\"");
                InstanceLogger.LogError(e);
            }
        }

        /// <summary>
        /// Event for the REX skin, which this file names "GroveRex".
        /// </summary>
        private static event EventHandler<SkinAddedArgs> TreebotBodyGroveRexSkinAddedEvent;
        private static void TreebotBodyGroveRexSkinAdded(SkinDef skinDef, GameObject bodyPrefab)
        {
            // Invoked without a null check. The extension's subscription already exists when the
            // REX builder runs.
            TreebotBodyGroveRexSkinAddedEvent(Instance, new SkinAddedArgs(skinDef, bodyPrefab));
        }
        /// <summary>
        /// Builds the REX Grove skin. Renderer 0 gets the Grove material and the Caretaker mesh,
        /// and renderers 1 to 3 are paired with null meshes. Nine Modifications under the same
        /// token add one piece on the platform and eight leg pieces.
        /// </summary>
        private static void AddTreebotBodyGroveRexSkin()
        {
            string bodyObjectName = "TreebotBody";
            string skinName = "GroveRex";

            try
            {
                var bodyPrefab = BodyCatalog.FindBodyPrefab(bodyObjectName);
                if (!bodyPrefab)
                {
                    InstanceLogger.LogWarning($"Failed to add \"{skinName}\" skin because \"{bodyObjectName}\" doesn't exist");
                    return;
                }

                var modelLocator = bodyPrefab.GetComponent<ModelLocator>();
                if (!modelLocator)
                {
                    InstanceLogger.LogWarning($"Failed to add \"{skinName}\" skin to \"{bodyObjectName}\" because it doesn't have \"ModelLocator\" component");
                    return;
                }

                var modelObject = modelLocator.modelTransform.gameObject;
                var skinController = modelObject.GetComponent<ModelSkinController>();
                
                if (!skinController)
                {
                    InstanceLogger.LogWarning($"Failed to add \"{skinName}\" skin to \"{bodyObjectName}\" because it doesn't have \"ModelSkinController\" component");
                    return;
                }
                
                // Indices 0 to 3 are referenced in the mesh list, while only index 0 appears in
                // the renderer list.
                var renderers = modelObject.GetComponentsInChildren<Renderer>(true);


                var skin = ScriptableObject.CreateInstance<SkinDef>();

                TryCatchThrow("Icon", () =>
                {
                    // REX icon from the bundle.
                    skin.icon = assetBundle.LoadAsset<Sprite>("Assets\\SkinMods\\GroveChildren\\Icons\\GroveRexIcon.png");
                });
        
                skin.name = skinName;
                // Key for all nine REX Modifications, and the token LanguageLoadStrings maps to
                // "Caretaker".
                skin.nameToken = "TALMERO_SKIN_GROVEREX_NAME";
                skin.rootObject = modelObject;

                TryCatchThrow("Base Skins", () =>
                {
                    // First existing REX skin becomes the base.
                    skin.baseSkins = new SkinDef[] { skinController.skins[0] };
                });
                
                TryCatchThrow("Unlockable Name", () =>
                {
                    skin.unlockableDef = null;
                });
                
                TryCatchThrow("Game Object Activations", () =>
                {
                    skin.gameObjectActivations = new SkinDef.GameObjectActivation[] { };
                });

                TryCatchThrow("Renderer Infos", () =>
                {
                    // One RendererInfo entry: the shared Grove material on renderer 0.
                    skin.rendererInfos = new CharacterModel.RendererInfo[]
                    {
                        new CharacterModel.RendererInfo
                        {
                            defaultMaterial = assetBundle.LoadAsset<Material>("Assets/Resources/Grove.mat"),
                            defaultShadowCastingMode = ShadowCastingMode.On,
                            ignoreOverlays = false,
                            renderer = renderers[0]
                        },
                    };
                });
                
                TryCatchThrow("Mesh Replacements", () =>
                {
                    // Caretaker mesh on renderer 0, then null mesh pairings for renderers 1, 2 and
                    // 3, which have no RendererInfo entries in this skin.
                    skin.meshReplacements = new SkinDef.MeshReplacement[]
                    {
                        new SkinDef.MeshReplacement
                        {
                            mesh = assetBundle.LoadAsset<Mesh>("Assets\\SkinMods\\GroveChildren\\Meshes\\Caretaker.mesh"),
                            renderer = renderers[0]
                        },
                        new SkinDef.MeshReplacement
                        {
                            mesh = null,
                            renderer = renderers[1]
                        },
                        new SkinDef.MeshReplacement
                        {
                            mesh = null,
                            renderer = renderers[2]
                        },
                        new SkinDef.MeshReplacement
                        {
                            mesh = null,
                            renderer = renderers[3]
                        },
                    };
                });     
                
                TryCatchThrow("Minion Skin Replacements", () =>
                {
                    skin.minionSkinReplacements = new SkinDef.MinionSkinReplacement[] { };
                });     
                
                TryCatchThrow("Projectile Ghost Replacements", () =>
                {
                    skin.projectileGhostReplacements = new SkinDef.ProjectileGhostReplacement[] { };
                });

                // Grows the controller array and syncs the catalog for the REX body.
                Array.Resize(ref skinController.skins, skinController.skins.Length + 1);
                skinController.skins[skinController.skins.Length - 1] = skin;
                BodyCatalog.skins[(int)BodyCatalog.FindBodyIndex(bodyPrefab)] = skinController.skins;

                // Passes the REX skin to the extension.
                TreebotBodyGroveRexSkinAdded(skin, bodyPrefab);
            }
            catch(FieldException e)
            {
                InstanceLogger.LogWarning($"Failed to add \"{skinName}\" skin to \"{bodyObjectName}\"");
                InstanceLogger.LogWarning("Field causing issue: " + e.Message);
                InstanceLogger.LogError(e.InnerException);
            }
            catch(Exception e)
            {
                InstanceLogger.LogWarning($"Failed to add \"{skinName}\" skin to \"{bodyObjectName}\"");
                InstanceLogger.LogError(e);
            }
        }

        /// <summary>
        /// Event for the Mercenary Grove skin.
        /// </summary>
        private static event EventHandler<SkinAddedArgs> MercBodyGroveMercSkinAddedEvent;
        private static void MercBodyGroveMercSkinAdded(SkinDef skinDef, GameObject bodyPrefab)
        {
            // Raised after the Merc skin is in both skin arrays.
            MercBodyGroveMercSkinAddedEvent(Instance, new SkinAddedArgs(skinDef, bodyPrefab));
        }
        /// <summary>
        /// Builds the Mercenary Grove skin. Renderers 3 and 4 both get the Merc material, which
        /// ReplaceShaders edits, plus body and sword meshes. Unlike most builders it has no base
        /// skin, so an empty skins array does not stop it. Three Modifications add two dangles and
        /// a tail.
        /// </summary>
        private static void AddMercBodyGroveMercSkin()
        {
            string bodyObjectName = "MercBody";
            string skinName = "GroveMerc";

            try
            {
                var bodyPrefab = BodyCatalog.FindBodyPrefab(bodyObjectName);
                if (!bodyPrefab)
                {
                    InstanceLogger.LogWarning($"Failed to add \"{skinName}\" skin because \"{bodyObjectName}\" doesn't exist");
                    return;
                }

                var modelLocator = bodyPrefab.GetComponent<ModelLocator>();
                if (!modelLocator)
                {
                    InstanceLogger.LogWarning($"Failed to add \"{skinName}\" skin to \"{bodyObjectName}\" because it doesn't have \"ModelLocator\" component");
                    return;
                }

                var modelObject = modelLocator.modelTransform.gameObject;
                var skinController = modelObject.GetComponent<ModelSkinController>();
                
                if (!skinController)
                {
                    InstanceLogger.LogWarning($"Failed to add \"{skinName}\" skin to \"{bodyObjectName}\" because it doesn't have \"ModelSkinController\" component");
                    return;
                }
                
                // Indices 3 and 4 are the only ones read.
                var renderers = modelObject.GetComponentsInChildren<Renderer>(true);


                var skin = ScriptableObject.CreateInstance<SkinDef>();

                TryCatchThrow("Icon", () =>
                {
                    // Merc icon from the bundle.
                    skin.icon = assetBundle.LoadAsset<Sprite>("Assets\\SkinMods\\GroveChildren\\Icons\\GroveMercIcon.png");
                });
        
                skin.name = skinName;
                // Key for the DangleLeftM, DangleRightM and TailBaseM Modifications.
                skin.nameToken = "TALMERO_SKIN_GROVEMERC_NAME";
                skin.rootObject = modelObject;

                TryCatchThrow("Base Skins", () =>
                {
                    // Empty base skins. Because the controller's skins are never indexed here,
                    // this step cannot fail on an empty array.
                    skin.baseSkins = new SkinDef[] {  };
                });
                
                TryCatchThrow("Unlockable Name", () =>
                {
                    skin.unlockableDef = null;
                });
                
                TryCatchThrow("Game Object Activations", () =>
                {
                    skin.gameObjectActivations = new SkinDef.GameObjectActivation[] { };
                });

                TryCatchThrow("Renderer Infos", () =>
                {
                    // Both entries use GroveMerc.mat with shadows on, on renderers 3 and 4.
                    skin.rendererInfos = new CharacterModel.RendererInfo[]
                    {
                        new CharacterModel.RendererInfo
                        {
                            defaultMaterial = assetBundle.LoadAsset<Material>("Assets/Resources/Merc/GroveMerc.mat"),
                            defaultShadowCastingMode = ShadowCastingMode.On,
                            ignoreOverlays = false,
                            renderer = renderers[3]
                        },
                        new CharacterModel.RendererInfo
                        {
                            defaultMaterial = assetBundle.LoadAsset<Material>("Assets/Resources/Merc/GroveMerc.mat"),
                            defaultShadowCastingMode = ShadowCastingMode.On,
                            ignoreOverlays = false,
                            renderer = renderers[4]
                        },
                    };
                });
                
                TryCatchThrow("Mesh Replacements", () =>
                {
                    // GroveMerc mesh on renderer 3 and GroveSword mesh on renderer 4, matching the
                    // renderer entries above index for index.
                    skin.meshReplacements = new SkinDef.MeshReplacement[]
                    {
                        new SkinDef.MeshReplacement
                        {
                            mesh = assetBundle.LoadAsset<Mesh>("Assets\\SkinMods\\GroveChildren\\Meshes\\GroveMerc.mesh"),
                            renderer = renderers[3]
                        },
                        new SkinDef.MeshReplacement
                        {
                            mesh = assetBundle.LoadAsset<Mesh>("Assets\\SkinMods\\GroveChildren\\Meshes\\GroveSword.mesh"),
                            renderer = renderers[4]
                        },
                    };
                });     
                
                TryCatchThrow("Minion Skin Replacements", () =>
                {
                    skin.minionSkinReplacements = new SkinDef.MinionSkinReplacement[] { };
                });     
                
                TryCatchThrow("Projectile Ghost Replacements", () =>
                {
                    skin.projectileGhostReplacements = new SkinDef.ProjectileGhostReplacement[] { };
                });

                // Appends the Merc skin to the controller and catalog.
                Array.Resize(ref skinController.skins, skinController.skins.Length + 1);
                skinController.skins[skinController.skins.Length - 1] = skin;
                BodyCatalog.skins[(int)BodyCatalog.FindBodyIndex(bodyPrefab)] = skinController.skins;

                // Notifies the extension of the Merc skin.
                MercBodyGroveMercSkinAdded(skin, bodyPrefab);
            }
            catch(FieldException e)
            {
                InstanceLogger.LogWarning($"Failed to add \"{skinName}\" skin to \"{bodyObjectName}\"");
                InstanceLogger.LogWarning("Field causing issue: " + e.Message);
                InstanceLogger.LogError(e.InnerException);
            }
            catch(Exception e)
            {
                InstanceLogger.LogWarning($"Failed to add \"{skinName}\" skin to \"{bodyObjectName}\"");
                InstanceLogger.LogError(e);
            }
        }

        /// <summary>
        /// Event for the MUL-T skin, which this file names "GroveMULT".
        /// </summary>
        private static event EventHandler<SkinAddedArgs> ToolbotBodyGroveMULTSkinAddedEvent;
        private static void ToolbotBodyGroveMULTSkinAdded(SkinDef skinDef, GameObject bodyPrefab)
        {
            // Raised without a null check, after the skin is registered.
            ToolbotBodyGroveMULTSkinAddedEvent(Instance, new SkinAddedArgs(skinDef, bodyPrefab));
        }
        /// <summary>
        /// Builds the MUL-T Grove skin. A single renderer, index 5, gets the Grove material and one
        /// replacement mesh, with the body's first skin as base. Five Modifications under the same
        /// token attach two leg dangles, two head dangles and a tail.
        /// </summary>
        private static void AddToolbotBodyGroveMULTSkin()
        {
            string bodyObjectName = "ToolbotBody";
            string skinName = "GroveMULT";

            try
            {
                var bodyPrefab = BodyCatalog.FindBodyPrefab(bodyObjectName);
                if (!bodyPrefab)
                {
                    InstanceLogger.LogWarning($"Failed to add \"{skinName}\" skin because \"{bodyObjectName}\" doesn't exist");
                    return;
                }

                var modelLocator = bodyPrefab.GetComponent<ModelLocator>();
                if (!modelLocator)
                {
                    InstanceLogger.LogWarning($"Failed to add \"{skinName}\" skin to \"{bodyObjectName}\" because it doesn't have \"ModelLocator\" component");
                    return;
                }

                var modelObject = modelLocator.modelTransform.gameObject;
                var skinController = modelObject.GetComponent<ModelSkinController>();
                
                if (!skinController)
                {
                    InstanceLogger.LogWarning($"Failed to add \"{skinName}\" skin to \"{bodyObjectName}\" because it doesn't have \"ModelSkinController\" component");
                    return;
                }
                
                // Only index 5 is read, so the model needs at least six renderers.
                var renderers = modelObject.GetComponentsInChildren<Renderer>(true);


                var skin = ScriptableObject.CreateInstance<SkinDef>();

                TryCatchThrow("Icon", () =>
                {
                    // MUL-T icon from the bundle.
                    skin.icon = assetBundle.LoadAsset<Sprite>("Assets\\SkinMods\\GroveChildren\\Icons\\GroveMULTIcon.png");
                });
        
                skin.name = skinName;
                // Key for the five MUL-T Modifications. LanguageLoadStrings maps it to a lowercase
                // display name.
                skin.nameToken = "TALMERO_SKIN_GROVEMULT_NAME";
                skin.rootObject = modelObject;

                TryCatchThrow("Base Skins", () =>
                {
                    // First existing MUL-T skin becomes the base.
                    skin.baseSkins = new SkinDef[] { skinController.skins[0] };
                });
                
                TryCatchThrow("Unlockable Name", () =>
                {
                    skin.unlockableDef = null;
                });
                
                TryCatchThrow("Game Object Activations", () =>
                {
                    skin.gameObjectActivations = new SkinDef.GameObjectActivation[] { };
                });

                TryCatchThrow("Renderer Infos", () =>
                {
                    // One RendererInfo entry: the Grove material on renderer 5.
                    skin.rendererInfos = new CharacterModel.RendererInfo[]
                    {
                        new CharacterModel.RendererInfo
                        {
                            defaultMaterial = assetBundle.LoadAsset<Material>("Assets/Resources/Grove.mat"),
                            defaultShadowCastingMode = ShadowCastingMode.On,
                            ignoreOverlays = false,
                            renderer = renderers[5]
                        },
                    };
                });
                
                TryCatchThrow("Mesh Replacements", () =>
                {
                    // Replaces renderer 5's mesh, the same renderer the material entry targets.
                    skin.meshReplacements = new SkinDef.MeshReplacement[]
                    {
                        new SkinDef.MeshReplacement
                        {
                            mesh = assetBundle.LoadAsset<Mesh>("Assets\\SkinMods\\GroveChildren\\Meshes\\GroveBoyMULT.mesh"),
                            renderer = renderers[5]
                        },
                    };
                });     
                
                TryCatchThrow("Minion Skin Replacements", () =>
                {
                    skin.minionSkinReplacements = new SkinDef.MinionSkinReplacement[] { };
                });     
                
                TryCatchThrow("Projectile Ghost Replacements", () =>
                {
                    skin.projectileGhostReplacements = new SkinDef.ProjectileGhostReplacement[] { };
                });

                // Grows the MUL-T skins by one and syncs the catalog entry.
                Array.Resize(ref skinController.skins, skinController.skins.Length + 1);
                skinController.skins[skinController.skins.Length - 1] = skin;
                BodyCatalog.skins[(int)BodyCatalog.FindBodyIndex(bodyPrefab)] = skinController.skins;

                // Notifies the extension of the MUL-T skin.
                ToolbotBodyGroveMULTSkinAdded(skin, bodyPrefab);
            }
            catch(FieldException e)
            {
                InstanceLogger.LogWarning($"Failed to add \"{skinName}\" skin to \"{bodyObjectName}\"");
                InstanceLogger.LogWarning("Field causing issue: " + e.Message);
                InstanceLogger.LogError(e.InnerException);
            }
            catch(Exception e)
            {
                InstanceLogger.LogWarning($"Failed to add \"{skinName}\" skin to \"{bodyObjectName}\"");
                InstanceLogger.LogError(e);
            }
        }

        /// <summary>
        /// Runs one field-filling step and converts any exception into a FieldException whose
        /// Message is the given label and whose InnerException is the original. The builders then
        /// log which field failed. A null action is skipped by the null-conditional invoke, so no
        /// exception is thrown for it.
        /// </summary>
        private static void TryCatchThrow(string message, Action action)
        {
            try
            {
                action?.Invoke();
            }
            catch(Exception e)
            {
                // Wrapping loses nothing: the original exception, with its stack trace, is kept as
                // InnerException, and the catch blocks log that.
                throw new FieldException(message, e);
            }
        }

        /// <summary>
        /// Payload of every skin-added event: the new SkinDef and the body prefab it was added to.
        /// Both are read-only after construction. onSkinAdded uses only skinDef.
        /// </summary>
        public class SkinAddedArgs : EventArgs
        {
            public SkinDef skinDef { get; }
            public GameObject bodyPrefab { get; }

            public SkinAddedArgs(SkinDef newSkinDef, GameObject newGameObject)
            {
                skinDef = newSkinDef;
                bodyPrefab = newGameObject;
            }
        }
    
        /// <summary>
        /// Connects the plugin to the DynamicSkinManager. It hooks SkinDef.Apply at startup, and
        /// after the bundle loads it builds the list of prefab attachments with their DynamicBone
        /// settings. During catalog setup it forwards each new SkinDef to the manager. The plugin
        /// reaches it through the four lifecycle delegates.
        /// </summary>
        public class DynamicSkinExtension
        {
            /// <summary>
            /// One field per attached prefab, 37 in all, grouped by skin. Each is created in
            /// InitializeModifications, given its DynamicBoneData in InitializeDynamicBones, and
            /// handed to the manager in AddModificationsToList. All three steps must run in that
            /// order.
            /// </summary>
            private RuneFoxMods.DynamicSkins.Modification GroveHuntressDynamicTailModification;
            private RuneFoxMods.DynamicSkins.Modification GroveHuntressDynamicDangleRModification;
            private RuneFoxMods.DynamicSkins.Modification GroveHuntressDynamicDangleLModification;
            private RuneFoxMods.DynamicSkins.Modification GroveEngineerTailEModification;
            private RuneFoxMods.DynamicSkins.Modification GroveEngineerRDangleModification;
            private RuneFoxMods.DynamicSkins.Modification GroveEngineerLDangleModification;
            private RuneFoxMods.DynamicSkins.Modification GroveEngineerstomachJiggleModification;
            private RuneFoxMods.DynamicSkins.Modification WispHeadDModification;
            private RuneFoxMods.DynamicSkins.Modification GroveAcridTailBaseModification;
            private RuneFoxMods.DynamicSkins.Modification GroveAcridDangleBaseModification;
            private RuneFoxMods.DynamicSkins.Modification GroveLoaderDangleLeftModification;
            private RuneFoxMods.DynamicSkins.Modification GroveLoaderDangleRightModification;
            private RuneFoxMods.DynamicSkins.Modification GroveLoaderTailBaseLoaderModification;
            private RuneFoxMods.DynamicSkins.Modification GroveLoaderChainBaseModification;
            private RuneFoxMods.DynamicSkins.Modification GroveCaptainDangleLeftBottomModification;
            private RuneFoxMods.DynamicSkins.Modification GroveCaptainDangleLeftTopModification;
            private RuneFoxMods.DynamicSkins.Modification GroveCaptainDangleRightBottomModification;
            private RuneFoxMods.DynamicSkins.Modification GroveCaptainDangleRightTopModification;
            private RuneFoxMods.DynamicSkins.Modification GroveCaptainGunDynamicModification;
            private RuneFoxMods.DynamicSkins.Modification GroveCaptainTailBaseCaptainModification;
            private RuneFoxMods.DynamicSkins.Modification GroveRexChildDynamicModification;
            private RuneFoxMods.DynamicSkins.Modification GroveRexDynamicLegBottomBLModification;
            private RuneFoxMods.DynamicSkins.Modification GroveRexDynamicLegBottomBRModification;
            private RuneFoxMods.DynamicSkins.Modification GroveRexDynamicLegBottomFLModification;
            private RuneFoxMods.DynamicSkins.Modification GroveRexDynamicLegBottomFRModification;
            private RuneFoxMods.DynamicSkins.Modification GroveRexDynamicLegTopBLModification;
            private RuneFoxMods.DynamicSkins.Modification GroveRexDynamicLegTopBRModification;
            private RuneFoxMods.DynamicSkins.Modification GroveRexDynamicLegTopFLModification;
            private RuneFoxMods.DynamicSkins.Modification GroveRexDynamicLegTopFRModification;
            private RuneFoxMods.DynamicSkins.Modification GroveMercDangleLeftMModification;
            private RuneFoxMods.DynamicSkins.Modification GroveMercDangleRightMModification;
            private RuneFoxMods.DynamicSkins.Modification GroveMercTailBaseMModification;
            private RuneFoxMods.DynamicSkins.Modification GroveMULTDangleLegLModification;
            private RuneFoxMods.DynamicSkins.Modification GroveMULTDangleLegRModification;
            private RuneFoxMods.DynamicSkins.Modification GroveMULTDangleMLModification;
            private RuneFoxMods.DynamicSkins.Modification GroveMULTDangleMRModification;
            private RuneFoxMods.DynamicSkins.Modification GroveMULTTailBaseMUModification;

            /// <summary>
            /// Runs from the plugin's BeforeStart, before the bundle is loaded. It gives the
            /// manager a logger, then routes SkinDef.Apply through the manager so it can act
            /// whenever a skin is applied to a model.
            /// </summary>
            internal void BeforeStart()
            {
                // Instance is already set when this runs, because Start assigns it first, so the
                // manager receives a non-null logger.
                _DynamicSkinManager.InstanceLogger = InstanceLogger;

                // The delegate signature passes the original Apply as the first argument, then the
                // SkinDef and the target GameObject. That lets SkinDefApply call the original and
                // add its own work.
                Hook SkinDefApplyHook = new Hook(typeof(SkinDef).GetMethod("Apply"), (Action<Action<SkinDef, GameObject>, SkinDef, GameObject>)_DynamicSkinManager.SkinDefApply);
                SkinDefApplyHook.Apply();
            }

            /// <summary>
            /// Order is required: the Modifications must exist before their dynamicBoneData can be
            /// set. Both must be done before the manager is handed the finished objects.
            /// </summary>
            internal void AfterStart()
            {
                InitializeModifications();
                InitializeDynamicBones();
                AddModificationsToList();
            }

            /// <summary>
            /// Subscribes the static onSkinAdded to nine skin events, one for each builder except
            /// the stationary turret. This must happen before BodyCatalogInit runs the builders,
            /// which is why it is triggered from BeforeBodyCatalogInit.
            /// </summary>
            internal void BeforeBodyCatalogInit()
            {
                GroveChildrenPlugin.HuntressBodyGroveHuntressDynamicSkinAddedEvent += onSkinAdded;
                GroveChildrenPlugin.EngiBodyGroveEngineerSkinAddedEvent += onSkinAdded;
                GroveChildrenPlugin.EngiWalkerTurretBodyWispSkinAddedEvent += onSkinAdded;
                GroveChildrenPlugin.CrocoBodyGroveAcridSkinAddedEvent += onSkinAdded;
                GroveChildrenPlugin.LoaderBodyGroveLoaderSkinAddedEvent += onSkinAdded;
                GroveChildrenPlugin.CaptainBodyGroveCaptainSkinAddedEvent += onSkinAdded;
                GroveChildrenPlugin.TreebotBodyGroveRexSkinAddedEvent += onSkinAdded;
                GroveChildrenPlugin.MercBodyGroveMercSkinAddedEvent += onSkinAdded;
                GroveChildrenPlugin.ToolbotBodyGroveMULTSkinAddedEvent += onSkinAdded;
            }

            /// <summary>
            /// Called after all builders finish. The body is empty.
            /// </summary>
            internal void AfterBodyCatalogInit()
            {

            }

            /// <summary>
            /// Creates one Modification per prefab to attach. Each names the bundle prefab, the
            /// bone or transform it is parented under, the body, the skin's name token and a
            /// renderer index, with makeRendererInactive set to true for every entry. The skinName
            /// values are the same tokens the builders put in nameToken, which is how a
            /// Modification is matched to its SkinDef.
            /// </summary>
            private void InitializeModifications()
            {
                // Huntress tail, parented under "base". The rendererIndex 71 is repeated later as
                // the second argument to AddModification for this same object.
                GroveHuntressDynamicTailModification = new RuneFoxMods.DynamicSkins.Modification(
                    objectToAdd: "Tail.prefab",
                    parentName: "base",
                    bodyName: "HuntressBody",
                    skinName: "TALMERO_SKIN_GROVEHUNTRESSDYNAMIC_NAME",
                    rendererIndex: 71,
                    makeRendererInactive: true,
                    assetBundle: GroveChildrenPlugin.assetBundle
                );
                // The two Huntress dangles share the "head" parent and differ only in prefab name
                // and renderer index, 44 and 39.
                GroveHuntressDynamicDangleRModification = new RuneFoxMods.DynamicSkins.Modification(
                    objectToAdd: "DangleR.prefab",
                    parentName: "head",
                    bodyName: "HuntressBody",
                    skinName: "TALMERO_SKIN_GROVEHUNTRESSDYNAMIC_NAME",
                    rendererIndex: 44,
                    makeRendererInactive: true,
                    assetBundle: GroveChildrenPlugin.assetBundle
                );
                GroveHuntressDynamicDangleLModification = new RuneFoxMods.DynamicSkins.Modification(
                    objectToAdd: "DangleL.prefab",
                    parentName: "head",
                    bodyName: "HuntressBody",
                    skinName: "TALMERO_SKIN_GROVEHUNTRESSDYNAMIC_NAME",
                    rendererIndex: 39,
                    makeRendererInactive: true,
                    assetBundle: GroveChildrenPlugin.assetBundle
                );
                // Engineer pieces: a tail under "base", two dangles under "chest" and one under
                // "stomach", all keyed by the Engineer token.
                GroveEngineerTailEModification = new RuneFoxMods.DynamicSkins.Modification(
                    objectToAdd: "TailE.prefab",
                    parentName: "base",
                    bodyName: "EngiBody",
                    skinName: "TALMERO_SKIN_GROVEENGINEER_NAME",
                    rendererIndex: 90,
                    makeRendererInactive: true,
                    assetBundle: GroveChildrenPlugin.assetBundle
                );
                GroveEngineerRDangleModification = new RuneFoxMods.DynamicSkins.Modification(
                    objectToAdd: "RDangle.prefab",
                    parentName: "chest",
                    bodyName: "EngiBody",
                    skinName: "TALMERO_SKIN_GROVEENGINEER_NAME",
                    rendererIndex: 64,
                    makeRendererInactive: true,
                    assetBundle: GroveChildrenPlugin.assetBundle
                );
                GroveEngineerLDangleModification = new RuneFoxMods.DynamicSkins.Modification(
                    objectToAdd: "LDangle.prefab",
                    parentName: "chest",
                    bodyName: "EngiBody",
                    skinName: "TALMERO_SKIN_GROVEENGINEER_NAME",
                    rendererIndex: 70,
                    makeRendererInactive: true,
                    assetBundle: GroveChildrenPlugin.assetBundle
                );
                GroveEngineerstomachJiggleModification = new RuneFoxMods.DynamicSkins.Modification(
                    objectToAdd: "stomachJiggle.prefab",
                    parentName: "stomach",
                    bodyName: "EngiBody",
                    skinName: "TALMERO_SKIN_GROVEENGINEER_NAME",
                    rendererIndex: 76,
                    makeRendererInactive: true,
                    assetBundle: GroveChildrenPlugin.assetBundle
                );
                // The walker turret's parent name is "Head", capitalised, unlike the lowercase
                // "head" used on other bodies. The name is passed as written.
                WispHeadDModification = new RuneFoxMods.DynamicSkins.Modification(
                    objectToAdd: "HeadD.prefab",
                    parentName: "Head",
                    bodyName: "EngiWalkerTurretBody",
                    skinName: "TALMERO_SKIN_WISP_NAME",
                    rendererIndex: 15,
                    makeRendererInactive: true,
                    assetBundle: GroveChildrenPlugin.assetBundle
                );
                // Acrid's tail is parented under "hip", and its dangle under "head".
                GroveAcridTailBaseModification = new RuneFoxMods.DynamicSkins.Modification(
                    objectToAdd: "TailBase.prefab",
                    parentName: "hip",
                    bodyName: "CrocoBody",
                    skinName: "TALMERO_SKIN_GROVEACRID_NAME",
                    rendererIndex: 24,
                    makeRendererInactive: true,
                    assetBundle: GroveChildrenPlugin.assetBundle
                );
                GroveAcridDangleBaseModification = new RuneFoxMods.DynamicSkins.Modification(
                    objectToAdd: "DangleBase.prefab",
                    parentName: "head",
                    bodyName: "CrocoBody",
                    skinName: "TALMERO_SKIN_GROVEACRID_NAME",
                    rendererIndex: 43,
                    makeRendererInactive: true,
                    assetBundle: GroveChildrenPlugin.assetBundle
                );
                // Loader pieces: two dangles under "head", a tail under "pelvis", and a chain
                // under the mech lower arm. The rendererIndex 126 on the tail is the largest in
                // this list.
                GroveLoaderDangleLeftModification = new RuneFoxMods.DynamicSkins.Modification(
                    objectToAdd: "DangleLeft.prefab",
                    parentName: "head",
                    bodyName: "LoaderBody",
                    skinName: "TALMERO_SKIN_GROVELOADER_NAME",
                    rendererIndex: 30,
                    makeRendererInactive: true,
                    assetBundle: GroveChildrenPlugin.assetBundle
                );
                GroveLoaderDangleRightModification = new RuneFoxMods.DynamicSkins.Modification(
                    objectToAdd: "DangleRight.prefab",
                    parentName: "head",
                    bodyName: "LoaderBody",
                    skinName: "TALMERO_SKIN_GROVELOADER_NAME",
                    rendererIndex: 35,
                    makeRendererInactive: true,
                    assetBundle: GroveChildrenPlugin.assetBundle
                );
                GroveLoaderTailBaseLoaderModification = new RuneFoxMods.DynamicSkins.Modification(
                    objectToAdd: "TailBaseLoader.prefab",
                    parentName: "pelvis",
                    bodyName: "LoaderBody",
                    skinName: "TALMERO_SKIN_GROVELOADER_NAME",
                    rendererIndex: 126,
                    makeRendererInactive: true,
                    assetBundle: GroveChildrenPlugin.assetBundle
                );
                // The chain's parent name contains dots, "mech.lower_arm.l", and is passed as a
                // single string.
                GroveLoaderChainBaseModification = new RuneFoxMods.DynamicSkins.Modification(
                    objectToAdd: "ChainBase.prefab",
                    parentName: "mech.lower_arm.l",
                    bodyName: "LoaderBody",
                    skinName: "TALMERO_SKIN_GROVELOADER_NAME",
                    rendererIndex: 63,
                    makeRendererInactive: true,
                    assetBundle: GroveChildrenPlugin.assetBundle
                );
                // Captain pieces: four dangles under "head", a gun piece under "hand.l", and a
                // tail under "stomach".
                GroveCaptainDangleLeftBottomModification = new RuneFoxMods.DynamicSkins.Modification(
                    objectToAdd: "DangleLeftBottom.prefab",
                    parentName: "head",
                    bodyName: "CaptainBody",
                    skinName: "TALMERO_SKIN_GROVECAPTAIN_NAME",
                    rendererIndex: 27,
                    makeRendererInactive: true,
                    assetBundle: GroveChildrenPlugin.assetBundle
                );
                GroveCaptainDangleLeftTopModification = new RuneFoxMods.DynamicSkins.Modification(
                    objectToAdd: "DangleLeftTop.prefab",
                    parentName: "head",
                    bodyName: "CaptainBody",
                    skinName: "TALMERO_SKIN_GROVECAPTAIN_NAME",
                    rendererIndex: 15,
                    makeRendererInactive: true,
                    assetBundle: GroveChildrenPlugin.assetBundle
                );
                GroveCaptainDangleRightBottomModification = new RuneFoxMods.DynamicSkins.Modification(
                    objectToAdd: "DangleRightBottom.prefab",
                    parentName: "head",
                    bodyName: "CaptainBody",
                    skinName: "TALMERO_SKIN_GROVECAPTAIN_NAME",
                    rendererIndex: 32,
                    makeRendererInactive: true,
                    assetBundle: GroveChildrenPlugin.assetBundle
                );
                GroveCaptainDangleRightTopModification = new RuneFoxMods.DynamicSkins.Modification(
                    objectToAdd: "DangleRightTop.prefab",
                    parentName: "head",
                    bodyName: "CaptainBody",
                    skinName: "TALMERO_SKIN_GROVECAPTAIN_NAME",
                    rendererIndex: 21,
                    makeRendererInactive: true,
                    assetBundle: GroveChildrenPlugin.assetBundle
                );
                GroveCaptainGunDynamicModification = new RuneFoxMods.DynamicSkins.Modification(
                    objectToAdd: "GunDynamic.prefab",
                    parentName: "hand.l",
                    bodyName: "CaptainBody",
                    skinName: "TALMERO_SKIN_GROVECAPTAIN_NAME",
                    rendererIndex: 8,
                    makeRendererInactive: true,
                    assetBundle: GroveChildrenPlugin.assetBundle
                );
                GroveCaptainTailBaseCaptainModification = new RuneFoxMods.DynamicSkins.Modification(
                    objectToAdd: "TailBaseCaptain.prefab",
                    parentName: "stomach",
                    bodyName: "CaptainBody",
                    skinName: "TALMERO_SKIN_GROVECAPTAIN_NAME",
                    rendererIndex: 69,
                    makeRendererInactive: true,
                    assetBundle: GroveChildrenPlugin.assetBundle
                );
                // REX pieces: one under "PlatformBase" and eight leg pieces, each parented under a
                // Foot or Calf transform for one of the front or back, left or right legs.
                GroveRexChildDynamicModification = new RuneFoxMods.DynamicSkins.Modification(
                    objectToAdd: "ChildDynamic.prefab",
                    parentName: "PlatformBase",
                    bodyName: "TreebotBody",
                    skinName: "TALMERO_SKIN_GROVEREX_NAME",
                    rendererIndex: 94,
                    makeRendererInactive: true,
                    assetBundle: GroveChildrenPlugin.assetBundle
                );
                GroveRexDynamicLegBottomBLModification = new RuneFoxMods.DynamicSkins.Modification(
                    objectToAdd: "DynamicLegBottomBL.prefab",
                    parentName: "Foot.Back.l",
                    bodyName: "TreebotBody",
                    skinName: "TALMERO_SKIN_GROVEREX_NAME",
                    rendererIndex: 15,
                    makeRendererInactive: true,
                    assetBundle: GroveChildrenPlugin.assetBundle
                );
                GroveRexDynamicLegBottomBRModification = new RuneFoxMods.DynamicSkins.Modification(
                    objectToAdd: "DynamicLegBottomBR.prefab",
                    parentName: "Foot.Back.r",
                    bodyName: "TreebotBody",
                    skinName: "TALMERO_SKIN_GROVEREX_NAME",
                    rendererIndex: 25,
                    makeRendererInactive: true,
                    assetBundle: GroveChildrenPlugin.assetBundle
                );
                GroveRexDynamicLegBottomFLModification = new RuneFoxMods.DynamicSkins.Modification(
                    objectToAdd: "DynamicLegBottomFL.prefab",
                    parentName: "Foot.Front.l",
                    bodyName: "TreebotBody",
                    skinName: "TALMERO_SKIN_GROVEREX_NAME",
                    rendererIndex: 9,
                    makeRendererInactive: true,
                    assetBundle: GroveChildrenPlugin.assetBundle
                );
                GroveRexDynamicLegBottomFRModification = new RuneFoxMods.DynamicSkins.Modification(
                    objectToAdd: "DynamicLegBottomFR.prefab",
                    parentName: "Foot.Front.r",
                    bodyName: "TreebotBody",
                    skinName: "TALMERO_SKIN_GROVEREX_NAME",
                    rendererIndex: 20,
                    makeRendererInactive: true,
                    assetBundle: GroveChildrenPlugin.assetBundle
                );
                GroveRexDynamicLegTopBLModification = new RuneFoxMods.DynamicSkins.Modification(
                    objectToAdd: "DynamicLegTopBL.prefab",
                    parentName: "Calf.Back.l",
                    bodyName: "TreebotBody",
                    skinName: "TALMERO_SKIN_GROVEREX_NAME",
                    rendererIndex: 13,
                    makeRendererInactive: true,
                    assetBundle: GroveChildrenPlugin.assetBundle
                );
                GroveRexDynamicLegTopBRModification = new RuneFoxMods.DynamicSkins.Modification(
                    objectToAdd: "DynamicLegTopBR.prefab",
                    parentName: "Calf.Back.r",
                    bodyName: "TreebotBody",
                    skinName: "TALMERO_SKIN_GROVEREX_NAME",
                    rendererIndex: 23,
                    makeRendererInactive: true,
                    assetBundle: GroveChildrenPlugin.assetBundle
                );
                GroveRexDynamicLegTopFLModification = new RuneFoxMods.DynamicSkins.Modification(
                    objectToAdd: "DynamicLegTopFL.prefab",
                    parentName: "Calf.Front.l",
                    bodyName: "TreebotBody",
                    skinName: "TALMERO_SKIN_GROVEREX_NAME",
                    rendererIndex: 10,
                    makeRendererInactive: true,
                    assetBundle: GroveChildrenPlugin.assetBundle
                );
                GroveRexDynamicLegTopFRModification = new RuneFoxMods.DynamicSkins.Modification(
                    objectToAdd: "DynamicLegTopFR.prefab",
                    parentName: "Calf.Front.r",
                    bodyName: "TreebotBody",
                    skinName: "TALMERO_SKIN_GROVEREX_NAME",
                    rendererIndex: 18,
                    makeRendererInactive: true,
                    assetBundle: GroveChildrenPlugin.assetBundle
                );
                // Merc pieces: two dangles under "head" and a tail under "pelvis".
                GroveMercDangleLeftMModification = new RuneFoxMods.DynamicSkins.Modification(
                    objectToAdd: "DangleLeftM.prefab",
                    parentName: "head",
                    bodyName: "MercBody",
                    skinName: "TALMERO_SKIN_GROVEMERC_NAME",
                    rendererIndex: 31,
                    makeRendererInactive: true,
                    assetBundle: GroveChildrenPlugin.assetBundle
                );
                GroveMercDangleRightMModification = new RuneFoxMods.DynamicSkins.Modification(
                    objectToAdd: "DangleRightM.prefab",
                    parentName: "head",
                    bodyName: "MercBody",
                    skinName: "TALMERO_SKIN_GROVEMERC_NAME",
                    rendererIndex: 35,
                    makeRendererInactive: true,
                    assetBundle: GroveChildrenPlugin.assetBundle
                );
                GroveMercTailBaseMModification = new RuneFoxMods.DynamicSkins.Modification(
                    objectToAdd: "TailBaseM.prefab",
                    parentName: "pelvis",
                    bodyName: "MercBody",
                    skinName: "TALMERO_SKIN_GROVEMERC_NAME",
                    rendererIndex: 80,
                    makeRendererInactive: true,
                    assetBundle: GroveChildrenPlugin.assetBundle
                );
                // MUL-T pieces: three under "chest" (two leg dangles and the tail) and two under
                // "head".
                GroveMULTDangleLegLModification = new RuneFoxMods.DynamicSkins.Modification(
                    objectToAdd: "DangleLegL.prefab",
                    parentName: "chest",
                    bodyName: "ToolbotBody",
                    skinName: "TALMERO_SKIN_GROVEMULT_NAME",
                    rendererIndex: 69,
                    makeRendererInactive: true,
                    assetBundle: GroveChildrenPlugin.assetBundle
                );
                GroveMULTDangleLegRModification = new RuneFoxMods.DynamicSkins.Modification(
                    objectToAdd: "DangleLegR.prefab",
                    parentName: "chest",
                    bodyName: "ToolbotBody",
                    skinName: "TALMERO_SKIN_GROVEMULT_NAME",
                    rendererIndex: 71,
                    makeRendererInactive: true,
                    assetBundle: GroveChildrenPlugin.assetBundle
                );
                GroveMULTDangleMLModification = new RuneFoxMods.DynamicSkins.Modification(
                    objectToAdd: "DangleML.prefab",
                    parentName: "head",
                    bodyName: "ToolbotBody",
                    skinName: "TALMERO_SKIN_GROVEMULT_NAME",
                    rendererIndex: 28,
                    makeRendererInactive: true,
                    assetBundle: GroveChildrenPlugin.assetBundle
                );
                GroveMULTDangleMRModification = new RuneFoxMods.DynamicSkins.Modification(
                    objectToAdd: "DangleMR.prefab",
                    parentName: "head",
                    bodyName: "ToolbotBody",
                    skinName: "TALMERO_SKIN_GROVEMULT_NAME",
                    rendererIndex: 33,
                    makeRendererInactive: true,
                    assetBundle: GroveChildrenPlugin.assetBundle
                );
                GroveMULTTailBaseMUModification = new RuneFoxMods.DynamicSkins.Modification(
                    objectToAdd: "TailBaseMU.prefab",
                    parentName: "chest",
                    bodyName: "ToolbotBody",
                    skinName: "TALMERO_SKIN_GROVEMULT_NAME",
                    rendererIndex: 65,
                    makeRendererInactive: true,
                    assetBundle: GroveChildrenPlugin.assetBundle
                );
            }

            /// <summary>
            /// Assigns DynamicBone settings to every Modification created in
            /// InitializeModifications, which must have run first. Otherwise each assignment throws
            /// a NullReferenceException on a null field. dynamicBoneName names the bone in the
            /// attached prefab. Every entry uses null distributions, zero gravity, zero vectors
            /// except one, and empty collider and exclusion lists.
            /// </summary>
            private void InitializeDynamicBones()
            {
                // Tail settings: elasticity 0.037, damping 0.016, stiffness 0.001. The same three
                // values are reused for the Acrid, Loader, Captain, Merc and MUL-T tails, so
                // changing them here changes only the Huntress tail.
                GroveHuntressDynamicTailModification.dynamicBoneData = new RuneFoxMods.DynamicSkins.DynamicBoneData(
                    dynamicBoneName: "Tail",
                    elasticity: 0.037f,
                    elasticityDistribution: null,
                    damping: 0.016f,
                    dampingDistribution: null,
                    stiffness: 0.001f,
                    stiffnessDistribution: null,
                    inertia: 0f,
                    inertiaDistribution: null,
                    radius: 0f,
                    radiusDistribution: null,
                    gravity: 0f,
                    initialAttractionDebug: new Vector3(0f, 0f, 0f),
                    initialRotationDebug: new Vector3(0f, 0f, 0f),
                    initialRotationOffsetDebug: new Vector3(0f, 0f, 0f),
                    dynamicBoneColliderDataList: new List<RuneFoxMods.DynamicSkins.DynamicBoneColliderData>(),
                    exclusionList: new List<string>(),
                    freezeAxis: DynamicBone.FreezeAxis.None
                );
                // The two Huntress dangles are the only entries with a non-zero radius, 0.03.
                // Otherwise they match each other exactly.
                GroveHuntressDynamicDangleRModification.dynamicBoneData = new RuneFoxMods.DynamicSkins.DynamicBoneData(
                    dynamicBoneName: "DangleR",
                    elasticity: 0.027f,
                    elasticityDistribution: null,
                    damping: 0.01f,
                    dampingDistribution: null,
                    stiffness: 0f,
                    stiffnessDistribution: null,
                    inertia: 0f,
                    inertiaDistribution: null,
                    radius: 0.03f,
                    radiusDistribution: null,
                    gravity: 0f,
                    initialAttractionDebug: new Vector3(0f, 0f, 0f),
                    initialRotationDebug: new Vector3(0f, 0f, 0f),
                    initialRotationOffsetDebug: new Vector3(0f, 0f, 0f),
                    dynamicBoneColliderDataList: new List<RuneFoxMods.DynamicSkins.DynamicBoneColliderData>(),
                    exclusionList: new List<string>(),
                    freezeAxis: DynamicBone.FreezeAxis.None
                );
                GroveHuntressDynamicDangleLModification.dynamicBoneData = new RuneFoxMods.DynamicSkins.DynamicBoneData(
                    dynamicBoneName: "DangleL",
                    elasticity: 0.027f,
                    elasticityDistribution: null,
                    damping: 0.01f,
                    dampingDistribution: null,
                    stiffness: 0f,
                    stiffnessDistribution: null,
                    inertia: 0f,
                    inertiaDistribution: null,
                    radius: 0.03f,
                    radiusDistribution: null,
                    gravity: 0f,
                    initialAttractionDebug: new Vector3(0f, 0f, 0f),
                    initialRotationDebug: new Vector3(0f, 0f, 0f),
                    initialRotationOffsetDebug: new Vector3(0f, 0f, 0f),
                    dynamicBoneColliderDataList: new List<RuneFoxMods.DynamicSkins.DynamicBoneColliderData>(),
                    exclusionList: new List<string>(),
                    freezeAxis: DynamicBone.FreezeAxis.None
                );
                // The Engineer tail is the one tail that does not use the shared tail values. It
                // has higher elasticity, 0.077, and stiffness 0.05.
                GroveEngineerTailEModification.dynamicBoneData = new RuneFoxMods.DynamicSkins.DynamicBoneData(
                    dynamicBoneName: "TailE",
                    elasticity: 0.077f,
                    elasticityDistribution: null,
                    damping: 0.017f,
                    dampingDistribution: null,
                    stiffness: 0.05f,
                    stiffnessDistribution: null,
                    inertia: 0f,
                    inertiaDistribution: null,
                    radius: 0f,
                    radiusDistribution: null,
                    gravity: 0f,
                    initialAttractionDebug: new Vector3(0f, 0f, 0f),
                    initialRotationDebug: new Vector3(0f, 0f, 0f),
                    initialRotationOffsetDebug: new Vector3(0f, 0f, 0f),
                    dynamicBoneColliderDataList: new List<RuneFoxMods.DynamicSkins.DynamicBoneColliderData>(),
                    exclusionList: new List<string>(),
                    freezeAxis: DynamicBone.FreezeAxis.None
                );
                // Common dangle values: elasticity 0.044, damping 0.017, stiffness 0.028. They are
                // shared by both Engineer dangles, the Acrid dangle, both Loader dangles, all four
                // Captain dangles and the two MUL-T head dangles.
                GroveEngineerRDangleModification.dynamicBoneData = new RuneFoxMods.DynamicSkins.DynamicBoneData(
                    dynamicBoneName: "RDangle",
                    elasticity: 0.044f,
                    elasticityDistribution: null,
                    damping: 0.017f,
                    dampingDistribution: null,
                    stiffness: 0.028f,
                    stiffnessDistribution: null,
                    inertia: 0f,
                    inertiaDistribution: null,
                    radius: 0f,
                    radiusDistribution: null,
                    gravity: 0f,
                    initialAttractionDebug: new Vector3(0f, 0f, 0f),
                    initialRotationDebug: new Vector3(0f, 0f, 0f),
                    initialRotationOffsetDebug: new Vector3(0f, 0f, 0f),
                    dynamicBoneColliderDataList: new List<RuneFoxMods.DynamicSkins.DynamicBoneColliderData>(),
                    exclusionList: new List<string>(),
                    freezeAxis: DynamicBone.FreezeAxis.None
                );
                GroveEngineerLDangleModification.dynamicBoneData = new RuneFoxMods.DynamicSkins.DynamicBoneData(
                    dynamicBoneName: "LDangle",
                    elasticity: 0.044f,
                    elasticityDistribution: null,
                    damping: 0.017f,
                    dampingDistribution: null,
                    stiffness: 0.028f,
                    stiffnessDistribution: null,
                    inertia: 0f,
                    inertiaDistribution: null,
                    radius: 0f,
                    radiusDistribution: null,
                    gravity: 0f,
                    initialAttractionDebug: new Vector3(0f, 0f, 0f),
                    initialRotationDebug: new Vector3(0f, 0f, 0f),
                    initialRotationOffsetDebug: new Vector3(0f, 0f, 0f),
                    dynamicBoneColliderDataList: new List<RuneFoxMods.DynamicSkins.DynamicBoneColliderData>(),
                    exclusionList: new List<string>(),
                    freezeAxis: DynamicBone.FreezeAxis.None
                );
                // The stomach piece has stiffness 0, with lower elasticity, 0.02, and slightly
                // higher damping, 0.023, than the dangles.
                GroveEngineerstomachJiggleModification.dynamicBoneData = new RuneFoxMods.DynamicSkins.DynamicBoneData(
                    dynamicBoneName: "stomachJiggle",
                    elasticity: 0.02f,
                    elasticityDistribution: null,
                    damping: 0.023f,
                    dampingDistribution: null,
                    stiffness: 0f,
                    stiffnessDistribution: null,
                    inertia: 0f,
                    inertiaDistribution: null,
                    radius: 0f,
                    radiusDistribution: null,
                    gravity: 0f,
                    initialAttractionDebug: new Vector3(0f, 0f, 0f),
                    initialRotationDebug: new Vector3(0f, 0f, 0f),
                    initialRotationOffsetDebug: new Vector3(0f, 0f, 0f),
                    dynamicBoneColliderDataList: new List<RuneFoxMods.DynamicSkins.DynamicBoneColliderData>(),
                    exclusionList: new List<string>(),
                    freezeAxis: DynamicBone.FreezeAxis.None
                );
                // The walker turret's head piece uses 0.1 for elasticity, damping and stiffness
                // alike.
                WispHeadDModification.dynamicBoneData = new RuneFoxMods.DynamicSkins.DynamicBoneData(
                    dynamicBoneName: "HeadD",
                    elasticity: 0.1f,
                    elasticityDistribution: null,
                    damping: 0.1f,
                    dampingDistribution: null,
                    stiffness: 0.1f,
                    stiffnessDistribution: null,
                    inertia: 0f,
                    inertiaDistribution: null,
                    radius: 0f,
                    radiusDistribution: null,
                    gravity: 0f,
                    initialAttractionDebug: new Vector3(0f, 0f, 0f),
                    initialRotationDebug: new Vector3(0f, 0f, 0f),
                    initialRotationOffsetDebug: new Vector3(0f, 0f, 0f),
                    dynamicBoneColliderDataList: new List<RuneFoxMods.DynamicSkins.DynamicBoneColliderData>(),
                    exclusionList: new List<string>(),
                    freezeAxis: DynamicBone.FreezeAxis.None
                );
                GroveAcridTailBaseModification.dynamicBoneData = new RuneFoxMods.DynamicSkins.DynamicBoneData(
                    dynamicBoneName: "TailBase",
                    elasticity: 0.037f,
                    elasticityDistribution: null,
                    damping: 0.016f,
                    dampingDistribution: null,
                    stiffness: 0.001f,
                    stiffnessDistribution: null,
                    inertia: 0f,
                    inertiaDistribution: null,
                    radius: 0f,
                    radiusDistribution: null,
                    gravity: 0f,
                    initialAttractionDebug: new Vector3(0f, 0f, 0f),
                    initialRotationDebug: new Vector3(0f, 0f, 0f),
                    initialRotationOffsetDebug: new Vector3(0f, 0f, 0f),
                    dynamicBoneColliderDataList: new List<RuneFoxMods.DynamicSkins.DynamicBoneColliderData>(),
                    exclusionList: new List<string>(),
                    freezeAxis: DynamicBone.FreezeAxis.None
                );
                GroveAcridDangleBaseModification.dynamicBoneData = new RuneFoxMods.DynamicSkins.DynamicBoneData(
                    dynamicBoneName: "DangleBase",
                    elasticity: 0.044f,
                    elasticityDistribution: null,
                    damping: 0.017f,
                    dampingDistribution: null,
                    stiffness: 0.028f,
                    stiffnessDistribution: null,
                    inertia: 0f,
                    inertiaDistribution: null,
                    radius: 0f,
                    radiusDistribution: null,
                    gravity: 0f,
                    initialAttractionDebug: new Vector3(0f, 0f, 0f),
                    initialRotationDebug: new Vector3(0f, 0f, 0f),
                    initialRotationOffsetDebug: new Vector3(0f, 0f, 0f),
                    dynamicBoneColliderDataList: new List<RuneFoxMods.DynamicSkins.DynamicBoneColliderData>(),
                    exclusionList: new List<string>(),
                    freezeAxis: DynamicBone.FreezeAxis.None
                );
                GroveLoaderDangleLeftModification.dynamicBoneData = new RuneFoxMods.DynamicSkins.DynamicBoneData(
                    dynamicBoneName: "DangleLeft",
                    elasticity: 0.044f,
                    elasticityDistribution: null,
                    damping: 0.017f,
                    dampingDistribution: null,
                    stiffness: 0.028f,
                    stiffnessDistribution: null,
                    inertia: 0f,
                    inertiaDistribution: null,
                    radius: 0f,
                    radiusDistribution: null,
                    gravity: 0f,
                    initialAttractionDebug: new Vector3(0f, 0f, 0f),
                    initialRotationDebug: new Vector3(0f, 0f, 0f),
                    initialRotationOffsetDebug: new Vector3(0f, 0f, 0f),
                    dynamicBoneColliderDataList: new List<RuneFoxMods.DynamicSkins.DynamicBoneColliderData>(),
                    exclusionList: new List<string>(),
                    freezeAxis: DynamicBone.FreezeAxis.None
                );
                GroveLoaderDangleRightModification.dynamicBoneData = new RuneFoxMods.DynamicSkins.DynamicBoneData(
                    dynamicBoneName: "DangleRight",
                    elasticity: 0.044f,
                    elasticityDistribution: null,
                    damping: 0.017f,
                    dampingDistribution: null,
                    stiffness: 0.028f,
                    stiffnessDistribution: null,
                    inertia: 0f,
                    inertiaDistribution: null,
                    radius: 0f,
                    radiusDistribution: null,
                    gravity: 0f,
                    initialAttractionDebug: new Vector3(0f, 0f, 0f),
                    initialRotationDebug: new Vector3(0f, 0f, 0f),
                    initialRotationOffsetDebug: new Vector3(0f, 0f, 0f),
                    dynamicBoneColliderDataList: new List<RuneFoxMods.DynamicSkins.DynamicBoneColliderData>(),
                    exclusionList: new List<string>(),
                    freezeAxis: DynamicBone.FreezeAxis.None
                );
                GroveLoaderTailBaseLoaderModification.dynamicBoneData = new RuneFoxMods.DynamicSkins.DynamicBoneData(
                    dynamicBoneName: "TailBaseLoader",
                    elasticity: 0.037f,
                    elasticityDistribution: null,
                    damping: 0.016f,
                    dampingDistribution: null,
                    stiffness: 0.001f,
                    stiffnessDistribution: null,
                    inertia: 0f,
                    inertiaDistribution: null,
                    radius: 0f,
                    radiusDistribution: null,
                    gravity: 0f,
                    initialAttractionDebug: new Vector3(0f, 0f, 0f),
                    initialRotationDebug: new Vector3(0f, 0f, 0f),
                    initialRotationOffsetDebug: new Vector3(0f, 0f, 0f),
                    dynamicBoneColliderDataList: new List<RuneFoxMods.DynamicSkins.DynamicBoneColliderData>(),
                    exclusionList: new List<string>(),
                    freezeAxis: DynamicBone.FreezeAxis.None
                );
                // The Loader chain is the only entry with damping 0 and the only one with a
                // non-zero initialRotationDebug, a y component of -0.01.
                GroveLoaderChainBaseModification.dynamicBoneData = new RuneFoxMods.DynamicSkins.DynamicBoneData(
                    dynamicBoneName: "ChainBase",
                    elasticity: 0.019f,
                    elasticityDistribution: null,
                    damping: 0f,
                    dampingDistribution: null,
                    stiffness: 0.1f,
                    stiffnessDistribution: null,
                    inertia: 0f,
                    inertiaDistribution: null,
                    radius: 0f,
                    radiusDistribution: null,
                    gravity: 0f,
                    initialAttractionDebug: new Vector3(0f, 0f, 0f),
                    initialRotationDebug: new Vector3(0f, -0.01f, 0f),
                    initialRotationOffsetDebug: new Vector3(0f, 0f, 0f),
                    dynamicBoneColliderDataList: new List<RuneFoxMods.DynamicSkins.DynamicBoneColliderData>(),
                    exclusionList: new List<string>(),
                    freezeAxis: DynamicBone.FreezeAxis.None
                );
                GroveCaptainDangleLeftBottomModification.dynamicBoneData = new RuneFoxMods.DynamicSkins.DynamicBoneData(
                    dynamicBoneName: "DangleLeftBottom",
                    elasticity: 0.044f,
                    elasticityDistribution: null,
                    damping: 0.017f,
                    dampingDistribution: null,
                    stiffness: 0.028f,
                    stiffnessDistribution: null,
                    inertia: 0f,
                    inertiaDistribution: null,
                    radius: 0f,
                    radiusDistribution: null,
                    gravity: 0f,
                    initialAttractionDebug: new Vector3(0f, 0f, 0f),
                    initialRotationDebug: new Vector3(0f, 0f, 0f),
                    initialRotationOffsetDebug: new Vector3(0f, 0f, 0f),
                    dynamicBoneColliderDataList: new List<RuneFoxMods.DynamicSkins.DynamicBoneColliderData>(),
                    exclusionList: new List<string>(),
                    freezeAxis: DynamicBone.FreezeAxis.None
                );
                GroveCaptainDangleLeftTopModification.dynamicBoneData = new RuneFoxMods.DynamicSkins.DynamicBoneData(
                    dynamicBoneName: "DangleLeftTop",
                    elasticity: 0.044f,
                    elasticityDistribution: null,
                    damping: 0.017f,
                    dampingDistribution: null,
                    stiffness: 0.028f,
                    stiffnessDistribution: null,
                    inertia: 0f,
                    inertiaDistribution: null,
                    radius: 0f,
                    radiusDistribution: null,
                    gravity: 0f,
                    initialAttractionDebug: new Vector3(0f, 0f, 0f),
                    initialRotationDebug: new Vector3(0f, 0f, 0f),
                    initialRotationOffsetDebug: new Vector3(0f, 0f, 0f),
                    dynamicBoneColliderDataList: new List<RuneFoxMods.DynamicSkins.DynamicBoneColliderData>(),
                    exclusionList: new List<string>(),
                    freezeAxis: DynamicBone.FreezeAxis.None
                );
                GroveCaptainDangleRightBottomModification.dynamicBoneData = new RuneFoxMods.DynamicSkins.DynamicBoneData(
                    dynamicBoneName: "DangleRightBottom",
                    elasticity: 0.044f,
                    elasticityDistribution: null,
                    damping: 0.017f,
                    dampingDistribution: null,
                    stiffness: 0.028f,
                    stiffnessDistribution: null,
                    inertia: 0f,
                    inertiaDistribution: null,
                    radius: 0f,
                    radiusDistribution: null,
                    gravity: 0f,
                    initialAttractionDebug: new Vector3(0f, 0f, 0f),
                    initialRotationDebug: new Vector3(0f, 0f, 0f),
                    initialRotationOffsetDebug: new Vector3(0f, 0f, 0f),
                    dynamicBoneColliderDataList: new List<RuneFoxMods.DynamicSkins.DynamicBoneColliderData>(),
                    exclusionList: new List<string>(),
                    freezeAxis: DynamicBone.FreezeAxis.None
                );
                GroveCaptainDangleRightTopModification.dynamicBoneData = new RuneFoxMods.DynamicSkins.DynamicBoneData(
                    dynamicBoneName: "DangleRightTop",
                    elasticity: 0.044f,
                    elasticityDistribution: null,
                    damping: 0.017f,
                    dampingDistribution: null,
                    stiffness: 0.028f,
                    stiffnessDistribution: null,
                    inertia: 0f,
                    inertiaDistribution: null,
                    radius: 0f,
                    radiusDistribution: null,
                    gravity: 0f,
                    initialAttractionDebug: new Vector3(0f, 0f, 0f),
                    initialRotationDebug: new Vector3(0f, 0f, 0f),
                    initialRotationOffsetDebug: new Vector3(0f, 0f, 0f),
                    dynamicBoneColliderDataList: new List<RuneFoxMods.DynamicSkins.DynamicBoneColliderData>(),
                    exclusionList: new List<string>(),
                    freezeAxis: DynamicBone.FreezeAxis.None
                );
                // The Captain gun piece is the only entry that freezes an axis, Z. All others use
                // FreezeAxis.None.
                GroveCaptainGunDynamicModification.dynamicBoneData = new RuneFoxMods.DynamicSkins.DynamicBoneData(
                    dynamicBoneName: "GunDynamic",
                    elasticity: 0.025f,
                    elasticityDistribution: null,
                    damping: 0.01f,
                    dampingDistribution: null,
                    stiffness: 0f,
                    stiffnessDistribution: null,
                    inertia: 0f,
                    inertiaDistribution: null,
                    radius: 0f,
                    radiusDistribution: null,
                    gravity: 0f,
                    initialAttractionDebug: new Vector3(0f, 0f, 0f),
                    initialRotationDebug: new Vector3(0f, 0f, 0f),
                    initialRotationOffsetDebug: new Vector3(0f, 0f, 0f),
                    dynamicBoneColliderDataList: new List<RuneFoxMods.DynamicSkins.DynamicBoneColliderData>(),
                    exclusionList: new List<string>(),
                    freezeAxis: DynamicBone.FreezeAxis.Z
                );
                GroveCaptainTailBaseCaptainModification.dynamicBoneData = new RuneFoxMods.DynamicSkins.DynamicBoneData(
                    dynamicBoneName: "TailBaseCaptain",
                    elasticity: 0.037f,
                    elasticityDistribution: null,
                    damping: 0.016f,
                    dampingDistribution: null,
                    stiffness: 0.001f,
                    stiffnessDistribution: null,
                    inertia: 0f,
                    inertiaDistribution: null,
                    radius: 0f,
                    radiusDistribution: null,
                    gravity: 0f,
                    initialAttractionDebug: new Vector3(0f, 0f, 0f),
                    initialRotationDebug: new Vector3(0f, 0f, 0f),
                    initialRotationOffsetDebug: new Vector3(0f, 0f, 0f),
                    dynamicBoneColliderDataList: new List<RuneFoxMods.DynamicSkins.DynamicBoneColliderData>(),
                    exclusionList: new List<string>(),
                    freezeAxis: DynamicBone.FreezeAxis.None
                );
                // The REX platform piece is the only entry with elasticity, damping, stiffness and
                // inertia all set to 1. It is also the only one with non-zero inertia.
                GroveRexChildDynamicModification.dynamicBoneData = new RuneFoxMods.DynamicSkins.DynamicBoneData(
                    dynamicBoneName: "ChildDynamic",
                    elasticity: 1f,
                    elasticityDistribution: null,
                    damping: 1f,
                    dampingDistribution: null,
                    stiffness: 1f,
                    stiffnessDistribution: null,
                    inertia: 1f,
                    inertiaDistribution: null,
                    radius: 0f,
                    radiusDistribution: null,
                    gravity: 0f,
                    initialAttractionDebug: new Vector3(0f, 0f, 0f),
                    initialRotationDebug: new Vector3(0f, 0f, 0f),
                    initialRotationOffsetDebug: new Vector3(0f, 0f, 0f),
                    dynamicBoneColliderDataList: new List<RuneFoxMods.DynamicSkins.DynamicBoneColliderData>(),
                    exclusionList: new List<string>(),
                    freezeAxis: DynamicBone.FreezeAxis.None
                );
                // All eight REX leg entries share elasticity 0.1, damping 0.15 and stiffness 0.1.
                // They differ only in dynamicBoneName.
                GroveRexDynamicLegBottomBLModification.dynamicBoneData = new RuneFoxMods.DynamicSkins.DynamicBoneData(
                    dynamicBoneName: "DynamicLegBottomBL",
                    elasticity: 0.1f,
                    elasticityDistribution: null,
                    damping: 0.15f,
                    dampingDistribution: null,
                    stiffness: 0.1f,
                    stiffnessDistribution: null,
                    inertia: 0f,
                    inertiaDistribution: null,
                    radius: 0f,
                    radiusDistribution: null,
                    gravity: 0f,
                    initialAttractionDebug: new Vector3(0f, 0f, 0f),
                    initialRotationDebug: new Vector3(0f, 0f, 0f),
                    initialRotationOffsetDebug: new Vector3(0f, 0f, 0f),
                    dynamicBoneColliderDataList: new List<RuneFoxMods.DynamicSkins.DynamicBoneColliderData>(),
                    exclusionList: new List<string>(),
                    freezeAxis: DynamicBone.FreezeAxis.None
                );
                GroveRexDynamicLegBottomBRModification.dynamicBoneData = new RuneFoxMods.DynamicSkins.DynamicBoneData(
                    dynamicBoneName: "DynamicLegBottomBR",
                    elasticity: 0.1f,
                    elasticityDistribution: null,
                    damping: 0.15f,
                    dampingDistribution: null,
                    stiffness: 0.1f,
                    stiffnessDistribution: null,
                    inertia: 0f,
                    inertiaDistribution: null,
                    radius: 0f,
                    radiusDistribution: null,
                    gravity: 0f,
                    initialAttractionDebug: new Vector3(0f, 0f, 0f),
                    initialRotationDebug: new Vector3(0f, 0f, 0f),
                    initialRotationOffsetDebug: new Vector3(0f, 0f, 0f),
                    dynamicBoneColliderDataList: new List<RuneFoxMods.DynamicSkins.DynamicBoneColliderData>(),
                    exclusionList: new List<string>(),
                    freezeAxis: DynamicBone.FreezeAxis.None
                );
                GroveRexDynamicLegBottomFLModification.dynamicBoneData = new RuneFoxMods.DynamicSkins.DynamicBoneData(
                    dynamicBoneName: "DynamicLegBottomFL",
                    elasticity: 0.1f,
                    elasticityDistribution: null,
                    damping: 0.15f,
                    dampingDistribution: null,
                    stiffness: 0.1f,
                    stiffnessDistribution: null,
                    inertia: 0f,
                    inertiaDistribution: null,
                    radius: 0f,
                    radiusDistribution: null,
                    gravity: 0f,
                    initialAttractionDebug: new Vector3(0f, 0f, 0f),
                    initialRotationDebug: new Vector3(0f, 0f, 0f),
                    initialRotationOffsetDebug: new Vector3(0f, 0f, 0f),
                    dynamicBoneColliderDataList: new List<RuneFoxMods.DynamicSkins.DynamicBoneColliderData>(),
                    exclusionList: new List<string>(),
                    freezeAxis: DynamicBone.FreezeAxis.None
                );
                GroveRexDynamicLegBottomFRModification.dynamicBoneData = new RuneFoxMods.DynamicSkins.DynamicBoneData(
                    dynamicBoneName: "DynamicLegBottomFR",
                    elasticity: 0.1f,
                    elasticityDistribution: null,
                    damping: 0.15f,
                    dampingDistribution: null,
                    stiffness: 0.1f,
                    stiffnessDistribution: null,
                    inertia: 0f,
                    inertiaDistribution: null,
                    radius: 0f,
                    radiusDistribution: null,
                    gravity: 0f,
                    initialAttractionDebug: new Vector3(0f, 0f, 0f),
                    initialRotationDebug: new Vector3(0f, 0f, 0f),
                    initialRotationOffsetDebug: new Vector3(0f, 0f, 0f),
                    dynamicBoneColliderDataList: new List<RuneFoxMods.DynamicSkins.DynamicBoneColliderData>(),
                    exclusionList: new List<string>(),
                    freezeAxis: DynamicBone.FreezeAxis.None
                );
                GroveRexDynamicLegTopBLModification.dynamicBoneData = new RuneFoxMods.DynamicSkins.DynamicBoneData(
                    dynamicBoneName: "DynamicLegTopBL",
                    elasticity: 0.1f,
                    elasticityDistribution: null,
                    damping: 0.15f,
                    dampingDistribution: null,
                    stiffness: 0.1f,
                    stiffnessDistribution: null,
                    inertia: 0f,
                    inertiaDistribution: null,
                    radius: 0f,
                    radiusDistribution: null,
                    gravity: 0f,
                    initialAttractionDebug: new Vector3(0f, 0f, 0f),
                    initialRotationDebug: new Vector3(0f, 0f, 0f),
                    initialRotationOffsetDebug: new Vector3(0f, 0f, 0f),
                    dynamicBoneColliderDataList: new List<RuneFoxMods.DynamicSkins.DynamicBoneColliderData>(),
                    exclusionList: new List<string>(),
                    freezeAxis: DynamicBone.FreezeAxis.None
                );
                GroveRexDynamicLegTopBRModification.dynamicBoneData = new RuneFoxMods.DynamicSkins.DynamicBoneData(
                    dynamicBoneName: "DynamicLegTopBR",
                    elasticity: 0.1f,
                    elasticityDistribution: null,
                    damping: 0.15f,
                    dampingDistribution: null,
                    stiffness: 0.1f,
                    stiffnessDistribution: null,
                    inertia: 0f,
                    inertiaDistribution: null,
                    radius: 0f,
                    radiusDistribution: null,
                    gravity: 0f,
                    initialAttractionDebug: new Vector3(0f, 0f, 0f),
                    initialRotationDebug: new Vector3(0f, 0f, 0f),
                    initialRotationOffsetDebug: new Vector3(0f, 0f, 0f),
                    dynamicBoneColliderDataList: new List<RuneFoxMods.DynamicSkins.DynamicBoneColliderData>(),
                    exclusionList: new List<string>(),
                    freezeAxis: DynamicBone.FreezeAxis.None
                );
                GroveRexDynamicLegTopFLModification.dynamicBoneData = new RuneFoxMods.DynamicSkins.DynamicBoneData(
                    dynamicBoneName: "DynamicLegTopFL",
                    elasticity: 0.1f,
                    elasticityDistribution: null,
                    damping: 0.15f,
                    dampingDistribution: null,
                    stiffness: 0.1f,
                    stiffnessDistribution: null,
                    inertia: 0f,
                    inertiaDistribution: null,
                    radius: 0f,
                    radiusDistribution: null,
                    gravity: 0f,
                    initialAttractionDebug: new Vector3(0f, 0f, 0f),
                    initialRotationDebug: new Vector3(0f, 0f, 0f),
                    initialRotationOffsetDebug: new Vector3(0f, 0f, 0f),
                    dynamicBoneColliderDataList: new List<RuneFoxMods.DynamicSkins.DynamicBoneColliderData>(),
                    exclusionList: new List<string>(),
                    freezeAxis: DynamicBone.FreezeAxis.None
                );
                GroveRexDynamicLegTopFRModification.dynamicBoneData = new RuneFoxMods.DynamicSkins.DynamicBoneData(
                    dynamicBoneName: "DynamicLegTopFR",
                    elasticity: 0.1f,
                    elasticityDistribution: null,
                    damping: 0.15f,
                    dampingDistribution: null,
                    stiffness: 0.1f,
                    stiffnessDistribution: null,
                    inertia: 0f,
                    inertiaDistribution: null,
                    radius: 0f,
                    radiusDistribution: null,
                    gravity: 0f,
                    initialAttractionDebug: new Vector3(0f, 0f, 0f),
                    initialRotationDebug: new Vector3(0f, 0f, 0f),
                    initialRotationOffsetDebug: new Vector3(0f, 0f, 0f),
                    dynamicBoneColliderDataList: new List<RuneFoxMods.DynamicSkins.DynamicBoneColliderData>(),
                    exclusionList: new List<string>(),
                    freezeAxis: DynamicBone.FreezeAxis.None
                );
                // The two Merc dangles have elasticity 0.238, the highest in the list apart from
                // the REX platform piece, with damping 0.01 and stiffness 0.1.
                GroveMercDangleLeftMModification.dynamicBoneData = new RuneFoxMods.DynamicSkins.DynamicBoneData(
                    dynamicBoneName: "DangleLeftM",
                    elasticity: 0.238f,
                    elasticityDistribution: null,
                    damping: 0.01f,
                    dampingDistribution: null,
                    stiffness: 0.1f,
                    stiffnessDistribution: null,
                    inertia: 0f,
                    inertiaDistribution: null,
                    radius: 0f,
                    radiusDistribution: null,
                    gravity: 0f,
                    initialAttractionDebug: new Vector3(0f, 0f, 0f),
                    initialRotationDebug: new Vector3(0f, 0f, 0f),
                    initialRotationOffsetDebug: new Vector3(0f, 0f, 0f),
                    dynamicBoneColliderDataList: new List<RuneFoxMods.DynamicSkins.DynamicBoneColliderData>(),
                    exclusionList: new List<string>(),
                    freezeAxis: DynamicBone.FreezeAxis.None
                );
                GroveMercDangleRightMModification.dynamicBoneData = new RuneFoxMods.DynamicSkins.DynamicBoneData(
                    dynamicBoneName: "DangleRightM",
                    elasticity: 0.238f,
                    elasticityDistribution: null,
                    damping: 0.01f,
                    dampingDistribution: null,
                    stiffness: 0.1f,
                    stiffnessDistribution: null,
                    inertia: 0f,
                    inertiaDistribution: null,
                    radius: 0f,
                    radiusDistribution: null,
                    gravity: 0f,
                    initialAttractionDebug: new Vector3(0f, 0f, 0f),
                    initialRotationDebug: new Vector3(0f, 0f, 0f),
                    initialRotationOffsetDebug: new Vector3(0f, 0f, 0f),
                    dynamicBoneColliderDataList: new List<RuneFoxMods.DynamicSkins.DynamicBoneColliderData>(),
                    exclusionList: new List<string>(),
                    freezeAxis: DynamicBone.FreezeAxis.None
                );
                GroveMercTailBaseMModification.dynamicBoneData = new RuneFoxMods.DynamicSkins.DynamicBoneData(
                    dynamicBoneName: "TailBaseM",
                    elasticity: 0.037f,
                    elasticityDistribution: null,
                    damping: 0.016f,
                    dampingDistribution: null,
                    stiffness: 0.001f,
                    stiffnessDistribution: null,
                    inertia: 0f,
                    inertiaDistribution: null,
                    radius: 0f,
                    radiusDistribution: null,
                    gravity: 0f,
                    initialAttractionDebug: new Vector3(0f, 0f, 0f),
                    initialRotationDebug: new Vector3(0f, 0f, 0f),
                    initialRotationOffsetDebug: new Vector3(0f, 0f, 0f),
                    dynamicBoneColliderDataList: new List<RuneFoxMods.DynamicSkins.DynamicBoneColliderData>(),
                    exclusionList: new List<string>(),
                    freezeAxis: DynamicBone.FreezeAxis.None
                );
                // The two MUL-T leg dangles use 0.1 for elasticity, damping and stiffness, unlike
                // the MUL-T head dangles, which use the common dangle values.
                GroveMULTDangleLegLModification.dynamicBoneData = new RuneFoxMods.DynamicSkins.DynamicBoneData(
                    dynamicBoneName: "DangleLegL",
                    elasticity: 0.1f,
                    elasticityDistribution: null,
                    damping: 0.1f,
                    dampingDistribution: null,
                    stiffness: 0.1f,
                    stiffnessDistribution: null,
                    inertia: 0f,
                    inertiaDistribution: null,
                    radius: 0f,
                    radiusDistribution: null,
                    gravity: 0f,
                    initialAttractionDebug: new Vector3(0f, 0f, 0f),
                    initialRotationDebug: new Vector3(0f, 0f, 0f),
                    initialRotationOffsetDebug: new Vector3(0f, 0f, 0f),
                    dynamicBoneColliderDataList: new List<RuneFoxMods.DynamicSkins.DynamicBoneColliderData>(),
                    exclusionList: new List<string>(),
                    freezeAxis: DynamicBone.FreezeAxis.None
                );
                GroveMULTDangleLegRModification.dynamicBoneData = new RuneFoxMods.DynamicSkins.DynamicBoneData(
                    dynamicBoneName: "DangleLegR",
                    elasticity: 0.1f,
                    elasticityDistribution: null,
                    damping: 0.1f,
                    dampingDistribution: null,
                    stiffness: 0.1f,
                    stiffnessDistribution: null,
                    inertia: 0f,
                    inertiaDistribution: null,
                    radius: 0f,
                    radiusDistribution: null,
                    gravity: 0f,
                    initialAttractionDebug: new Vector3(0f, 0f, 0f),
                    initialRotationDebug: new Vector3(0f, 0f, 0f),
                    initialRotationOffsetDebug: new Vector3(0f, 0f, 0f),
                    dynamicBoneColliderDataList: new List<RuneFoxMods.DynamicSkins.DynamicBoneColliderData>(),
                    exclusionList: new List<string>(),
                    freezeAxis: DynamicBone.FreezeAxis.None
                );
                GroveMULTDangleMLModification.dynamicBoneData = new RuneFoxMods.DynamicSkins.DynamicBoneData(
                    dynamicBoneName: "DangleML",
                    elasticity: 0.044f,
                    elasticityDistribution: null,
                    damping: 0.017f,
                    dampingDistribution: null,
                    stiffness: 0.028f,
                    stiffnessDistribution: null,
                    inertia: 0f,
                    inertiaDistribution: null,
                    radius: 0f,
                    radiusDistribution: null,
                    gravity: 0f,
                    initialAttractionDebug: new Vector3(0f, 0f, 0f),
                    initialRotationDebug: new Vector3(0f, 0f, 0f),
                    initialRotationOffsetDebug: new Vector3(0f, 0f, 0f),
                    dynamicBoneColliderDataList: new List<RuneFoxMods.DynamicSkins.DynamicBoneColliderData>(),
                    exclusionList: new List<string>(),
                    freezeAxis: DynamicBone.FreezeAxis.None
                );
                GroveMULTDangleMRModification.dynamicBoneData = new RuneFoxMods.DynamicSkins.DynamicBoneData(
                    dynamicBoneName: "DangleMR",
                    elasticity: 0.044f,
                    elasticityDistribution: null,
                    damping: 0.017f,
                    dampingDistribution: null,
                    stiffness: 0.028f,
                    stiffnessDistribution: null,
                    inertia: 0f,
                    inertiaDistribution: null,
                    radius: 0f,
                    radiusDistribution: null,
                    gravity: 0f,
                    initialAttractionDebug: new Vector3(0f, 0f, 0f),
                    initialRotationDebug: new Vector3(0f, 0f, 0f),
                    initialRotationOffsetDebug: new Vector3(0f, 0f, 0f),
                    dynamicBoneColliderDataList: new List<RuneFoxMods.DynamicSkins.DynamicBoneColliderData>(),
                    exclusionList: new List<string>(),
                    freezeAxis: DynamicBone.FreezeAxis.None
                );
                GroveMULTTailBaseMUModification.dynamicBoneData = new RuneFoxMods.DynamicSkins.DynamicBoneData(
                    dynamicBoneName: "TailBaseMU",
                    elasticity: 0.037f,
                    elasticityDistribution: null,
                    damping: 0.016f,
                    dampingDistribution: null,
                    stiffness: 0.001f,
                    stiffnessDistribution: null,
                    inertia: 0f,
                    inertiaDistribution: null,
                    radius: 0f,
                    radiusDistribution: null,
                    gravity: 0f,
                    initialAttractionDebug: new Vector3(0f, 0f, 0f),
                    initialRotationDebug: new Vector3(0f, 0f, 0f),
                    initialRotationOffsetDebug: new Vector3(0f, 0f, 0f),
                    dynamicBoneColliderDataList: new List<RuneFoxMods.DynamicSkins.DynamicBoneColliderData>(),
                    exclusionList: new List<string>(),
                    freezeAxis: DynamicBone.FreezeAxis.None
                );
            }            

            /// <summary>
            /// Registers every Modification with the manager under its skin's name token. The
            /// integer repeats the rendererIndex given to that Modification's constructor, so
            /// changing one means changing both. This runs after InitializeDynamicBones, so each
            /// object already carries its DynamicBoneData.
            /// </summary>
            private void AddModificationsToList()
            {
                // Huntress entries use indices 71, 44 and 39. The same numbers can appear under
                // other tokens: 71 is reused by a MUL-T entry and 15 by three different skins.
                _DynamicSkinManager.AddModification("TALMERO_SKIN_GROVEHUNTRESSDYNAMIC_NAME", 71, GroveHuntressDynamicTailModification);
                _DynamicSkinManager.AddModification("TALMERO_SKIN_GROVEHUNTRESSDYNAMIC_NAME", 44, GroveHuntressDynamicDangleRModification);
                _DynamicSkinManager.AddModification("TALMERO_SKIN_GROVEHUNTRESSDYNAMIC_NAME", 39, GroveHuntressDynamicDangleLModification);
                _DynamicSkinManager.AddModification("TALMERO_SKIN_GROVEENGINEER_NAME", 90, GroveEngineerTailEModification);
                _DynamicSkinManager.AddModification("TALMERO_SKIN_GROVEENGINEER_NAME", 64, GroveEngineerRDangleModification);
                _DynamicSkinManager.AddModification("TALMERO_SKIN_GROVEENGINEER_NAME", 70, GroveEngineerLDangleModification);
                _DynamicSkinManager.AddModification("TALMERO_SKIN_GROVEENGINEER_NAME", 76, GroveEngineerstomachJiggleModification);
                _DynamicSkinManager.AddModification("TALMERO_SKIN_WISP_NAME", 15, WispHeadDModification);
                _DynamicSkinManager.AddModification("TALMERO_SKIN_GROVEACRID_NAME", 24, GroveAcridTailBaseModification);
                _DynamicSkinManager.AddModification("TALMERO_SKIN_GROVEACRID_NAME", 43, GroveAcridDangleBaseModification);
                _DynamicSkinManager.AddModification("TALMERO_SKIN_GROVELOADER_NAME", 30, GroveLoaderDangleLeftModification);
                _DynamicSkinManager.AddModification("TALMERO_SKIN_GROVELOADER_NAME", 35, GroveLoaderDangleRightModification);
                _DynamicSkinManager.AddModification("TALMERO_SKIN_GROVELOADER_NAME", 126, GroveLoaderTailBaseLoaderModification);
                _DynamicSkinManager.AddModification("TALMERO_SKIN_GROVELOADER_NAME", 63, GroveLoaderChainBaseModification);
                _DynamicSkinManager.AddModification("TALMERO_SKIN_GROVECAPTAIN_NAME", 27, GroveCaptainDangleLeftBottomModification);
                _DynamicSkinManager.AddModification("TALMERO_SKIN_GROVECAPTAIN_NAME", 15, GroveCaptainDangleLeftTopModification);
                _DynamicSkinManager.AddModification("TALMERO_SKIN_GROVECAPTAIN_NAME", 32, GroveCaptainDangleRightBottomModification);
                _DynamicSkinManager.AddModification("TALMERO_SKIN_GROVECAPTAIN_NAME", 21, GroveCaptainDangleRightTopModification);
                _DynamicSkinManager.AddModification("TALMERO_SKIN_GROVECAPTAIN_NAME", 8, GroveCaptainGunDynamicModification);
                _DynamicSkinManager.AddModification("TALMERO_SKIN_GROVECAPTAIN_NAME", 69, GroveCaptainTailBaseCaptainModification);
                _DynamicSkinManager.AddModification("TALMERO_SKIN_GROVEREX_NAME", 94, GroveRexChildDynamicModification);
                _DynamicSkinManager.AddModification("TALMERO_SKIN_GROVEREX_NAME", 15, GroveRexDynamicLegBottomBLModification);
                _DynamicSkinManager.AddModification("TALMERO_SKIN_GROVEREX_NAME", 25, GroveRexDynamicLegBottomBRModification);
                _DynamicSkinManager.AddModification("TALMERO_SKIN_GROVEREX_NAME", 9, GroveRexDynamicLegBottomFLModification);
                _DynamicSkinManager.AddModification("TALMERO_SKIN_GROVEREX_NAME", 20, GroveRexDynamicLegBottomFRModification);
                _DynamicSkinManager.AddModification("TALMERO_SKIN_GROVEREX_NAME", 13, GroveRexDynamicLegTopBLModification);
                _DynamicSkinManager.AddModification("TALMERO_SKIN_GROVEREX_NAME", 23, GroveRexDynamicLegTopBRModification);
                _DynamicSkinManager.AddModification("TALMERO_SKIN_GROVEREX_NAME", 10, GroveRexDynamicLegTopFLModification);
                _DynamicSkinManager.AddModification("TALMERO_SKIN_GROVEREX_NAME", 18, GroveRexDynamicLegTopFRModification);
                _DynamicSkinManager.AddModification("TALMERO_SKIN_GROVEMERC_NAME", 31, GroveMercDangleLeftMModification);
                _DynamicSkinManager.AddModification("TALMERO_SKIN_GROVEMERC_NAME", 35, GroveMercDangleRightMModification);
                _DynamicSkinManager.AddModification("TALMERO_SKIN_GROVEMERC_NAME", 80, GroveMercTailBaseMModification);
                _DynamicSkinManager.AddModification("TALMERO_SKIN_GROVEMULT_NAME", 69, GroveMULTDangleLegLModification);
                _DynamicSkinManager.AddModification("TALMERO_SKIN_GROVEMULT_NAME", 71, GroveMULTDangleLegRModification);
                _DynamicSkinManager.AddModification("TALMERO_SKIN_GROVEMULT_NAME", 28, GroveMULTDangleMLModification);
                _DynamicSkinManager.AddModification("TALMERO_SKIN_GROVEMULT_NAME", 33, GroveMULTDangleMRModification);
                _DynamicSkinManager.AddModification("TALMERO_SKIN_GROVEMULT_NAME", 65, GroveMULTTailBaseMUModification);
            }

            /// <summary>
            /// Static handler for the skin events. It forwards only the new SkinDef to the shared
            /// manager, where it can be linked with the Modifications registered under the same
            /// token. The sender and bodyPrefab are ignored.
            /// </summary>
            private static void onSkinAdded(object sender, SkinAddedArgs e)
            {
                _DynamicSkinManager.AddSkinDef(e.skinDef);
            }
        }
    }
}
