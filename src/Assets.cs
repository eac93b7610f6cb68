/*
 * Turns prefabs from one asset bundle, named "alchemy_props" in the "assets" folder, into
 * placeable build pieces, then registers three of the bundle's materials for shader replacement.
 * Setup is the single public entry and calls five Load methods in a fixed order before
 * SetupMaterials. Each Load method walks one or more static tables that map a prefab name in the
 * bundle to its English display name. Every entry gets the same basic treatment, and the groups
 * differ only in cost, usage tag, comfort values and the effects they play. Adding a prop of an
 * existing kind usually means adding one key to the right table.
 */
using PieceManager;
using System.Collections.Generic;
using UnityEngine;

namespace AlchemyProps
{
    /// <summary>
    /// Static holder for the loading routines and the prefab tables they read. The only shared
    /// state is those tables; the routines return nothing.
    /// </summary>
    public static class Assets
    {
        /// <summary>
        /// Registration order is books, glassware, candles, furniture, misc, and then materials.
        /// All 101 table entries are wrapped before the materials step runs. Nothing catches
        /// exceptions, so a throw in one Load method skips every group and material after it.
        /// </summary>
        public static void Setup()
        {
            LoadBooks();
            LoadBottles();
            LoadCandles();
            LoadFurniture();
            LoadMisc();
            SetupMaterials();
        }

        /// <summary>
        /// Runs last in Setup, after every BuildPiece for the same bundle has been created. It
        /// touches only materials, not pieces.
        /// </summary>
        private static void SetupMaterials()
        {
            // Uses the same bundle name and folder string as every BuildPiece call, so the
            // materials come from the bundle that holds the prefabs. Each material name below must
            // match a Material asset inside that bundle, because Unity's LoadAsset returns null
            // when no asset matches.
            AssetBundle assetBundle = PiecePrefabManager.RegisterAssetBundle("alchemy_props", "assets");

            // The MaterialData object is not stored anywhere, so any effect it has comes from its
            // construction. All three atlases are registered with PieceShader, the same shader
            // type.
            new MaterialData(
            assetBundle.LoadAsset<Material>("Atlas_Furniture_01"),
            MaterialReplacer.ShaderType.PieceShader);

            new MaterialData(
            assetBundle.LoadAsset<Material>("Atlas_Props_01"),
            MaterialReplacer.ShaderType.PieceShader);

            new MaterialData(
            assetBundle.LoadAsset<Material>("Atlas_Props_02"),
            MaterialReplacer.ShaderType.PieceShader);
        }

        /// <summary>
        /// Covers four tables with identical settings: books, book piles, paper stacks and scrolls,
        /// which come to 20 pieces in all. Each costs one Wood and uses wood place and destroy
        /// effects.
        /// </summary>
        private static void LoadBooks()
        {
            // Each key is a prefab name and each value is the English label, so
            // "piece_alchemy_book_1" becomes a piece called "Book". Eleven entries share that same
            // label.
            foreach (KeyValuePair<string, string> kvp in books)
            {
                // The key is the prefab's name inside the bundle, so a key with no matching prefab
                // fails here, before any of the settings below apply.
                BuildPiece bookPiece = new BuildPiece("alchemy_props", kvp.Key, "assets");

                // Sets only the English name. Many pieces share a label, so the prefab key is what
                // tells them apart.
                bookPiece.Name.English(kvp.Value);
                bookPiece.Description.English("");
                // Places the piece under the Workbench requirement. Every group in this class uses
                // the same table.
                bookPiece.Crafting.Set(CraftingTable.Workbench);
                // The true flag asks PieceManager to recover the cost when the piece is removed.
                // Every requirement in this class passes true.
                bookPiece.RequiredItems.Add("Wood", 1, true);
                // Books use the Crouch tag. Furniture such as tables and cupboards uses Admin
                // instead, so this flag is the one setting that splits the groups apart.
                bookPiece.Usage.Set(Piece.UsageTagFlags.Crouch);
                bookPiece.Category.Set("Alchemy Props");

                // Renders the piece's build-menu icon from its prefab. Every group passes 1.3
                // here, so all icons are lit alike.
                bookPiece.Snapshot(1.3f);

                // Both components are read from the shared prefab. Changes made here therefore
                // reach every copy placed later, not just one instance.
                Piece pieceComp = bookPiece.Prefab.GetComponent<Piece>();
                // GetComponent returns null when the prefab lacks WearNTear. The destroyed-effect
                // assignment below would then throw and stop the whole Setup, so every prefab in
                // the bundle must carry both Piece and WearNTear.
                WearNTear wear = bookPiece.Prefab.GetComponent<WearNTear>();

                // Replaces whatever place effect the prefab already had. It pairs a wood-pole
                // placement visual with the default hammer sound, built from those two named
                // effect prefabs.
                pieceComp.m_placeEffect = new EffectListRef
                (
                    "vfx_Place_wood_pole",
                    "sfx_build_hammer_default"
                );

                // The destroyed effect pairs a wood-break sound with sawdust. Most wooden groups
                // below reuse this pair.
                wear.m_destroyedEffect = new EffectListRef
                (
                    "sfx_wood_destroyed",
                    "vfx_SawDust"
                );
            }

            // Book piles get exactly the same cost, tag, icon and effects as single books, six
            // pieces in all.
            foreach (KeyValuePair<string, string> kvp in bookPiles)
            {
                BuildPiece bookPilePiece = new BuildPiece("alchemy_props", kvp.Key, "assets");

                bookPilePiece.Name.English(kvp.Value);
                bookPilePiece.Description.English("");
                bookPilePiece.Crafting.Set(CraftingTable.Workbench);
                bookPilePiece.RequiredItems.Add("Wood", 1, true);
                bookPilePiece.Usage.Set(Piece.UsageTagFlags.Crouch);
                bookPilePiece.Category.Set("Alchemy Props");

                bookPilePiece.Snapshot(1.3f);

                Piece pieceComp = bookPilePiece.Prefab.GetComponent<Piece>();
                WearNTear wear = bookPilePiece.Prefab.GetComponent<WearNTear>();

                pieceComp.m_placeEffect = new EffectListRef
                (
                    "vfx_Place_wood_pole",
                    "sfx_build_hammer_default"
                );

                wear.m_destroyedEffect = new EffectListRef
                (
                    "sfx_wood_destroyed",
                    "vfx_SawDust"
                );
            }

            // Paper stacks repeat the book settings for two prefabs. The separate table of single
            // papers is not read by any loop in this class.
            foreach (KeyValuePair<string, string> kvp in paperStacks)
            {
                BuildPiece paperStackPiece = new BuildPiece("alchemy_props", kvp.Key, "assets");

                paperStackPiece.Name.English(kvp.Value);
                paperStackPiece.Description.English("");
                paperStackPiece.Crafting.Set(CraftingTable.Workbench);
                paperStackPiece.RequiredItems.Add("Wood", 1, true);
                paperStackPiece.Usage.Set(Piece.UsageTagFlags.Crouch);
                paperStackPiece.Category.Set("Alchemy Props");

                paperStackPiece.Snapshot(1.3f);

                Piece pieceComp = paperStackPiece.Prefab.GetComponent<Piece>();
                WearNTear wear = paperStackPiece.Prefab.GetComponent<WearNTear>();

                pieceComp.m_placeEffect = new EffectListRef
                (
                    "vfx_Place_wood_pole",
                    "sfx_build_hammer_default"
                );

                wear.m_destroyedEffect = new EffectListRef
                (
                    "sfx_wood_destroyed",
                    "vfx_SawDust"
                );
            }

            // A one-entry table still goes through the full loop, so the lone scroll prefab gets
            // the same book settings.
            foreach (KeyValuePair<string, string> kvp in scrolls)
            {
                BuildPiece scrollPiece = new BuildPiece("alchemy_props", kvp.Key, "assets");

                scrollPiece.Name.English(kvp.Value);
                scrollPiece.Description.English("");
                scrollPiece.Crafting.Set(CraftingTable.Workbench);
                scrollPiece.RequiredItems.Add("Wood", 1, true);
                scrollPiece.Usage.Set(Piece.UsageTagFlags.Crouch);
                scrollPiece.Category.Set("Alchemy Props");

                scrollPiece.Snapshot(1.3f);

                Piece pieceComp = scrollPiece.Prefab.GetComponent<Piece>();
                WearNTear wear = scrollPiece.Prefab.GetComponent<WearNTear>();

                pieceComp.m_placeEffect = new EffectListRef
                (
                    "vfx_Place_wood_pole",
                    "sfx_build_hammer_default"
                );

                wear.m_destroyedEffect = new EffectListRef
                (
                    "sfx_wood_destroyed",
                    "vfx_SawDust"
                );
            }
        }

