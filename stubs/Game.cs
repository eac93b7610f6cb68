// Plain stand-in for the game Valheim: the types that the mod and PieceManager use, the game's
// content that the mod names (items, the Hammer and its build menu, the workbench, effect prefabs,
// the piece shader), and GameHost.Start, which does what the mod loader and the game do at start.
using BepInEx;
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using Object = UnityEngine.Object;

public class Piece : MonoBehaviour
{
    [Flags]
    public enum UsageTagFlags
    {
        Crouch = 1,
        Admin = 2,
    }

    public enum ComfortGroup
    {
        None,
        Chair,
        Table,
    }

    public class Requirement
    {
        public ItemDrop m_resItem;
        public int m_amount;
        public bool m_recover;
    }

    public string m_name;
    public string m_description;
    public Sprite m_icon;
    public string m_category;
    public UsageTagFlags m_usage;
    public int m_comfort;
    public ComfortGroup m_comfortGroup;
    public EffectList m_placeEffect = new EffectList();
    public Requirement[] m_resources = new Requirement[0];
    public CraftingStation m_craftingStation;
}

public class WearNTear : MonoBehaviour
{
    public EffectList m_destroyedEffect = new EffectList();
}

public class EffectList
{
    public class EffectData
    {
        public GameObject m_prefab;
        public bool m_enabled = true;
    }

    public EffectData[] m_effectPrefabs = new EffectData[0];

    /// <summary>
    /// Instantiates each enabled effect prefab, in order, and returns the instances.
    /// </summary>
    public GameObject[] Create()
    {
        List<GameObject> created = new List<GameObject>();

        foreach (EffectData effect in m_effectPrefabs)
        {
            if (effect.m_enabled)
            {
                created.Add(Object.Instantiate(effect.m_prefab));
            }
        }

        return created.ToArray();
    }
}

public class ItemDrop : MonoBehaviour
{
    /// <summary>
    /// The build menu of a tool such as the Hammer.
    /// </summary>
    public PieceTable m_buildPieces;
}

public class PieceTable : MonoBehaviour
{
    public List<GameObject> m_pieces = new List<GameObject>();
}

public class CraftingStation : MonoBehaviour
{
}

public class Humanoid : MonoBehaviour
{
}

public interface Interactable
{
    bool Interact(Humanoid user, bool hold, bool alt);
}

public interface Hoverable
{
    string GetHoverText();
}

/// <summary>
/// A networked object's saved state.
/// </summary>
public class ZDO
{
    private readonly Dictionary<string, bool> m_bools = new Dictionary<string, bool>();

    public void Set(string name, bool value)
    {
        m_bools[name] = value;
    }

    public bool GetBool(string name, bool defaultValue = false)
    {
        return m_bools.TryGetValue(name, out bool value) ? value : defaultValue;
    }
}

public class ZNetView : MonoBehaviour
{
    /// <summary>
    /// Set before instantiating a piece that is loaded again, so that it wakes with its saved ZDO.
    /// </summary>
    public static ZDO m_initZDO;

    private ZDO m_zdo;

    private void Awake()
    {
        m_zdo = m_initZDO ?? new ZDO();
        m_initZDO = null;
    }

    /// <summary>
    /// Null on a prefab, which is never woken.
    /// </summary>
    public ZDO GetZDO()
    {
        return m_zdo;
    }
}

public class ObjectDB : MonoBehaviour
{
    public static ObjectDB instance;

    public List<GameObject> m_items = new List<GameObject>();

    private void Awake()
    {
        instance = this;

        foreach (string item in new[] { "Wood", "FineWood", "Crystal", "Copper", "Iron", "Resin" })
        {
            m_items.Add(GameHost.Prefab(item, typeof(ItemDrop)));
        }

        GameObject hammer = GameHost.Prefab("Hammer", typeof(ItemDrop));
        hammer.GetComponent<ItemDrop>().m_buildPieces = new GameObject("_HammerPieceTable").AddComponent<PieceTable>();
        m_items.Add(hammer);
    }

    public GameObject GetItemPrefab(string name)
    {
        return m_items.Find(item => item.name == name);
    }
}

public class ZNetScene : MonoBehaviour
{
    public static ZNetScene instance;

    public List<GameObject> m_prefabs = new List<GameObject>();

    private void Awake()
    {
        instance = this;
        m_prefabs.Add(GameHost.Prefab("piece_workbench", typeof(CraftingStation)));

        foreach (string effect in new[]
        {
            "vfx_Place_wood_pole", "sfx_build_hammer_default", "sfx_build_hammer_crystal", "sfx_wood_destroyed",
            "vfx_SawDust", "fx_crystal_destruction", "fx_candle_off", "sfx_clay_pot_break",
        })
        {
            m_prefabs.Add(new GameObject(effect));
        }
    }

    public GameObject GetPrefab(string name)
    {
        return m_prefabs.Find(prefab => prefab.name == name);
    }
}

public static class GameHost
{
    /// <summary>
    /// Loads the game's shaders, creates each [BepInPlugin] class of the mod's assembly on a
    /// GameObject, then loads a world: wakes ObjectDB and ZNetScene.
    /// </summary>
    public static void Start(Assembly modAssembly)
    {
        Shader.Load("Custom/Piece");

        foreach (Type type in modAssembly.GetTypes())
        {
            if (type.GetCustomAttribute<BepInPlugin>() != null)
            {
                new GameObject(type.Name).AddComponent(type);
            }
        }

        new GameObject("_GameMain").AddComponent<ObjectDB>();
        new GameObject("_NetScene").AddComponent<ZNetScene>();
    }

    /// <summary>
    /// A prefab of the game's content, with the components given and not woken.
    /// </summary>
    internal static GameObject Prefab(string name, params Type[] components)
    {
        GameObject prefab = new GameObject(name);

        foreach (Type component in components)
        {
            prefab.AddAsset(component);
        }

        return prefab;
    }
}
