// Small working replacement of the PieceManager library, written from its callers in src/: it
// loads the embedded bundle, sets up each build piece, and joins the pieces and materials to the
// game through Harmony patches on the game's loading methods. The icon renderer is a stand-in.
using HarmonyLib;
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using UnityEngine;

namespace PieceManager
{
    public enum CraftingTable
    {
        Workbench,
    }

    /// <summary>
    /// A piece's display text, given in English.
    /// </summary>
    public class LocalizeKey
    {
        private readonly Action<string> m_apply;

        internal LocalizeKey(Action<string> apply)
        {
            m_apply = apply;
        }

        public void English(string text)
        {
            m_apply(text);
        }
    }

    public class PieceSetting<T>
    {
        private readonly Action<T> m_apply;

        internal PieceSetting(Action<T> apply)
        {
            m_apply = apply;
        }

        public void Set(T value)
        {
            m_apply(value);
        }
    }

    public class RequiredItemList
    {
        internal readonly List<(string item, int amount, bool recover)> m_items = new List<(string item, int amount, bool recover)>();

        public void Add(string item, int amount, bool recover)
        {
            m_items.Add((item, amount, recover));
        }
    }

    public class BuildPiece
    {
        internal static readonly List<BuildPiece> s_pieces = new List<BuildPiece>();

        public readonly GameObject Prefab;
        public readonly LocalizeKey Name;
        public readonly LocalizeKey Description;
        public readonly PieceSetting<CraftingTable> Crafting;
        public readonly RequiredItemList RequiredItems = new RequiredItemList();
        public readonly PieceSetting<Piece.UsageTagFlags> Usage;
        public readonly PieceSetting<string> Category;

        internal CraftingTable? m_station;

        public BuildPiece(string assetBundleFileName, string prefabName, string folderName)
        {
            Prefab = PiecePrefabManager.RegisterAssetBundle(assetBundleFileName, folderName).LoadAsset<GameObject>(prefabName);
            Piece piece = Prefab.GetComponent<Piece>();

            Name = new LocalizeKey(text => piece.m_name = text);
            Description = new LocalizeKey(text => piece.m_description = text);
            Crafting = new PieceSetting<CraftingTable>(table => m_station = table);
            Usage = new PieceSetting<Piece.UsageTagFlags>(usage => piece.m_usage = usage);
            Category = new PieceSetting<string>(category => piece.m_category = category);

            s_pieces.Add(this);
        }

        /// <summary>
        /// Gives the piece its build-menu icon. Nothing is rendered here: the icon is blank.
        /// </summary>
        public void Snapshot(float lightIntensity)
        {
            // The PieceManager library renders the prefab into the icon, lit by lightIntensity;
            // this stub ignores that argument and sets an empty Sprite named after the prefab.
            Prefab.GetComponent<Piece>().m_icon = new Sprite { name = Prefab.name };
        }
    }

    public static class PiecePrefabManager
    {
        private static readonly Dictionary<(string, string), AssetBundle> s_bundles = new Dictionary<(string, string), AssetBundle>();

        private static readonly Dictionary<CraftingTable, string> s_stationPrefabs = new Dictionary<CraftingTable, string>()
        {
            { CraftingTable.Workbench, "piece_workbench" },
        };

        static PiecePrefabManager()
        {
            Harmony harmony = new Harmony("PieceManager");
            harmony.Patch(AccessTools.Method(typeof(ObjectDB), "Awake"), postfix: new HarmonyMethod(typeof(PiecePrefabManager), nameof(AddToHammer)));
            harmony.Patch(AccessTools.Method(typeof(ZNetScene), "Awake"), postfix: new HarmonyMethod(typeof(PiecePrefabManager), nameof(AddToScene)));
        }