        /// <summary>
        /// Handles glassware. Bottles, flasks, jars and potions cost Crystal and use crystal
        /// sounds, while cups cost Wood and use wood effects. The method registers 17 pieces in
        /// all.
        /// </summary>
        private static void LoadBottles()
        {
            // Three bottle prefabs, each labelled "Bottle".
            foreach (KeyValuePair<string, string> kvp in bottles)
            {
                BuildPiece bottlePiece = new BuildPiece("alchemy_props", kvp.Key, "assets");

                bottlePiece.Name.English(kvp.Value);
                bottlePiece.Description.English("");
                bottlePiece.Crafting.Set(CraftingTable.Workbench);
                // Crystal is what sets the glass groups apart from the wooden ones. One Crystal is
                // refunded on removal, as with the Wood cost elsewhere.
                bottlePiece.RequiredItems.Add("Crystal", 1, true);
                bottlePiece.Usage.Set(Piece.UsageTagFlags.Crouch);
                bottlePiece.Category.Set("Alchemy Props");

                bottlePiece.Snapshot(1.3f);

                Piece pieceComp = bottlePiece.Prefab.GetComponent<Piece>();
                WearNTear wear = bottlePiece.Prefab.GetComponent<WearNTear>();

                // Keeps the wood-pole placement visual but swaps in the crystal hammer sound.
                // Flasks, jars and potions use the same pair.
                pieceComp.m_placeEffect = new EffectListRef
                (
                    "vfx_Place_wood_pole",
                    "sfx_build_hammer_crystal"
                );

                // A single crystal-destruction effect replaces the two-part wood pair. No sawdust
                // plays for glass.
                wear.m_destroyedEffect = new EffectListRef
                (
                    "fx_crystal_destruction"
                );
            }

            // The cup is the only glassware entry that is treated as wood. It costs one Wood and
            // gets the wood place and destroy effects.
            foreach (KeyValuePair<string, string> kvp in cups)
            {
                BuildPiece cupPiece = new BuildPiece("alchemy_props", kvp.Key, "assets");

                cupPiece.Name.English(kvp.Value);
                cupPiece.Description.English("");
                cupPiece.Crafting.Set(CraftingTable.Workbench);
                cupPiece.RequiredItems.Add("Wood", 1, true);
                cupPiece.Usage.Set(Piece.UsageTagFlags.Crouch);
                cupPiece.Category.Set("Alchemy Props");

                cupPiece.Snapshot(1.3f);

                Piece pieceComp = cupPiece.Prefab.GetComponent<Piece>();
                WearNTear wear = cupPiece.Prefab.GetComponent<WearNTear>();

                pieceComp.m_placeEffect = new EffectListRef
                (
                    "vfx_Place_wood_pole",
                    "sfx_build_hammer_default"
                );

                wear.m_destroyedEffect = new EffectListRef
                (
                    "sfx_wood_destroyed",
                    "vfx_SawDust"
                );
            }

            // Five flask prefabs, set up exactly like bottles: one Crystal, crystal sounds and
            // crystal destruction.
            foreach (KeyValuePair<string, string> kvp in flasks)
            {
                BuildPiece flaskPiece = new BuildPiece("alchemy_props", kvp.Key, "assets");

                flaskPiece.Name.English(kvp.Value);
                flaskPiece.Description.English("");
                flaskPiece.Crafting.Set(CraftingTable.Workbench);
                flaskPiece.RequiredItems.Add("Crystal", 1, true);
                flaskPiece.Usage.Set(Piece.UsageTagFlags.Crouch);
                flaskPiece.Category.Set("Alchemy Props");

                flaskPiece.Snapshot(1.3f);

                Piece pieceComp = flaskPiece.Prefab.GetComponent<Piece>();
                WearNTear wear = flaskPiece.Prefab.GetComponent<WearNTear>();

                pieceComp.m_placeEffect = new EffectListRef
                (
                    "vfx_Place_wood_pole",
                    "sfx_build_hammer_crystal"
                );

                wear.m_destroyedEffect = new EffectListRef
                (
                    "fx_crystal_destruction"
                );
            }

            // Two jar prefabs, with the same crystal cost and effects as bottles and flasks.
            foreach (KeyValuePair<string, string> kvp in jars)
            {
                BuildPiece jarPiece = new BuildPiece("alchemy_props", kvp.Key, "assets");

                jarPiece.Name.English(kvp.Value);
                jarPiece.Description.English("");
                jarPiece.Crafting.Set(CraftingTable.Workbench);
                jarPiece.RequiredItems.Add("Crystal", 1, true);
                jarPiece.Usage.Set(Piece.UsageTagFlags.Crouch);
                jarPiece.Category.Set("Alchemy Props");

                jarPiece.Snapshot(1.3f);

                Piece pieceComp = jarPiece.Prefab.GetComponent<Piece>();
                WearNTear wear = jarPiece.Prefab.GetComponent<WearNTear>();

                pieceComp.m_placeEffect = new EffectListRef
                (
                    "vfx_Place_wood_pole",
                    "sfx_build_hammer_crystal"
                );

                wear.m_destroyedEffect = new EffectListRef
                (
                    "fx_crystal_destruction"
                );
            }

            // Six potion prefabs, the last glass group. Their settings match bottles.
            foreach (KeyValuePair<string, string> kvp in potions)
            {
                BuildPiece potionPiece = new BuildPiece("alchemy_props", kvp.Key, "assets");

                potionPiece.Name.English(kvp.Value);
                potionPiece.Description.English("");
                potionPiece.Crafting.Set(CraftingTable.Workbench);
                potionPiece.RequiredItems.Add("Crystal", 1, true);
                potionPiece.Usage.Set(Piece.UsageTagFlags.Crouch);
                potionPiece.Category.Set("Alchemy Props");

                potionPiece.Snapshot(1.3f);

                Piece pieceComp = potionPiece.Prefab.GetComponent<Piece>();
                WearNTear wear = potionPiece.Prefab.GetComponent<WearNTear>();

                pieceComp.m_placeEffect = new EffectListRef
                (
                    "vfx_Place_wood_pole",
                    "sfx_build_hammer_crystal"
                );

                wear.m_destroyedEffect = new EffectListRef
                (
                    "fx_crystal_destruction"
                );
            }
        }

