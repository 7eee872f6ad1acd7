using Terraria;
using Terraria.ID;
using Terraria.ModLoader;
using Terraria.Localization;

namespace MelviTro
{
    /// <summary>
    /// Deletes the vanilla recipes that MelviTro.AddRecipes replaces. A search finds something only
    /// when it names exactly the vanilla result, ingredients and station.
    /// </summary>
    public static class RecipeHelper
    {
        //A private list containing all the vanilla item IDs for the different emblems
        private static readonly int[] Emblems = { ItemID.WarriorEmblem, ItemID.RangerEmblem, ItemID.SorcererEmblem, ItemID.SummonerEmblem };

        public static void DeleteReplacedRecipes()
        {
            // Removing a recipe requires searching for the vanilla recipe to delete. A RecipeFinder is useful for searching for recipes. Here we can search for recipes using parameters.
            RecipeFinder CelestialCuffsRecipeFinder = new RecipeFinder();
            CelestialCuffsRecipeFinder.SetResult(ItemID.CelestialCuffs, 1); // The result passed to SetResult must match the result of the recipe to delete
            CelestialCuffsRecipeFinder.AddIngredient(ItemID.CelestialMagnet, 1); // Add any ingredients that the recipe has
            CelestialCuffsRecipeFinder.AddIngredient(ItemID.MagicCuffs, 1);
            CelestialCuffsRecipeFinder.AddTile(TileID.TinkerersWorkbench); // Specify any crafting station used to craft the recipe
            // Since searching returns a reference to the recipe, we can use DeleteRecipe to remove it from the game.
            Recipe CelestialCuffsRecipe = CelestialCuffsRecipeFinder.FindExactRecipe();
            // If the recipe is not found, nothing is deleted and no error is raised, so the
            // vanilla recipe would stay next to the new one.
            if (CelestialCuffsRecipe != null)
                new RecipeEditor(CelestialCuffsRecipe).DeleteRecipe();

            // Create a loop that runs once for each emblem, acting as if it were different recipes
            for (int i = 0; i < Emblems.Length; i++)
            {
                // Store the current Emblem's Item ID in a variable
                int EmblemID = Emblems[i];

                // Create a recipe finder searching for an Emblem recipe
                RecipeFinder emblemRecipeFinder = new RecipeFinder();
                // Each emblem has its own vanilla recipe, so there is one search per emblem. Keep
                // Emblems the same as the "Emblem" recipe group, so that every removed recipe has
                // a replacement.
                emblemRecipeFinder.SetResult(ItemID.AvengerEmblem, 1);
                emblemRecipeFinder.AddIngredient(EmblemID, 1); // Set the emblem of the recipe to EmblemID, which is equal to the current Emblem in the Emblems array.
                emblemRecipeFinder.AddIngredient(ItemID.SoulofMight, 5);
                emblemRecipeFinder.AddIngredient(ItemID.SoulofSight, 5);
                emblemRecipeFinder.AddIngredient(ItemID.SoulofFright, 5);
                emblemRecipeFinder.AddTile(TileID.TinkerersWorkbench); // Specify any crafting station used to craft the recipe, which is a Tinkerer's Workshop in vanilla.
                // Since searching returns a reference to the recipe, we can use DeleteRecipe to remove it from the game.
                Recipe emblemRecipe = emblemRecipeFinder.FindExactRecipe(); // Store a vanilla Emblem recipe in a variable
                if (emblemRecipe != null)
                    new RecipeEditor(emblemRecipe).DeleteRecipe(); // Delete the Emblem recipe.
            }

            // The vanilla Megashark recipe uses Soul of Might, while the replacement uses Soul of
            // Fright. These quantities must match vanilla or nothing is found.
            RecipeFinder MegasharkRecipeFinder = new RecipeFinder();
            MegasharkRecipeFinder.SetResult(ItemID.Megashark, 1);
            MegasharkRecipeFinder.AddIngredient(ItemID.Minishark, 1);
            MegasharkRecipeFinder.AddIngredient(ItemID.IllegalGunParts, 1);
            MegasharkRecipeFinder.AddIngredient(ItemID.SharkFin, 5);
            MegasharkRecipeFinder.AddIngredient(ItemID.SoulofMight, 20);
            MegasharkRecipeFinder.AddTile(TileID.MythrilAnvil);
            Recipe MegasharkRecipe = MegasharkRecipeFinder.FindExactRecipe();
            if (MegasharkRecipe != null)
                new RecipeEditor(MegasharkRecipe).DeleteRecipe();

            RecipeFinder TrueExcaliburRecipeFinder = new RecipeFinder();
            TrueExcaliburRecipeFinder.SetResult(ItemID.TrueExcalibur, 1);
            TrueExcaliburRecipeFinder.AddIngredient(ItemID.Excalibur, 1);
            TrueExcaliburRecipeFinder.AddIngredient(ItemID.BrokenHeroSword, 1);
            TrueExcaliburRecipeFinder.AddTile(TileID.MythrilAnvil);
            Recipe TrueExcaliburRecipe = TrueExcaliburRecipeFinder.FindExactRecipe();
            if (TrueExcaliburRecipe != null)
                new RecipeEditor(TrueExcaliburRecipe).DeleteRecipe();

            RecipeFinder TrueNightsEdgeRecipeFinder = new RecipeFinder();
            TrueNightsEdgeRecipeFinder.SetResult(ItemID.TrueNightsEdge, 1);
            TrueNightsEdgeRecipeFinder.AddIngredient(ItemID.NightsEdge, 1);
            TrueNightsEdgeRecipeFinder.AddIngredient(ItemID.BrokenHeroSword, 1);
            TrueNightsEdgeRecipeFinder.AddTile(TileID.MythrilAnvil);
            Recipe TrueNightsEdgeRecipe = TrueNightsEdgeRecipeFinder.FindExactRecipe();
            if (TrueNightsEdgeRecipe != null)
                new RecipeEditor(TrueNightsEdgeRecipe).DeleteRecipe();

            RecipeFinder TerraBladeRecipeFinder = new RecipeFinder();
            TerraBladeRecipeFinder.SetResult(ItemID.TerraBlade, 1);
            TerraBladeRecipeFinder.AddIngredient(ItemID.TrueNightsEdge, 1);
            TerraBladeRecipeFinder.AddIngredient(ItemID.TrueExcalibur, 1);
            TerraBladeRecipeFinder.AddTile(TileID.MythrilAnvil);
            Recipe TerraBladeRecipe = TerraBladeRecipeFinder.FindExactRecipe();
            if (TerraBladeRecipe != null)
                new RecipeEditor(TerraBladeRecipe).DeleteRecipe();
        }
    }
}
