/*
 * Checks the pieces the plugin added to the Hammer's build list under the Alchemy Props category:
 * their count, the values all of them share, and the cost, usage and comfort of sampled pieces,
 * compared as strings built by Describe.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

namespace AlchemyProps.Tests
{
    /// <summary>
    /// Sharing the Game collection makes xUnit run these tests one at a time with the material
    /// tests, not in parallel.
    /// </summary>
    [Collection("Game")]
    public class RegistrationTests
    {
        [Fact]
        public void PluginPutsEveryPieceInTheHammerWithItsValues()
        {
            List<Piece> pieces = ObjectDB.instance.GetItemPrefab("Hammer").GetComponent<ItemDrop>().m_buildPieces.m_pieces
                .Select(prefab => prefab.GetComponent<Piece>())
                .Where(piece => piece.m_category == "Alchemy Props")
                .ToList();

            Assert.Equal(101, pieces.Count);
            Assert.All(pieces, piece =>
            {
                // Assert.Same needs the piece's own object to be the prefab ZNetScene returns for
                // its name, not just an equal copy.
                Assert.Same(piece.gameObject, ZNetScene.instance.GetPrefab(piece.name));
                Assert.Same(ZNetScene.instance.GetPrefab("piece_workbench").GetComponent<CraftingStation>(), piece.m_craftingStation);
                Assert.Equal("", piece.m_description);
                Assert.NotNull(piece.m_icon);
            });

            Piece Get(string name)
            {
                return pieces.Single(piece => piece.name == name);
            }

            Assert.Equal("Barrel: Wood 10 True; Crouch; 0 None", Describe(Get("piece_alchemy_barrel_1")));
            // Two resources are joined by a comma, as in Iron 1 True, Resin 1 True.
            Assert.Equal("Lamp: Iron 1 True, Resin 1 True; Crouch; 0 None", Describe(Get("piece_alchemy_lamp")));
            Assert.Equal("Bench: FineWood 6 True; Admin; 1 Chair", Describe(Get("piece_alchemy_bench_2")));
            Assert.Equal("Stool: FineWood 4 True; Admin; 1 Chair", Describe(Get("piece_alchemy_chair_2")));
            Assert.Equal("Table: Wood 1 True; Admin; 1 Table", Describe(Get("piece_alchemy_table_1")));
            Assert.Equal("Preset Cupboard: Wood 1 True; Admin; 0 None", Describe(Get("piece_alchemy_cupboard_large_preset_3")));
            Assert.Equal("Bottle: Crystal 1 True; Crouch; 0 None", Describe(Get("piece_alchemy_bottle_1")));
            Assert.Equal("Stand: Copper 1 True; Crouch; 0 None", Describe(Get("piece_alchemy_stand_2")));
            // Requires the book's first resource to be the ObjectDB's own Wood ItemDrop, not
            // merely an item with that name.
            Assert.Same(ObjectDB.instance.GetItemPrefab("Wood").GetComponent<ItemDrop>(), Get("piece_alchemy_book_1").m_resources[0].m_resItem);
        }

        private static string Describe(Piece piece)
        {
            // With no resources the cost is empty, giving a string such as "Name: ; Crouch; 0
            // None".
            string cost = string.Join(", ", piece.m_resources.Select(r => r.m_resItem.name + " " + r.m_amount + " " + r.m_recover));
            return piece.m_name + ": " + cost + "; " + piece.m_usage + "; " + piece.m_comfort + " " + piece.m_comfortGroup;
        }
    }
}