        /// <summary>
        /// Registers twelve candle pieces and adds a LightToggle component to each prefab.
        /// </summary>
        private static void LoadCandles()
        {
            // Single candles, candle clusters, a candlestick and two floor candlesticks all share
            // this loop. Only their labels differ.
            foreach (KeyValuePair<string, string> kvp in candles)
            {
                BuildPiece candlePiece = new BuildPiece("alchemy_props", kvp.Key, "assets");

                candlePiece.Name.English(kvp.Value);
                candlePiece.Description.English("");
                candlePiece.Crafting.Set(CraftingTable.Workbench);
                candlePiece.RequiredItems.Add("Wood", 1, true);
                candlePiece.Usage.Set(Piece.UsageTagFlags.Crouch);
                candlePiece.Category.Set("Alchemy Props");

                candlePiece.Snapshot(1.3f);

                Piece pieceComp = candlePiece.Prefab.GetComponent<Piece>();
                WearNTear wear = candlePiece.Prefab.GetComponent<WearNTear>();

                // Placement plays only the default hammer sound, with no wood-pole visual. That
                // differs from every other group.
                pieceComp.m_placeEffect = new EffectListRef
                (
                    "sfx_build_hammer_default"
                );

                // On destruction the hammer sound plays together with a candle-off effect, in
                // place of the sawdust pair.
                wear.m_destroyedEffect = new EffectListRef
                (
                    "sfx_build_hammer_default",
                    "fx_candle_off"
                );

                // Adds the component to the prefab itself, so every placed candle carries one.
                // Unity's AddComponent adds a further copy on each call, so running this loop
                // twice on the same prefab would give it two.
                candlePiece.Prefab.AddComponent<LightToggle>();
            }
        }
        /// <summary>
        /// Handles the larger pieces: benches, rostrums, chairs, cupboards, drawers, shelves,
        /// tables and ladders, 35 pieces in all. Benches, chairs and tables also set comfort
        /// values, and most groups here use the Admin tag.
        /// </summary>
        private static void LoadFurniture()
        {
            // Two bench prefabs, the most expensive seating in the set.
            foreach (KeyValuePair<string, string> kvp in benches)
            {
                BuildPiece benchPiece = new BuildPiece("alchemy_props", kvp.Key, "assets");

                benchPiece.Name.English(kvp.Value);
                benchPiece.Description.English("");
                benchPiece.Crafting.Set(CraftingTable.Workbench);
                // Benches cost six FineWood, against four for chairs and one Wood for most other
                // furniture.
                benchPiece.RequiredItems.Add("FineWood", 6, true);
                benchPiece.Usage.Set(Piece.UsageTagFlags.Admin);
                benchPiece.Category.Set("Alchemy Props");

                benchPiece.Snapshot(1.3f);

                Piece pieceComp = benchPiece.Prefab.GetComponent<Piece>();
                // Comfort is written on the prefab's Piece, so every placed bench carries a
                // comfort of 1.
                pieceComp.m_comfort = 1;
                // Benches share the Chair comfort group with the chair table below.
                pieceComp.m_comfortGroup = Piece.ComfortGroup.Chair;

                WearNTear wear = benchPiece.Prefab.GetComponent<WearNTear>();

                pieceComp.m_placeEffect = new EffectListRef
                (
                    "vfx_Place_wood_pole",
                    "sfx_build_hammer_default"
                );

                wear.m_destroyedEffect = new EffectListRef
                (
                    "sfx_wood_destroyed",
                    "vfx_SawDust"
                );
            }

            // Rostrums use the Admin tag and a one-Wood cost, and set no comfort.
            foreach (KeyValuePair<string, string> kvp in rostrums)
            {
                BuildPiece rostrumPiece = new BuildPiece("alchemy_props", kvp.Key, "assets");

                rostrumPiece.Name.English(kvp.Value);
                rostrumPiece.Description.English("");
                rostrumPiece.Crafting.Set(CraftingTable.Workbench);
                rostrumPiece.RequiredItems.Add("Wood", 1, true);
                // Admin tag, the same as benches, chairs, cupboards, drawers and tables. Shelves
                // and ladders keep Crouch.
                rostrumPiece.Usage.Set(Piece.UsageTagFlags.Admin);
                rostrumPiece.Category.Set("Alchemy Props");

                rostrumPiece.Snapshot(1.3f);

                Piece pieceComp = rostrumPiece.Prefab.GetComponent<Piece>();
                WearNTear wear = rostrumPiece.Prefab.GetComponent<WearNTear>();

                pieceComp.m_placeEffect = new EffectListRef
                (
                    "vfx_Place_wood_pole",
                    "sfx_build_hammer_default"
                );

                wear.m_destroyedEffect = new EffectListRef
                (
                    "sfx_wood_destroyed",
                    "vfx_SawDust"
                );
            }

            // Holds a chair and a stool. Both get the same comfort and cost, whatever their labels
            // say.
            foreach (KeyValuePair<string, string> kvp in chairs)
            {
                BuildPiece chairPiece = new BuildPiece("alchemy_props", kvp.Key, "assets");

                chairPiece.Name.English(kvp.Value);
                chairPiece.Description.English("");
                chairPiece.Crafting.Set(CraftingTable.Workbench);
                // Four FineWood, refunded on removal.
                chairPiece.RequiredItems.Add("FineWood", 4, true);
                chairPiece.Usage.Set(Piece.UsageTagFlags.Admin);
                chairPiece.Category.Set("Alchemy Props");

                chairPiece.Snapshot(1.3f);

                Piece pieceComp = chairPiece.Prefab.GetComponent<Piece>();
                pieceComp.m_comfort = 1;
                pieceComp.m_comfortGroup = Piece.ComfortGroup.Chair;

                WearNTear wear = chairPiece.Prefab.GetComponent<WearNTear>();

                pieceComp.m_placeEffect = new EffectListRef
                (
                    "vfx_Place_wood_pole",
                    "sfx_build_hammer_default"
                );

                wear.m_destroyedEffect = new EffectListRef
                (
                    "sfx_wood_destroyed",
                    "vfx_SawDust"
                );
            }

            // The largest table, with 17 cupboard prefabs including the preset and large preset
            // variants. All of them cost one Wood and use the Admin tag.
            foreach (KeyValuePair<string, string> kvp in cupboards)
            {
                BuildPiece cupboardPiece = new BuildPiece("alchemy_props", kvp.Key, "assets");

                cupboardPiece.Name.English(kvp.Value);
                cupboardPiece.Description.English("");
                cupboardPiece.Crafting.Set(CraftingTable.Workbench);
                cupboardPiece.RequiredItems.Add("Wood", 1, true);
                cupboardPiece.Usage.Set(Piece.UsageTagFlags.Admin);
                cupboardPiece.Category.Set("Alchemy Props");

                cupboardPiece.Snapshot(1.3f);

                Piece pieceComp = cupboardPiece.Prefab.GetComponent<Piece>();
                WearNTear wear = cupboardPiece.Prefab.GetComponent<WearNTear>();

                pieceComp.m_placeEffect = new EffectListRef
                (
                    "vfx_Place_wood_pole",
                    "sfx_build_hammer_default"
                );

                wear.m_destroyedEffect = new EffectListRef
                (
                    "sfx_wood_destroyed",
                    "vfx_SawDust"
                );
            }

            // The single drawer is set up exactly like a cupboard.
            foreach (KeyValuePair<string, string> kvp in drawers)
            {
                BuildPiece drawerPiece = new BuildPiece("alchemy_props", kvp.Key, "assets");

                drawerPiece.Name.English(kvp.Value);
                drawerPiece.Description.English("");
                drawerPiece.Crafting.Set(CraftingTable.Workbench);
                drawerPiece.RequiredItems.Add("Wood", 1, true);
                drawerPiece.Usage.Set(Piece.UsageTagFlags.Admin);
                drawerPiece.Category.Set("Alchemy Props");

                drawerPiece.Snapshot(1.3f);

                Piece pieceComp = drawerPiece.Prefab.GetComponent<Piece>();
                WearNTear wear = drawerPiece.Prefab.GetComponent<WearNTear>();

                pieceComp.m_placeEffect = new EffectListRef
                (
                    "vfx_Place_wood_pole",
                    "sfx_build_hammer_default"
                );
                wear.m_destroyedEffect = new EffectListRef
                (
                    "sfx_wood_destroyed",
                    "vfx_SawDust"
                );
            }

            // Shelves keep the Crouch tag even though they sit in the furniture method. That gives
            // them the same settings as the small props.
            foreach (KeyValuePair<string, string> kvp in shelves)
            {
                BuildPiece shelfPiece = new BuildPiece("alchemy_props", kvp.Key, "assets");

                shelfPiece.Name.English(kvp.Value);
                shelfPiece.Description.English("");
                shelfPiece.Crafting.Set(CraftingTable.Workbench);
                shelfPiece.RequiredItems.Add("Wood", 1, true);
                // Crouch here, unlike the neighbouring furniture groups that use Admin.
                shelfPiece.Usage.Set(Piece.UsageTagFlags.Crouch);
                shelfPiece.Category.Set("Alchemy Props");

                shelfPiece.Snapshot(1.3f);

                Piece pieceComp = shelfPiece.Prefab.GetComponent<Piece>();
                WearNTear wear = shelfPiece.Prefab.GetComponent<WearNTear>();

                pieceComp.m_placeEffect = new EffectListRef
                (
                    "vfx_Place_wood_pole",
                    "sfx_build_hammer_default"
                );

                wear.m_destroyedEffect = new EffectListRef
                (
                    "sfx_wood_destroyed",
                    "vfx_SawDust"
                );
            }

            // Tables get a comfort value like seating, but in their own group.
            foreach (KeyValuePair<string, string> kvp in tables)
            {
                BuildPiece tablePiece = new BuildPiece("alchemy_props", kvp.Key, "assets");

                tablePiece.Name.English(kvp.Value);
                tablePiece.Description.English("");
                tablePiece.Crafting.Set(CraftingTable.Workbench);
                tablePiece.RequiredItems.Add("Wood", 1, true);
                tablePiece.Usage.Set(Piece.UsageTagFlags.Admin);
                tablePiece.Category.Set("Alchemy Props");

                tablePiece.Snapshot(1.3f);

                Piece pieceComp = tablePiece.Prefab.GetComponent<Piece>();
                // Tables use comfort group Table, so they are grouped apart from benches and
                // chairs, which use Chair.
                pieceComp.m_comfort = 1;
                pieceComp.m_comfortGroup = Piece.ComfortGroup.Table;
                WearNTear wear = tablePiece.Prefab.GetComponent<WearNTear>();

                pieceComp.m_placeEffect = new EffectListRef
                (
                    "vfx_Place_wood_pole",
                    "sfx_build_hammer_default"
                );

                wear.m_destroyedEffect = new EffectListRef
                (
                    "sfx_wood_destroyed",
                    "vfx_SawDust"
                );
            }

            // Four ladder prefabs with Crouch tag and wood effects. The labels keep the numbers
            // from the table as written.
            foreach (KeyValuePair<string, string> kvp in ladder)
            {
                BuildPiece ladderPiece = new BuildPiece("alchemy_props", kvp.Key, "assets");

                ladderPiece.Name.English(kvp.Value);
                ladderPiece.Description.English("");
                ladderPiece.Crafting.Set(CraftingTable.Workbench);
                ladderPiece.RequiredItems.Add("Wood", 1, true);
                ladderPiece.Usage.Set(Piece.UsageTagFlags.Crouch);
                ladderPiece.Category.Set("Alchemy Props");

                ladderPiece.Snapshot(1.3f);

                Piece pieceComp = ladderPiece.Prefab.GetComponent<Piece>();
                WearNTear wear = ladderPiece.Prefab.GetComponent<WearNTear>();

                pieceComp.m_placeEffect = new EffectListRef
                (
                    "vfx_Place_wood_pole",
                    "sfx_build_hammer_default"
                );

                wear.m_destroyedEffect = new EffectListRef
                (
                    "sfx_wood_destroyed",
                    "vfx_SawDust"
                );
            }
        }

