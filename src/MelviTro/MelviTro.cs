using Terraria;
using Terraria.ModLoader;
using Terraria.ID;
using Terraria.Localization;

namespace MelviTro
{
    public class MelviTro : Mod
    {
        public MelviTro()
        {}

        public override void AddRecipeGroups()
        {
            // Any one of these four emblems can fill an ingredient slot that uses this group. The
            // display name is the localized text followed by " Emblem".
            RecipeGroup group1 = new RecipeGroup(() => Language.GetTextValue("LegacyMisc.37") + " Emblem", new int[] { ItemID.WarriorEmblem, ItemID.RangerEmblem, ItemID.SorcererEmblem, ItemID.SummonerEmblem });
            // The name "Emblem" must match the string passed to AddRecipeGroup in AddRecipes.
            RecipeGroup.RegisterGroup("Emblem", group1);
        }

        public override void AddRecipes()
        {
            ModRecipe mywing = new ModRecipe(this);
            mywing.AddIngredient(ItemID.CelestialMagnet, 1);
            mywing.AddIngredient(ItemID.MagicCuffs, 1);
            mywing.AddIngredient(ItemID.SoulofSight, 20);
            mywing.AddTile(TileID.TinkerersWorkbench);
            mywing.SetResult(ItemID.CelestialCuffs, 1);
            mywing.AddRecipe();

            ModRecipe roll = new ModRecipe(this);
            // Any single emblem from the group is accepted.
            roll.AddRecipeGroup("Emblem");
            roll.AddIngredient(ItemID.SoulofMight, 10);
            roll.AddTile(TileID.TinkerersWorkbench);
            roll.SetResult(ItemID.AvengerEmblem, 1);
            roll.AddRecipe();

            // Soul of Fright takes the place of the Soul of Might in the recipe deleted in
            // RecipeHelper.
            ModRecipe zi = new ModRecipe(this);
            zi.SetResult(ItemID.Megashark, 1);
            zi.AddIngredient(ItemID.Minishark, 1);
            zi.AddIngredient(ItemID.IllegalGunParts, 1);
            zi.AddIngredient(ItemID.SharkFin, 5);
            zi.AddIngredient(ItemID.SoulofFright, 20);
            zi.AddTile(TileID.MythrilAnvil);
            zi.AddRecipe();

            ModRecipe arr = new ModRecipe(this);
            arr.SetResult(ItemID.TrueExcalibur, 1);
            arr.AddIngredient(ItemID.Excalibur, 1);
            // Three souls take the place of the Broken Hero Sword, which moves to the Terra Blade
            // recipe below.
            arr.AddIngredient(ItemID.SoulofSight, 1);
            arr.AddIngredient(ItemID.SoulofMight, 1);
            arr.AddIngredient(ItemID.SoulofFright, 1);
            arr.AddTile(TileID.MythrilAnvil);
            arr.AddRecipe();

            ModRecipe est = new ModRecipe(this);
            est.SetResult(ItemID.TrueNightsEdge, 1);
            est.AddIngredient(ItemID.NightsEdge, 1);
            est.AddIngredient(ItemID.SoulofMight, 1);
            est.AddIngredient(ItemID.SoulofFright, 1);
            est.AddIngredient(ItemID.SoulofSight, 1);
            est.AddTile(TileID.MythrilAnvil);
            est.AddRecipe();

            ModRecipe nu = new ModRecipe(this);
            nu.SetResult(ItemID.TerraBlade, 1);
            nu.AddIngredient(ItemID.TrueNightsEdge, 1);
            nu.AddIngredient(ItemID.TrueExcalibur, 1);
            nu.AddIngredient(ItemID.BrokenHeroSword, 1);
            nu.AddTile(TileID.MythrilAnvil);
            nu.AddRecipe();

            // Deletion uses FindExactRecipe with the vanilla ingredient lists, so the recipes
            // added above, which differ from them, are not matched.
            RecipeHelper.ExampleRecipeEditing();
            //removes the vanilla recipes that the ones above replace
        }
    }
}
