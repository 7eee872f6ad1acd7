using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Terraria;
using Terraria.Utilities;
using Xunit;

// The host's state is static, as the game's is: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    /// <summary>
    /// The host's part, as the example does it: its world with a floor of solid tiles at y = 960, its
    /// vanilla recipes (and any more the test adds), the four mods loaded, then the player standing on
    /// the floor at 400 of 400 life, aiming to the right, and a seeded random source.
    /// </summary>
    public static class Host
    {
        public static Player Start(int seed = 1, Action moreVanillaRecipes = null)
        {
            Example.MakeWorld();
            Example.AddVanillaRecipes();
            moreVanillaRecipes?.Invoke();
            Example.LoadMods();
            Main.rand = new UnifiedRandom(seed);
            Main.hardMode = false;
            Player player = Main.LocalPlayer;
            player.position = new Vector2(800f, 960f - player.height);
            player.statLifeMax2 = player.statLife = 400;
            Main.MouseWorld = player.Center + new Vector2(200f, 0f);
            return player;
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