        /// <summary>
        /// Registers the remaining props, jugs, stands, barrels, buckets and lighting, 17 pieces in
        /// all. Costs and destroy effects vary by group, and lighting pieces also get LightToggle.
        /// </summary>
        private static void LoadMisc()
        {
            // Gas burner, ink pot, mortar, retort, sandglass and scale all share the basic wood
            // settings.
            foreach (KeyValuePair<string, string> kvp in props)
            {
                BuildPiece propPiece = new BuildPiece("alchemy_props", kvp.Key, "assets");

                propPiece.Name.English(kvp.Value);
                propPiece.Description.English("");
                propPiece.Crafting.Set(CraftingTable.Workbench);
                propPiece.RequiredItems.Add("Wood", 1, true);
                propPiece.Usage.Set(Piece.UsageTagFlags.Crouch);
                propPiece.Category.Set("Alchemy Props");

                propPiece.Snapshot(1.3f);

                Piece pieceComp = propPiece.Prefab.GetComponent<Piece>();
                WearNTear wear = propPiece.Prefab.GetComponent<WearNTear>();

                pieceComp.m_placeEffect = new EffectListRef
                (
                    "vfx_Place_wood_pole",
                    "sfx_build_hammer_default"
                );

                wear.m_destroyedEffect = new EffectListRef
                (
                    "sfx_wood_destroyed",
                    "vfx_SawDust"
                );
            }

            // Jugs place like wood but break with a clay-pot sound.
            foreach (KeyValuePair<string, string> kvp in jugs)
            {
                BuildPiece jugPiece = new BuildPiece("alchemy_props", kvp.Key, "assets");

                jugPiece.Name.English(kvp.Value);
                jugPiece.Description.English("");
                jugPiece.Crafting.Set(CraftingTable.Workbench);
                jugPiece.RequiredItems.Add("Wood", 1, true);
                jugPiece.Usage.Set(Piece.UsageTagFlags.Crouch);
                jugPiece.Category.Set("Alchemy Props");

                jugPiece.Snapshot(1.3f);

                Piece pieceComp = jugPiece.Prefab.GetComponent<Piece>();
                WearNTear wear = jugPiece.Prefab.GetComponent<WearNTear>();

                pieceComp.m_placeEffect = new EffectListRef
                (
                    "vfx_Place_wood_pole",
                    "sfx_build_hammer_default"
                );

                // A single clay-pot-break effect, with no sawdust visual.
                wear.m_destroyedEffect = new EffectListRef
                (
                    "sfx_clay_pot_break"
                );
            }

            // Stands cost metal but keep the wood place and destroy effects.
            foreach (KeyValuePair<string, string> kvp in stands)
            {
                BuildPiece standPiece = new BuildPiece("alchemy_props", kvp.Key, "assets");

                standPiece.Name.English(kvp.Value);
                standPiece.Description.English("");
                standPiece.Crafting.Set(CraftingTable.Workbench);
                // One Copper, the only copper cost in this class.
                standPiece.RequiredItems.Add("Copper", 1, true);
                standPiece.Usage.Set(Piece.UsageTagFlags.Crouch);
                standPiece.Category.Set("Alchemy Props");

                standPiece.Snapshot(1.3f);

                Piece pieceComp = standPiece.Prefab.GetComponent<Piece>();
                WearNTear wear = standPiece.Prefab.GetComponent<WearNTear>();

                pieceComp.m_placeEffect = new EffectListRef
                (
                    "vfx_Place_wood_pole",
                    "sfx_build_hammer_default"
                );

                wear.m_destroyedEffect = new EffectListRef
                (
                    "sfx_wood_destroyed",
                    "vfx_SawDust"
                );
            }

            // Barrels are the costliest wood piece in the class.
            foreach (KeyValuePair<string, string> kvp in barrels)
            {
                BuildPiece barrelPiece = new BuildPiece("alchemy_props", kvp.Key, "assets");

                barrelPiece.Name.English(kvp.Value);
                barrelPiece.Description.English("");
                barrelPiece.Crafting.Set(CraftingTable.Workbench);
                // Ten Wood against one for most props; with recovery on, all ten come back when
                // the barrel is removed.
                barrelPiece.RequiredItems.Add("Wood", 10, true);
                barrelPiece.Usage.Set(Piece.UsageTagFlags.Crouch);
                barrelPiece.Category.Set("Alchemy Props");

                barrelPiece.Snapshot(1.3f);

                Piece pieceComp = barrelPiece.Prefab.GetComponent<Piece>();
                WearNTear wear = barrelPiece.Prefab.GetComponent<WearNTear>();

                pieceComp.m_placeEffect = new EffectListRef
                (
                    "vfx_Place_wood_pole",
                    "sfx_build_hammer_default"
                );

                wear.m_destroyedEffect = new EffectListRef
                (
                    "sfx_wood_destroyed",
                    "vfx_SawDust"
                );
            }

            // The single bucket uses the basic wood settings.
            foreach (KeyValuePair<string, string> kvp in buckets)
            {
                BuildPiece bucketPiece = new BuildPiece("alchemy_props", kvp.Key, "assets");

                bucketPiece.Name.English(kvp.Value);
                bucketPiece.Description.English("");
                bucketPiece.Crafting.Set(CraftingTable.Workbench);
                bucketPiece.RequiredItems.Add("Wood", 1, true);
                bucketPiece.Usage.Set(Piece.UsageTagFlags.Crouch);
                bucketPiece.Category.Set("Alchemy Props");

                bucketPiece.Snapshot(1.3f);

                Piece pieceComp = bucketPiece.Prefab.GetComponent<Piece>();
                WearNTear wear = bucketPiece.Prefab.GetComponent<WearNTear>();

                pieceComp.m_placeEffect = new EffectListRef
                (
                    "vfx_Place_wood_pole",
                    "sfx_build_hammer_default"
                );

                wear.m_destroyedEffect = new EffectListRef
                (
                    "sfx_wood_destroyed",
                    "vfx_SawDust"
                );
            }

            // Lamp, lantern and wall torch each need two separate requirements and get
            // LightToggle, like candles.
            foreach (KeyValuePair<string, string> kvp in lighting)
            {
                BuildPiece lightingPiece = new BuildPiece("alchemy_props", kvp.Key, "assets");

                lightingPiece.Name.English(kvp.Value);
                lightingPiece.Description.English("");
                lightingPiece.Crafting.Set(CraftingTable.Workbench);
                // Two Add calls give each lighting piece two requirements, one Iron and one Resin,
                // both refunded on removal.
                lightingPiece.RequiredItems.Add("Iron", 1, true);
                lightingPiece.RequiredItems.Add("Resin", 1, true);
                lightingPiece.Usage.Set(Piece.UsageTagFlags.Crouch);
                lightingPiece.Category.Set("Alchemy Props");

                lightingPiece.Snapshot(1.3f);

                Piece pieceComp = lightingPiece.Prefab.GetComponent<Piece>();
                WearNTear wear = lightingPiece.Prefab.GetComponent<WearNTear>();

                pieceComp.m_placeEffect = new EffectListRef
                (
                    "vfx_Place_wood_pole",
                    "sfx_build_hammer_default"
                );

                wear.m_destroyedEffect = new EffectListRef
                (
                    "sfx_wood_destroyed",
                    "vfx_SawDust"
                );

                // Added after the effects are set, so each lighting prefab carries one
                // LightToggle, the same component the candle loop adds.
                lightingPiece.Prefab.AddComponent<LightToggle>();
            }
        }

