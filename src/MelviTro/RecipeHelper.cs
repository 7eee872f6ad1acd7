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

        public static void ExampleRecipeEditing()
        {
            // Removing a recipe requires searching for the vanilla recipe to delete. A RecipeFinder is useful for searching for recipes. Here we can search for recipes using parameters.
            RecipeFinder SilverBulletRecipeFinder = new RecipeFinder();
            SilverBulletRecipeFinder.SetResult(ItemID.CelestialCuffs, 1); // The result passed to SetResult must match the result of the recipe to delete
            SilverBulletRecipeFinder.AddIngredient(ItemID.CelestialMagnet, 1); // Add any ingredients that the recipe has
            SilverBulletRecipeFinder.AddIngredient(ItemID.MagicCuffs, 1);
            SilverBulletRecipeFinder.AddTile(TileID.TinkerersWorkbench); // Specify any crafting station used to craft the recipe
            // Since searching returns a reference to the recipe, we can use RemoveRecipe to remove it from the game.
            Recipe SilverBulletRecipe = SilverBulletRecipeFinder.FindExactRecipe();
            // If the recipe is not found, nothing is deleted and no error is raised, so the
            // vanilla recipe would stay next to the new one.
            if (SilverBulletRecipe != null)
                new RecipeEditor(SilverBulletRecipe).DeleteRecipe();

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
                // Since searching returns a reference to the recipe, we can use RemoveRecipe to remove it from the game.
                Recipe emblemRecipe = emblemRecipeFinder.FindExactRecipe(); // Store a vanilla Emblem recipe in a variable
                if (emblemRecipe != null)
                    new RecipeEditor(emblemRecipe).DeleteRecipe(); // Delete the Emblem recipe.
            }

            // The vanilla Megashark recipe uses Soul of Might, while the replacement uses Soul of
            // Fright. These quantities must match vanilla or nothing is found.
            RecipeFinder MyWingsRecipeFinder = new RecipeFinder();
            MyWingsRecipeFinder.SetResult(ItemID.Megashark, 1);
            MyWingsRecipeFinder.AddIngredient(ItemID.Minishark, 1);
            MyWingsRecipeFinder.AddIngredient(ItemID.IllegalGunParts, 1);
            MyWingsRecipeFinder.AddIngredient(ItemID.SharkFin, 5);
            MyWingsRecipeFinder.AddIngredient(ItemID.SoulofMight, 20);
            MyWingsRecipeFinder.AddTile(TileID.MythrilAnvil);
            Recipe MyWingsRecipe = MyWingsRecipeFinder.FindExactRecipe();
            if (MyWingsRecipe != null)
                new RecipeEditor(MyWingsRecipe).DeleteRecipe();

            RecipeFinder WaldRecipeFinder = new RecipeFinder();
            WaldRecipeFinder.SetResult(ItemID.TrueExcalibur, 1);
            WaldRecipeFinder.AddIngredient(ItemID.Excalibur, 1);
            WaldRecipeFinder.AddIngredient(ItemID.BrokenHeroSword, 1);
            WaldRecipeFinder.AddTile(TileID.MythrilAnvil);
            Recipe WaldRecipe = WaldRecipeFinder.FindExactRecipe();
            if (WaldRecipe != null)
                new RecipeEditor(WaldRecipe).DeleteRecipe();

            RecipeFinder DajiterrainRecipeFinder = new RecipeFinder();
            DajiterrainRecipeFinder.SetResult(ItemID.TrueNightsEdge, 1);
            DajiterrainRecipeFinder.AddIngredient(ItemID.NightsEdge, 1);
            DajiterrainRecipeFinder.AddIngredient(ItemID.BrokenHeroSword, 1);
            DajiterrainRecipeFinder.AddTile(TileID.MythrilAnvil);
            Recipe DajiterrainRecipe = DajiterrainRecipeFinder.FindExactRecipe();
            if (DajiterrainRecipe != null)
                new RecipeEditor(DajiterrainRecipe).DeleteRecipe();

            RecipeFinder SurggRecipeFinder = new RecipeFinder();
            SurggRecipeFinder.SetResult(ItemID.TerraBlade, 1);
            SurggRecipeFinder.AddIngredient(ItemID.TrueNightsEdge, 1);
            SurggRecipeFinder.AddIngredient(ItemID.TrueExcalibur, 1);
            SurggRecipeFinder.AddTile(TileID.MythrilAnvil);
            Recipe SurggRecipe = SurggRecipeFinder.FindExactRecipe();
            if (SurggRecipe != null)
                new RecipeEditor(SurggRecipe).DeleteRecipe();
        }
    }
}
