using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Terraria;
using Terraria.ID;
using Terraria.ModLoader;
using Terraria.Utilities;
using Xunit;

// The host's state is static, as the game's is: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    /// <summary>
    /// The host's part, as the example does it: a world with a floor of solid tiles at y = 960, the
    /// vanilla recipes that MelviTro replaces, the four mods loaded, the player standing on the floor
    /// at 400 of 400 life, and a seeded random source.
    /// </summary>
    public static class Host
    {
        public static Player Start(int seed = 1, Action vanillaRecipes = null)
        {
            WorldGen.clearWorld();
            Main.rand = new UnifiedRandom(seed);
            Main.hardMode = false;
            Main.tileSolid[0] = true;
            for (int x = 0; x < Main.maxTilesX; x++)
                Main.tile[x, 60].active(true);
            Recipe.SetupRecipes();
            AddVanillaRecipe(ItemID.CelestialCuffs, TileID.TinkerersWorkbench, ItemID.CelestialMagnet, 1, ItemID.MagicCuffs, 1);
            foreach (int emblem in new[] { ItemID.WarriorEmblem, ItemID.RangerEmblem, ItemID.SorcererEmblem, ItemID.SummonerEmblem })
                AddVanillaRecipe(ItemID.AvengerEmblem, TileID.TinkerersWorkbench, emblem, 1, ItemID.SoulofMight, 5, ItemID.SoulofSight, 5, ItemID.SoulofFright, 5);
            AddVanillaRecipe(ItemID.Megashark, TileID.MythrilAnvil, ItemID.Minishark, 1, ItemID.IllegalGunParts, 1, ItemID.SharkFin, 5, ItemID.SoulofMight, 20);
            vanillaRecipes?.Invoke();
            ModLoader.Load(typeof(MelviTro.MelviTro).Assembly, typeof(ChangesBuffs.ChangesBuffsMod).Assembly, typeof(ChangesProjectiles.ChangesProjectilesMod).Assembly, typeof(ChangesWeapons.ChangesWeaponsMod).Assembly);
            Player player = Main.LocalPlayer;
            player.position = new Vector2(800f, 960f - player.height);
            player.statLifeMax2 = player.statLife = 400;
            Main.MouseWorld = player.Center + new Vector2(200f, 0f);
            return player;
        }

        public static void AddVanillaRecipe(int result, int tile, params int[] ingredients)
        {
            Recipe.newRecipe.createItem.SetDefaults(result);
            for (int i = 0; i < ingredients.Length; i += 2)
            {
                Recipe.newRecipe.requiredItem[i / 2].SetDefaults(ingredients[i]);
                Recipe.newRecipe.requiredItem[i / 2].stack = ingredients[i + 1];
            }
            Recipe.newRecipe.requiredTile[0] = tile;
            Recipe.AddRecipe();
        }

        /// <summary>The item in the local player's inventory slot (0 is the held one).</summary>
        public static Item Give(int type, int slot = 0, int stack = 1)
        {
            Item item = Main.LocalPlayer.inventory[slot];
            item.SetDefaults(type);
            item.stack = stack;
            return item;
        }

        /// <summary>An NPC with 1000 life standing with its bottom centre at x, y (by default in the player's swing).</summary>
        public static NPC AddNPC(float x = 810f, float y = 960f, int type = 1)
        {
            NPC npc = Main.npc[NPC.NewNPC((int)x, (int)y, type)];
            npc.lifeMax = npc.life = 1000;
            return npc;
        }

        public static Projectile Spawn(int type, Vector2 center, Vector2 velocity, int damage = 20)
        {
            return Main.projectile[Projectile.NewProjectile(center, velocity, type, damage, 2f, Main.myPlayer)];
        }

        public static void Tick(int ticks = 1)
        {
            for (int t = 0; t < ticks; t++)
                Main.Update();
        }

        public static List<Projectile> Made(int type) => Main.projectile.Where(p => p.active && p.type == type).ToList();

        public static int Dusts(int type) => Main.dust.Count(d => d.active && d.type == type);
    }
}