        /// <summary>
        /// Each of these tables maps a bundle prefab name, which must be unique, to an English
        /// display name, which may repeat. The static initializers fill them before any Load method
        /// reads them. A repeated key in a collection initializer throws when the class
        /// initializes, before Setup runs.
        /// </summary>
        private static Dictionary<string, string> books = new Dictionary<string, string>()
        {
            { "piece_alchemy_book_1", "Book"},
            { "piece_alchemy_book_2", "Book"},
            { "piece_alchemy_book_3", "Book"},
            { "piece_alchemy_book_4", "Book"},
            { "piece_alchemy_book_5", "Book"},
            { "piece_alchemy_book_6", "Book"},
            { "piece_alchemy_book_7", "Book"},
            { "piece_alchemy_book_8", "Book"},
            { "piece_alchemy_book_9", "Book"},
            { "piece_alchemy_book_10", "Book"},
            { "piece_alchemy_book_11", "Book"},
        };

        /// <summary>
        /// Six book piles, read by LoadBooks.
        /// </summary>
        private static Dictionary<string, string> bookPiles = new Dictionary<string, string>()
        {
            { "piece_alchemy_bookpile_1", "Book Pile"},
            { "piece_alchemy_bookpile_2", "Book Pile"},
            { "piece_alchemy_bookpile_3", "Book Pile"},
            { "piece_alchemy_bookpile_4", "Book Pile"},
            { "piece_alchemy_bookpile_5", "Book Pile"},
            { "piece_alchemy_bookpile_6", "Book Pile"},
        };

