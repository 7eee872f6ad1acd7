/*
 * Runs xUnit tests against the MelviTro mods. Each test calls Host.Start first, then uses the
 * other Host helpers to give items, add NPCs, spawn projectiles and advance ticks on the shared
 * game state before it checks the results. The tests cover mod loading, the recipe list, Avenger
 * Emblem crafting, debuff damage and the life of each projectile.
 */
using System.Linq;
using MelviTro.Buffs;
using MelviTro.Projectiles;
using Microsoft.Xna.Framework;
using Terraria;
using Terraria.ID;
using Terraria.ModLoader;
using Xunit;

namespace Tests
{
    public class MelviTroTests
    {
        [Fact]
        public void TheFourModsLoadWithTheirContent()
        {
            Host.Start();

            // The comparison is on the sequence, so the four mods must load in exactly this order.
            Assert.Equal(new[] { "MelviTro", "ChangesBuffs", "ChangesProjectiles", "ChangesWeapons" }, ModLoader.Mods.Select(m => m.Name));
            // Modded projectile IDs are numbered from ProjectileID.Count up, so CobaBeam must have
            // been registered as a mod projectile.
            Assert.True(ModContent.ProjectileType<CobaBeam>() >= ProjectileID.Count);
            Assert.True(Main.debuff[ModContent.BuffType<Heavyburn>()]);
            Assert.Equal(4, Main.projFrames[ModContent.ProjectileType<Garlands0>()]);
        }

        [Fact]
        public void RecipesReplaceTheVanillaOnesThatAreFoundExactly()
        {
            // A vanilla recipe that differs from what RecipeHelper looks for stays; the sword recipes
            // that it looks for, at their anvil, go.
            Host.Start(moreVanillaRecipes: () =>
            {
                Example.AddVanillaRecipe(ItemID.Megashark, TileID.MythrilAnvil, ItemID.Minishark, 1, ItemID.SoulofMight, 20);
                Example.AddVanillaRecipe(ItemID.TrueExcalibur, TileID.MythrilAnvil, ItemID.Excalibur, 1, ItemID.BrokenHeroSword, 1);
                Example.AddVanillaRecipe(ItemID.TrueNightsEdge, TileID.MythrilAnvil, ItemID.NightsEdge, 1, ItemID.BrokenHeroSword, 1);
                Example.AddVanillaRecipe(ItemID.TerraBlade, TileID.MythrilAnvil, ItemID.TrueNightsEdge, 1, ItemID.TrueExcalibur, 1);
            });

            RecipeGroup emblems = RecipeGroup.recipeGroups[RecipeGroup.recipeGroupIDs["Emblem"]];
            Assert.Equal("Any Emblem", emblems.GetText());
            Assert.Equal(new int[] { ItemID.WarriorEmblem, ItemID.RangerEmblem, ItemID.SorcererEmblem, ItemID.SummonerEmblem }, emblems.ValidItems);
            int[] results = Main.recipe.Take(Recipe.numRecipes).Select(r => r.createItem.type).ToArray();
            // Index 0 is the kept vanilla Megashark, which differs from the one RecipeHelper looks
            // for. The three vanilla sword recipes are gone, and the mod's six recipes follow in
            // order.
            Assert.Equal(new int[] { ItemID.Megashark, ItemID.CelestialCuffs, ItemID.AvengerEmblem, ItemID.Megashark, ItemID.TrueExcalibur, ItemID.TrueNightsEdge, ItemID.TerraBlade }, results);
            // Index 3 is the mod's Megashark, whose fourth ingredient must be Soul of Fright.
            Assert.Equal(ItemID.SoulofFright, Main.recipe[3].requiredItem[3].type);
            Assert.Equal(20, Main.recipe[1].requiredItem[2].stack);
        }

        [Theory]
        [InlineData(ItemID.RangerEmblem, 10, true)]
        [InlineData(ItemID.RangerEmblem, 9, false)]
        [InlineData(ItemID.AvengerEmblem, 10, false)]
        public void AnAvengerEmblemCraftsFromAnyEmblemAndTenSoulsOfMight(int emblem, int souls, bool craftable)
        {
            Player player = Host.Start();
            Host.Give(emblem, 0);
            Host.Give(ItemID.SoulofMight, 1, souls);
            // Marks the Tinkerer's Workbench as nearby, so FindRecipes counts recipes that need
            // that station.
            player.adjTile[TileID.TinkerersWorkbench] = true;

            Recipe.FindRecipes();

            // availableRecipe holds indices into Main.recipe, and only its first
            // numAvailableRecipes entries are current.
            bool found = Main.availableRecipe.Take(Main.numAvailableRecipes).Any(r => Main.recipe[r].createItem.type == ItemID.AvengerEmblem);
            Assert.Equal(craftable, found);
        }

        [Fact]
        public void TheDebuffsMakeAnNpcLoseLifeTheOmegaburnMost()
        {
            Host.Start();
            int[] buffs = { ModContent.BuffType<Decay>(), ModContent.BuffType<Heavyburn>(), ModContent.BuffType<Omegaburn>() };
            NPC[] npcs = buffs.Select((b, i) => Host.AddNPC(100f + 100f * i)).ToArray();
            for (int i = 0; i < buffs.Length; i++)
                npcs[i].AddBuff(buffs[i], 600);

            // After 120 ticks the 600-tick debuffs are all still running, so the three NPCs are
            // compared over equal time.
            Host.Tick(120);

            // Life lost is counted from 1000, the starting life this test takes for each NPC.
            int[] lost = npcs.Select(n => 1000 - n.life).ToArray();
            Assert.True(lost[0] > 0 && lost[0] < lost[1] && lost[1] < lost[2], string.Join(",", lost));
        }

        [Fact]
        public void EveryMelviTroProjectileFliesAndDies()
        {
            Host.Start();
            Host.AddNPC(1400f);
            // Walks the IDs from ProjectileID.Count upward until GetProjectile returns null, so
            // every modded projectile is tried.
            for (int type = ProjectileID.Count; ProjectileLoader.GetProjectile(type) != null; type++)
            {
                Projectile projectile = Host.Spawn(type, new Vector2(1000f, 900f), new Vector2(4f, 1f));
                // Three ticks let the projectile's update run before it is killed.
                Host.Tick(3);
                projectile.Kill();
                Assert.False(projectile.active);
            }
        }
    }
}
