using BepInEx;
using HarmonyLib;
using System.Reflection;

namespace AlchemyProps
{
    /// <summary>
    /// The mod's start: registers the pieces and applies the mod's own Harmony patches.
    /// </summary>
    [BepInPlugin(ModGUID, ModName, ModVersion)]
    public class AlchemyPropsPlugin : BaseUnityPlugin
    {
        private const string ModGUID = "AlchemyProps";
        private const string ModName = "AlchemyProps";
        private const string ModVersion = "1.0.0";

        private void Awake()
        {
            Assets.Setup();
            new Harmony(ModGUID).PatchAll(Assembly.GetExecutingAssembly());
        }
    }
}