        private static Dictionary<string, string> papers = new Dictionary<string, string>()
        {
            { "piece_alchemy_paper_2", "Paper"},
            { "piece_alchemy_paper_3", "Paper"},
            { "piece_alchemy_paper_4", "Paper"},
            { "piece_alchemy_paper_5", "Paper"},
        };

        /// <summary>
        /// Two paper stacks, read by LoadBooks.
        /// </summary>
        private static Dictionary<string, string> paperStacks = new Dictionary<string, string>()
        {
            { "piece_alchemy_paperstack_1", "Paper Stack"},
            { "piece_alchemy_paperstack_2", "Paper Stack"},
        };

        /// <summary>
        /// A one-entry table for the scroll, read by LoadBooks.
        /// </summary>
        private static Dictionary<string, string> scrolls = new Dictionary<string, string>()
        {
            { "piece_alchemy_scroll", "Scroll"}
        };

        /// <summary>
        /// Three bottles, read by LoadBottles with Crystal cost.
        /// </summary>
        private static Dictionary<string, string> bottles = new Dictionary<string, string>()
        {
            { "piece_alchemy_bottle_1", "Bottle"},
            { "piece_alchemy_bottle_2", "Bottle"},
            { "piece_alchemy_bottle_3", "Bottle"},
        };

