// Stand-in for the game host (Terraria 1.3.5 / tModLoader 0.11): recipes, recipe groups, tModLoader's
// recipe builder, finder and editor, and the game's check of what can be crafted.
using System;
using System.Collections.Generic;
using System.Linq;
using Terraria.ModLoader;

namespace Terraria
{
    /// <summary>
    /// Holds the recipe list in Main.recipe, with numRecipes as its used length. SetupRecipes
    /// clears it, AddRecipe appends the recipe being built, FindRecipes scans the first numRecipes
    /// entries, and RecipeEditor.DeleteRecipe shifts later entries down by one. A group ingredient
    /// stores the group's first item and the group's id in acceptedGroups, and AcceptedByItemGroups
    /// then matches inventory items against it.
    /// </summary>
    public class Recipe
    {
        public const int maxRequirements = 15;
        public static int numRecipes;
        /// <summary>The recipe that the host is writing; AddRecipe puts it in the list.</summary>
        public static Recipe newRecipe = new Recipe();
        public Item createItem = new Item();
        public Item[] requiredItem = new Item[maxRequirements];
        public int[] requiredTile = new int[maxRequirements];
        public List<int> acceptedGroups = new List<int>();

        public Recipe()
        {
            for (int i = 0; i < maxRequirements; i++)
            {
                requiredItem[i] = new Item();
                requiredTile[i] = -1;
            }
        }

        /// <summary>Empties the recipe list; vanilla recipes are the host's data, added after this.</summary>
        public static void SetupRecipes()
        {
            for (int i = 0; i < Main.maxRecipes; i++)
                Main.recipe[i] = new Recipe();
            numRecipes = 0;
            newRecipe = new Recipe();
        }

        public static void AddRecipe()
        {
            Main.recipe[numRecipes++] = newRecipe;
            newRecipe = new Recipe();
        }

        /// <summary>Lists in Main.availableRecipe the recipes that the local player's inventory and nearby stations can craft.</summary>
        public static void FindRecipes()
        {
            Player player = Main.LocalPlayer;
            Main.numAvailableRecipes = 0;
            for (int r = 0; r < numRecipes; r++)
            {
                Recipe recipe = Main.recipe[r];
                bool craftable = recipe.requiredTile.All(t => t < 0 || player.adjTile[t]);
                // Only player.inventory is counted here; the game's FindRecipes also counts the
                // items of an open chest and checks needs such as water, which this stub ignores.
                foreach (Item required in recipe.requiredItem.Where(it => !it.IsAir))
                    craftable &= player.inventory.Where(it => !it.IsAir && (it.type == required.type || recipe.AcceptedByItemGroups(it.type, required.type))).Sum(it => it.stack) >= required.stack;
                if (craftable)
                    Main.availableRecipe[Main.numAvailableRecipes++] = r;
            }
        }

        /// <summary>A slot filled by a group takes any item of that group.</summary>
        public bool AcceptedByItemGroups(int invType, int reqType)
        {
            return acceptedGroups.Any(g => RecipeGroup.recipeGroups[g].ValidItems.Contains(invType) && RecipeGroup.recipeGroups[g].ValidItems.Contains(reqType));
        }
    }

    public class RecipeGroup
    {
        public static Dictionary<int, RecipeGroup> recipeGroups = new Dictionary<int, RecipeGroup>();
        public static Dictionary<string, int> recipeGroupIDs = new Dictionary<string, int>();
        public Func<string> GetText;
        public List<int> ValidItems;

        public RecipeGroup(Func<string> getName, params int[] validItems)
        {
            GetText = getName;
            ValidItems = new List<int>(validItems);
        }

        public static int RegisterGroup(string name, RecipeGroup rec)
        {
            int id = recipeGroups.Count;
            recipeGroups[id] = rec;
            recipeGroupIDs[name] = id;
            return id;
        }
    }
}

namespace Terraria.ModLoader
{
    public class ModRecipe : Recipe
    {
        public readonly Mod mod;
        private int numIngredients;
        private int numTiles;

        public ModRecipe(Mod mod)
        {
            this.mod = mod;
        }

        public void AddIngredient(int itemID, int stack = 1)
        {
            requiredItem[numIngredients].SetDefaults(itemID);
            requiredItem[numIngredients++].stack = stack;
        }

        /// <summary>An ingredient slot that takes any item of the named group.</summary>
        public void AddRecipeGroup(string name, int stack = 1)
        {
            int id;
            if (!RecipeGroup.recipeGroupIDs.TryGetValue(name, out id))
                throw new ArgumentException("No recipe group is named " + name);
            AddIngredient(RecipeGroup.recipeGroups[id].ValidItems[0], stack);
            acceptedGroups.Add(id);
        }

        public void AddTile(int tileID)
        {
            requiredTile[numTiles++] = tileID;
        }

        public void SetResult(int itemID, int stack = 1)
        {
            createItem.SetDefaults(itemID);
            createItem.stack = stack;
        }

        public new void AddRecipe()
        {
            Main.recipe[numRecipes++] = this;
        }
    }

    public class RecipeFinder
    {
        private readonly ModRecipe wanted = new ModRecipe(null);

        public void AddIngredient(int itemID, int stack = 1) => wanted.AddIngredient(itemID, stack);

        public void AddTile(int tileID) => wanted.AddTile(tileID);

        public void SetResult(int itemID, int stack = 1) => wanted.SetResult(itemID, stack);

        /// <summary>The recipe with exactly this result, these ingredients and stations and no groups, or null.</summary>
        public Recipe FindExactRecipe()
        {
            for (int r = 0; r < Recipe.numRecipes; r++)
            {
                Recipe recipe = Main.recipe[r];
                if (recipe.createItem.type == wanted.createItem.type && recipe.createItem.stack == wanted.createItem.stack && recipe.acceptedGroups.Count == 0
                    && Key(recipe.requiredItem.Where(it => !it.IsAir).Select(it => it.type * 10000L + it.stack)) == Key(wanted.requiredItem.Where(it => !it.IsAir).Select(it => it.type * 10000L + it.stack))
                    && Key(recipe.requiredTile.Where(t => t >= 0).Select(t => (long)t)) == Key(wanted.requiredTile.Where(t => t >= 0).Select(t => (long)t)))
                    return recipe;
            }
            return null;
        }

        private static string Key(IEnumerable<long> values) => string.Join(",", values.OrderBy(v => v));
    }

    public class RecipeEditor
    {
        private readonly Recipe recipe;

        public RecipeEditor(Recipe recipe)
        {
            this.recipe = recipe;
        }

        public bool DeleteRecipe()
        {
            int index = Array.IndexOf(Main.recipe, recipe, 0, Recipe.numRecipes);
            if (index < 0)
                return false;
            Array.Copy(Main.recipe, index + 1, Main.recipe, index, Recipe.numRecipes - index - 1);
            Main.recipe[--Recipe.numRecipes] = new Recipe();
            return true;
        }
    }
}
