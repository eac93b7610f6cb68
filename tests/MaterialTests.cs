/*
 * Checks that materials in the alchemy_props bundle use the game's Custom/Piece shader. One test
 * reads three atlas materials straight from the registered bundle. The other queues materials for
 * replacement, then creates a ZNetScene.
 */
using PieceManager;
using UnityEngine;
using Xunit;

namespace AlchemyProps.Tests
{
    [Collection("Game")]
    public class MaterialTests
    {
        [Fact]
        public void AtlasMaterialsCarryTheGamesPieceShader()
        {
            AssetBundle bundle = PiecePrefabManager.RegisterAssetBundle("alchemy_props", "assets");

            foreach (string name in new[] { "Atlas_Furniture_01", "Atlas_Props_01", "Atlas_Props_02" })
            {
                Assert.Same(Shader.Find("Custom/Piece"), bundle.LoadAsset<Material>(name).shader);
            }
        }

        [Fact]
        public void AMaterialTheBundleLacksIsPassedOverWhenTheGameLoads()
        {
            AssetBundle bundle = PiecePrefabManager.RegisterAssetBundle("alchemy_props", "assets");
            Material other = new Material(Shader.Find("Standard"));

            // LoadAsset returns null for a name the bundle lacks, so a null material is queued
            // ahead of the real one.
            new MaterialData(bundle.LoadAsset<Material>("Atlas_Missing"), MaterialReplacer.ShaderType.PieceShader);
            new MaterialData(other, MaterialReplacer.ShaderType.PieceShader);
            new GameObject("_NetScene").AddComponent<ZNetScene>();

            Assert.Same(Shader.Find("Custom/Piece"), other.shader);
        }
    }
}