        /// <summary>
        /// The cup, read by LoadBottles but costed as wood.
        /// </summary>
        private static Dictionary<string, string> cups = new Dictionary<string, string>()
        {
            { "piece_alchemy_cup", "Cup"}
        };

        /// <summary>
        /// Five flasks, read by LoadBottles with Crystal cost.
        /// </summary>
        private static Dictionary<string, string> flasks = new Dictionary<string, string>()
        {
            { "piece_alchemy_flask_1", "Flask"},
            { "piece_alchemy_flask_2", "Flask"},
            { "piece_alchemy_flask_3", "Flask"},
            { "piece_alchemy_flask_4", "Flask"},
            { "piece_alchemy_flask_5", "Flask"},
        };

        /// <summary>
        /// Two glass jars; the keys differ from the label "Jar".
        /// </summary>
        private static Dictionary<string, string> jars = new Dictionary<string, string>()
        {
            { "piece_alchemy_glass_jar_1", "Jar"},
            { "piece_alchemy_glass_jar_2", "Jar"},
        };

        /// <summary>
        /// Six potions, the last table LoadBottles walks.
        /// </summary>
        private static Dictionary<string, string> potions = new Dictionary<string, string>()
        {
            { "piece_alchemy_potion_1", "Potion"},
            { "piece_alchemy_potion_2", "Potion"},
            { "piece_alchemy_potion_3", "Potion"},
            { "piece_alchemy_potion_4", "Potion"},
            { "piece_alchemy_potion_5", "Potion"},
            { "piece_alchemy_potion_6", "Potion"},
        };

        /// <summary>
        /// Twelve candle-type prefabs in several labels, all given LightToggle by LoadCandles.
        /// </summary>
        private static Dictionary<string, string> candles = new Dictionary<string, string>()
        {
            { "piece_alchemy_candle_1", "Candle"},
            { "piece_alchemy_candle_2", "Candle"},
            { "piece_alchemy_candle_3", "Candle"},
            { "piece_alchemy_candle_4", "Candle"},
            { "piece_alchemy_candles_1", "Candles"},
            { "piece_alchemy_candles_2", "Candles"},
            { "piece_alchemy_candles_3", "Candles"},
            { "piece_alchemy_candles_4", "Candles"},
            { "piece_alchemy_candles_5", "Candles"},
            { "piece_alchemy_candlestick", "Candlestick"},
            { "piece_alchemy_candlestick_floor_1", "Large Candlestick"},
            { "piece_alchemy_candlestick_floor_2", "Large Candlestick"},
        };

        /// <summary>
        /// Two benches, costed in FineWood and given Chair comfort.
        /// </summary>
        private static Dictionary<string, string> benches = new Dictionary<string, string>()
        {
            { "piece_alchemy_bench_1", "Bench"},
            { "piece_alchemy_bench_2", "Bench"},
        };

