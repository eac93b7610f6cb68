/*
 * Works a placed candle as a player would and checks its light and hover text after each step,
 * then wakes a second copy from the first one's ZDO; also checks which prefabs carry LightToggle.
 */
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

namespace AlchemyProps.Tests
{
    [Collection("Game")]
    public class LightToggleTests
    {
        [Fact]
        public void PlayerSwitchesAPlacedCandleOffAndOn()
        {
            GameObject prefab = ZNetScene.instance.GetPrefab("piece_alchemy_candle_1");
            GameObject candle = Object.Instantiate(prefab);
            LightToggle toggle = candle.GetComponent<LightToggle>();
            Humanoid player = new GameObject("Player").AddComponent<Humanoid>();

            // No lit value is saved yet, so IsLit falls back to true and the light starts on.
            Assert.True(candle.GetComponent<Light>().enabled);
            Assert.Equal("Candle\n[E] Turn off", toggle.GetHoverText());

            Assert.True(toggle.Interact(player, false, false));
            Assert.False(candle.GetComponent<Light>().enabled);
            Assert.Equal("Candle\n[E] Turn on", toggle.GetHoverText());

            // A hold is refused and leaves the saved value false.
            Assert.False(toggle.Interact(player, true, false));
            Assert.False(candle.GetComponent<Light>().enabled);

            // The candle loaded again from its saved state wakes with its light out.
            ZNetView.m_initZDO = candle.GetComponent<ZNetView>().GetZDO();
            // ZNetView.Awake takes m_initZDO and clears it, so only this copy shares the candle's
            // ZDO; the light is out only if ZNetView wakes before LightToggle reads the ZDO.
            Assert.False(Object.Instantiate(prefab).GetComponent<Light>().enabled);

            // The first candle still reads the shared ZDO, now false, so this press turns it back
            // on.
            Assert.True(toggle.Interact(player, false, false));
            Assert.True(candle.GetComponent<Light>().enabled);
        }

        [Fact]
        public void OnlyCandlesAndLightsCarryTheToggle()
        {
            Assert.NotNull(ZNetScene.instance.GetPrefab("piece_alchemy_lamp").GetComponent<LightToggle>());
            Assert.Null(ZNetScene.instance.GetPrefab("piece_alchemy_book_1").GetComponent<LightToggle>());
        }
    }
}
