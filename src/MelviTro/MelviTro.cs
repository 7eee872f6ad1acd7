/*
 * Registers a group that accepts any of four class emblems. It then adds replacement recipes for
 * six hardmode items and finally deletes the vanilla recipes they replace.
 */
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
            // Any one of the four emblems satisfies a group ingredient. The display name is built
            // from localized text plus " Emblem".
            RecipeGroup emblemGroup = new RecipeGroup(() => Language.GetTextValue("LegacyMisc.37") + " Emblem", new int[] { ItemID.WarriorEmblem, ItemID.RangerEmblem, ItemID.SorcererEmblem, ItemID.SummonerEmblem });
            // The registered name "Emblem" is the key that AddRecipeGroup uses below, so this
            // group must be registered before recipes are added.
            RecipeGroup.RegisterGroup("Emblem", emblemGroup);
        }

        public override void AddRecipes()
        {
            // Adds 20 Souls of Sight to the magnet-and-cuffs recipe that RecipeHelper searches
            // for, so the two recipes no longer match exactly.
            ModRecipe cuffs = new ModRecipe(this);
            cuffs.AddIngredient(ItemID.CelestialMagnet, 1);
            cuffs.AddIngredient(ItemID.MagicCuffs, 1);
            cuffs.AddIngredient(ItemID.SoulofSight, 20);
            cuffs.AddTile(TileID.TinkerersWorkbench);
            cuffs.SetResult(ItemID.CelestialCuffs, 1);
            cuffs.AddRecipe();

            ModRecipe avengerEmblem = new ModRecipe(this);
            // One emblem of any class plus 10 Souls of Might, instead of a specific emblem with
            // three kinds of soul.
            avengerEmblem.AddRecipeGroup("Emblem");
            avengerEmblem.AddIngredient(ItemID.SoulofMight, 10);
            avengerEmblem.AddTile(TileID.TinkerersWorkbench);
            avengerEmblem.SetResult(ItemID.AvengerEmblem, 1);
            avengerEmblem.AddRecipe();

            // Uses 20 Souls of Fright where the deleted version uses 20 Souls of Might.
            ModRecipe megashark = new ModRecipe(this);
            megashark.SetResult(ItemID.Megashark, 1);
            megashark.AddIngredient(ItemID.Minishark, 1);
            megashark.AddIngredient(ItemID.IllegalGunParts, 1);
            megashark.AddIngredient(ItemID.SharkFin, 5);
            megashark.AddIngredient(ItemID.SoulofFright, 20);
            megashark.AddTile(TileID.MythrilAnvil);
            megashark.AddRecipe();

            // One of each of the three souls takes the place of the Broken Hero Sword.
            ModRecipe trueExcalibur = new ModRecipe(this);
            trueExcalibur.SetResult(ItemID.TrueExcalibur, 1);
            trueExcalibur.AddIngredient(ItemID.Excalibur, 1);
            trueExcalibur.AddIngredient(ItemID.SoulofSight, 1);
            trueExcalibur.AddIngredient(ItemID.SoulofMight, 1);
            trueExcalibur.AddIngredient(ItemID.SoulofFright, 1);
            trueExcalibur.AddTile(TileID.MythrilAnvil);
            trueExcalibur.AddRecipe();

            // Built the same way as True Excalibur above.
            ModRecipe trueNightsEdge = new ModRecipe(this);
            trueNightsEdge.SetResult(ItemID.TrueNightsEdge, 1);
            trueNightsEdge.AddIngredient(ItemID.NightsEdge, 1);
            trueNightsEdge.AddIngredient(ItemID.SoulofMight, 1);
            trueNightsEdge.AddIngredient(ItemID.SoulofFright, 1);
            trueNightsEdge.AddIngredient(ItemID.SoulofSight, 1);
            trueNightsEdge.AddTile(TileID.MythrilAnvil);
            trueNightsEdge.AddRecipe();

            // The Broken Hero Sword moves here, added to the two true swords.
            ModRecipe terraBlade = new ModRecipe(this);
            terraBlade.SetResult(ItemID.TerraBlade, 1);
            terraBlade.AddIngredient(ItemID.TrueNightsEdge, 1);
            terraBlade.AddIngredient(ItemID.TrueExcalibur, 1);
            terraBlade.AddIngredient(ItemID.BrokenHeroSword, 1);
            terraBlade.AddTile(TileID.MythrilAnvil);
            terraBlade.AddRecipe();

            // This must run after every AddRecipe above. Each new recipe differs in ingredients
            // from the one RecipeHelper searches for, so only the older versions match and are
            // deleted.
            RecipeHelper.DeleteReplacedRecipes();
            //removes the vanilla recipes that the ones above replace
        }
    }
}