        /// <summary>
        /// Chair and stool share the chairs' cost and Chair comfort group.
        /// </summary>
        private static Dictionary<string, string> chairs = new Dictionary<string, string>()
        {
            { "piece_alchemy_chair_1", "Chair"},
            { "piece_alchemy_chair_2", "Stool"},
        };

        /// <summary>
        /// Seventeen cupboards, plain and preset, all set up identically by LoadFurniture.
        /// </summary>
        private static Dictionary<string, string> cupboards = new Dictionary<string, string>()
        {
            { "piece_alchemy_cupboard_1", "Cupboard"},
            { "piece_alchemy_cupboard_2", "Cupboard"},
            { "piece_alchemy_cupboard_3", "Cupboard"},
            { "piece_alchemy_cupboard_4", "Cupboard"},
            { "piece_alchemy_cupboard_5", "Cupboard"},
            { "piece_alchemy_cupboard_preset_1", "Preset Cupboard"},
            { "piece_alchemy_cupboard_preset_2", "Preset Cupboard"},
            { "piece_alchemy_cupboard_preset_3", "Preset Cupboard"},
            { "piece_alchemy_cupboard_preset_4", "Preset Cupboard"},
            { "piece_alchemy_cupboard_preset_5", "Preset Cupboard"},
            { "piece_alchemy_cupboard_preset_6", "Preset Cupboard"},
            { "piece_alchemy_cupboard_preset_7", "Preset Cupboard"},
            { "piece_alchemy_cupboard_preset_8", "Preset Cupboard"},
            { "piece_alchemy_cupboard_preset_9", "Preset Cupboard"},
            { "piece_alchemy_cupboard_large_preset_1", "Preset Cupboard"},
            { "piece_alchemy_cupboard_large_preset_2", "Preset Cupboard"},
            { "piece_alchemy_cupboard_large_preset_3", "Preset Cupboard"},
        };

        /// <summary>
        /// One drawer, set up like a cupboard.
        /// </summary>
        private static Dictionary<string, string> drawers = new Dictionary<string, string>()
        {
            { "piece_alchemy_drawer", "Drawer"},
        };

        /// <summary>
        /// Two rostrums, one labelled as a preset.
        /// </summary>
        private static Dictionary<string, string> rostrums = new Dictionary<string, string>()
        {
            { "piece_alchemy_rostrum_1", "Rostrum"},
            { "piece_alchemy_rostrum_2", "Preset Rostrum"},
        };

        /// <summary>
        /// One plain shelf and four presets, all with the Crouch tag.
        /// </summary>
        private static Dictionary<string, string> shelves = new Dictionary<string, string>()
        {
            { "piece_alchemy_shelf_1", "Shelf"},
            { "piece_alchemy_shelf_preset_1", "Preset Shelf"},
            { "piece_alchemy_shelf_preset_2", "Preset Shelf"},
            { "piece_alchemy_shelf_preset_3", "Preset Shelf"},
            { "piece_alchemy_shelf_preset_4", "Preset Shelf"},
        };

        /// <summary>
        /// Two tables with Table comfort.
        /// </summary>
        private static Dictionary<string, string> tables = new Dictionary<string, string>()
        {
            { "piece_alchemy_table_1", "Table"},
            { "piece_alchemy_table_2", "Table"},
        };

        /// <summary>
        /// Four ladder prefabs, one upright and three angled, keyed by their prefab names.
        /// </summary>
        private static Dictionary<string, string> ladder = new Dictionary<string, string>()
        {
            { "piece_alchemy_ladder", "Ladder"},
            { "piece_alchemy_ladder_angled_1", "Ladder 26" },
            { "piece_alchemy_ladder_angled_2", "Ladder 45" },
            { "piece_alchemy_ladder_angled_3", "Ladder 67" },
        };

        /// <summary>
        /// Six small props, read by the first loop of LoadMisc.
        /// </summary>
        private static Dictionary<string, string> props = new Dictionary<string, string>()
        {
            { "piece_alchemy_gas_burner", "Gas Burner"},
            { "piece_alchemy_ink_pot", "Ink Pot"},
            { "piece_alchemy_mortar", "Mortar"},
            { "piece_alchemy_retort", "Retort"},
            { "piece_alchemy_sandglass", "Sandglass"},
            { "piece_alchemy_scale_1", "Scale"},
        };

        /// <summary>
        /// Two stands, the copper-costed group.
        /// </summary>
        private static Dictionary<string, string> stands = new Dictionary<string, string>()
        {
            { "piece_alchemy_stand_1", "Stand"},
            { "piece_alchemy_stand_2", "Stand"},
        };

        /// <summary>
        /// Two barrels at ten Wood each.
        /// </summary>
        private static Dictionary<string, string> barrels = new Dictionary<string, string>()
        {
            { "piece_alchemy_barrel_1", "Barrel"},
            { "piece_alchemy_barrel_2", "Barrel"},
        };

        /// <summary>
        /// One bucket with the basic wood settings.
        /// </summary>
        private static Dictionary<string, string> buckets = new Dictionary<string, string>()
        {
            { "piece_alchemy_bucket", "Bucket"},
        };

        /// <summary>
        /// Three jugs that break with the clay-pot effect.
        /// </summary>
        private static Dictionary<string, string> jugs = new Dictionary<string, string>()
        {
            { "piece_alchemy_jug_1", "Jug"},
            { "piece_alchemy_jug_2", "Jug"},
            { "piece_alchemy_jug_3", "Jug"},
        };

        /// <summary>
        /// Three light sources costed in Iron and Resin, each given LightToggle by LoadMisc.
        /// </summary>
        private static Dictionary<string, string> lighting = new Dictionary<string, string>()
        {
            { "piece_alchemy_lamp", "Lamp"},
            { "piece_alchemy_lantern", "Lantern"},
            { "piece_alchemy_torch_wall", "Wall Torch"},
        };
    }
}
