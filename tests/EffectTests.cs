/*
 * Checks, against the pieces the mod registers at start, that placing and removing a copy creates
 * the named effects in their order, and that an effect name the scene lacks is dropped while the
 * rest are kept.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

namespace AlchemyProps.Tests
{
    [Collection("Game")]
    public class EffectTests
    {
        [Fact]
        public void PlacingAndRemovingPlaysTheNamedEffects()
        {
            // Each expected string is the place effects, " / ", then the destroyed effects, each
            // list's names joined by spaces.
            Assert.Equal("vfx_Place_wood_pole sfx_build_hammer_default / sfx_wood_destroyed vfx_SawDust", PlaceAndRemove("piece_alchemy_book_1"));
            Assert.Equal("vfx_Place_wood_pole sfx_build_hammer_crystal / fx_crystal_destruction", PlaceAndRemove("piece_alchemy_flask_1"));
            Assert.Equal("sfx_build_hammer_default / sfx_build_hammer_default fx_candle_off", PlaceAndRemove("piece_alchemy_candles_5"));
            Assert.Equal("vfx_Place_wood_pole sfx_build_hammer_default / sfx_clay_pot_break", PlaceAndRemove("piece_alchemy_jug_2"));
        }

        [Fact]
        public void AnEffectTheGameLacksIsPassedOverWhenTheGameLoads()
        {
            // Converted to an EffectList while still empty; waking a new ZNetScene next runs the
            // postfix that fills every EffectListRef, this one included.
            EffectList effects = new EffectListRef("sfx_no_such_effect", "sfx_clay_pot_break");

            new GameObject("_NetScene").AddComponent<ZNetScene>();

            Assert.Equal("sfx_clay_pot_break", Names(effects.Create()));
        }

        private static string PlaceAndRemove(string prefab)
        {
            GameObject piece = Object.Instantiate(ZNetScene.instance.GetPrefab(prefab));
            return Names(piece.GetComponent<Piece>().m_placeEffect.Create()) + " / " + Names(piece.GetComponent<WearNTear>().m_destroyedEffect.Create());
        }

        private static string Names(GameObject[] effects)
        {
            return string.Join(" ", effects.Select(effect => effect.name));
        }
    }
}