        /// <summary>
        /// Loads the bundle embedded as folderName/assetBundleFileName in a loaded assembly, once for
        /// each pair.
        /// </summary>
        public static AssetBundle RegisterAssetBundle(string assetBundleFileName, string folderName)
        {
            if (s_bundles.TryGetValue((assetBundleFileName, folderName), out AssetBundle bundle))
            {
                return bundle;
            }

            string suffix = "." + folderName + "." + assetBundleFileName;

            foreach (Assembly assembly in AppDomain.CurrentDomain.GetAssemblies())
            {
                if (assembly.IsDynamic)
                {
                    continue;
                }

                foreach (string resource in assembly.GetManifestResourceNames())
                {
                    if (resource.EndsWith(suffix))
                    {
                        using (Stream stream = assembly.GetManifestResourceStream(resource))
                        {
                            bundle = AssetBundle.LoadFromStream(stream);
                        }
                    }
                }
            }

            s_bundles.Add((assetBundleFileName, folderName), bundle);
            return bundle;
        }

        /// <summary>
        /// Adds each piece to the Hammer's build menu, its requirements resolved to the game's items.
        /// </summary>
        private static void AddToHammer(ObjectDB __instance)
        {
            PieceTable hammer = __instance.GetItemPrefab("Hammer").GetComponent<ItemDrop>().m_buildPieces;

            foreach (BuildPiece buildPiece in BuildPiece.s_pieces)
            {
                List<Piece.Requirement> resources = new List<Piece.Requirement>();

                foreach ((string item, int amount, bool recover) in buildPiece.RequiredItems.m_items)
                {
                    resources.Add(new Piece.Requirement
                    {
                        m_resItem = __instance.GetItemPrefab(item).GetComponent<ItemDrop>(),
                        m_amount = amount,
                        m_recover = recover,
                    });
                }

                buildPiece.Prefab.GetComponent<Piece>().m_resources = resources.ToArray();
                hammer.m_pieces.Add(buildPiece.Prefab);
            }
        }

        /// <summary>
        /// Adds each piece to the game's prefabs and gives it its crafting station.
        /// </summary>
        private static void AddToScene(ZNetScene __instance)
        {
            foreach (BuildPiece buildPiece in BuildPiece.s_pieces)
            {
                __instance.m_prefabs.Add(buildPiece.Prefab);

                if (buildPiece.m_station is CraftingTable station)
                {
                    buildPiece.Prefab.GetComponent<Piece>().m_craftingStation = __instance.GetPrefab(s_stationPrefabs[station]).GetComponent<CraftingStation>();
                }
            }
        }
    }

    public static class MaterialReplacer
    {
        public enum ShaderType
        {
            PieceShader,
        }

        private static readonly Dictionary<ShaderType, string> s_shaderNames = new Dictionary<ShaderType, string>()
        {
            { ShaderType.PieceShader, "Custom/Piece" },
        };

        private static readonly List<MaterialData> s_materials = new List<MaterialData>();

        static MaterialReplacer()
        {
            new Harmony("PieceManager").Patch(AccessTools.Method(typeof(ZNetScene), "Awake"), postfix: new HarmonyMethod(typeof(MaterialReplacer), nameof(ReplaceShaders)));
        }

        internal static void Register(MaterialData materialData)
        {
            s_materials.Add(materialData);
        }

        /// <summary>
        /// Gives each registered material the game's shader for its type. A null material, a name
        /// that its bundle lacks, is passed over.
        /// </summary>
        private static void ReplaceShaders()
        {
            foreach (MaterialData materialData in s_materials)
            {
                if (materialData.m_material != null)
                {
                    materialData.m_material.shader = Shader.Find(s_shaderNames[materialData.m_shaderType]);
                }
            }
        }
    }

    public class MaterialData
    {
        internal readonly Material m_material;
        internal readonly MaterialReplacer.ShaderType m_shaderType;

        public MaterialData(Material material, MaterialReplacer.ShaderType shaderType)
        {
            m_material = material;
            m_shaderType = shaderType;
            MaterialReplacer.Register(this);
        }
    }
}
