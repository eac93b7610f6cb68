/*
 * Holds effect prefab names and gives the game one EffectList object for them, empty at first; a
 * Harmony postfix on ZNetScene.Awake then fills every instance ever made from that scene's
 * prefabs. Because the implicit conversion hands out that same object, a piece that took it before
 * the game loaded plays the effects once the scene wakes.
 */
using HarmonyLib;
using System.Collections.Generic;
using UnityEngine;

namespace AlchemyProps
{
    /// <summary>
    /// Effect prefabs given by name, handed to the game as an EffectList. The list is filled with
    /// the named prefabs, in the order given, each time the game's prefabs load.
    /// </summary>
    public class EffectListRef
    {
        /// <summary>
        /// Instances are never removed, so each one made is refilled on every scene wake.
        /// </summary>
        private static readonly List<EffectListRef> s_all = new List<EffectListRef>();

        private readonly string[] m_effectNames;
        private readonly EffectList m_effectList = new EffectList();

        public EffectListRef(params string[] effectNames)
        {
            m_effectNames = effectNames;
            s_all.Add(this);
        }

        public static implicit operator EffectList(EffectListRef effectListRef)
        {
            return effectListRef.m_effectList;
        }

        private void Fill(ZNetScene scene)
        {
            List<EffectList.EffectData> effects = new List<EffectList.EffectData>();

            foreach (string effectName in m_effectNames)
            {
                GameObject prefab = scene.GetPrefab(effectName);

                if (prefab == null)
                {
                    Debug.LogWarning("AlchemyProps: no effect prefab named " + effectName);
                    continue;
                }

                effects.Add(new EffectList.EffectData { m_prefab = prefab });
            }

            // Replaced, not appended, so a second wake gives the same list; a missing name only
            // shortens it, as ("sfx_no_such_effect", "sfx_clay_pot_break") gives one entry.
            m_effectList.m_effectPrefabs = effects.ToArray();
        }

        [HarmonyPatch(typeof(ZNetScene), "Awake")]
        private static class ZNetSceneAwakePatch
        {
            private static void Postfix(ZNetScene __instance)
            {
                foreach (EffectListRef effectListRef in s_all)
                {
                    effectListRef.Fill(__instance);
                }
            }
        }
    }
}
