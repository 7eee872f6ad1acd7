// The start: does the game host's part and no more, through the stand-in host in stubs/. It makes a
// small world, adds the vanilla recipes that MelviTro replaces, loads the four mods and prints the
// recipes, then lets the player use one item at one NPC and runs the world for three seconds.
// Arguments: the item (an ItemID name or number; Cobalt Sword by default) and the player's life out of
// 400 (full by default).
using System;
using System.Linq;
using Microsoft.Xna.Framework;
using Terraria;
using Terraria.ID;
using Terraria.ModLoader;

public static class Program
{
    public static void Main(string[] args) => Example.Run(args);
}

public static class Example
{
    public static void Run(string[] args)
    {
        int itemType = args.Length > 0 ? ItemType(args[0]) : ItemID.CobaltSword;
        int life = args.Length > 1 ? int.Parse(args[1]) : 400;

        MakeWorld();
        AddVanillaRecipes();
        LoadMods();
        Console.WriteLine("Loaded: " + string.Join(", ", ModLoader.Mods.Select(m => m.Name)));
        Console.WriteLine("Recipes:");
        for (int r = 0; r < Recipe.numRecipes; r++)
        {
            Recipe recipe = Main.recipe[r];
            string groups = string.Concat(recipe.acceptedGroups.Select(g => " (" + RecipeGroup.recipeGroups[g].GetText() + " in its slot)"));
            string items = string.Join(" + ", recipe.requiredItem.Where(i => !i.IsAir).Select(i => i.stack + " " + Name(typeof(ItemID), i.type)));
            string tiles = string.Join(", ", recipe.requiredTile.Where(t => t >= 0).Select(t => Name(typeof(TileID), t)));
            Console.WriteLine("  " + Name(typeof(ItemID), recipe.createItem.type) + " <- " + items + groups + " at " + tiles);
        }

        Player player = Main.LocalPlayer;
        player.position = new Vector2(800f, 960f - player.height);
        player.statLifeMax2 = 400;
        player.statLife = life;
        player.inventory[0].SetDefaults(itemType);
        NPC npc = Main.npc[NPC.NewNPC(1000, 960, NPCID.Mimic)];
        npc.lifeMax = npc.life = 500;
        Main.MouseWorld = npc.Center;

        Console.WriteLine("The player, at " + life + "/400 life, uses " + Name(typeof(ItemID), itemType) + " at an NPC with " + npc.life + " life: " + (player.ItemCheck() ? "used" : "not used"));
        bool[] seen = new bool[Main.maxProjectiles];
        for (int tick = 0; tick <= 180; tick++)
        {
            for (int i = 0; i < Main.maxProjectiles; i++)
            {
                if (Main.projectile[i].active && !seen[i])
                    Console.WriteLine("  tick " + tick + ": projectile " + ProjectileName(Main.projectile[i]) + " made, " + Main.projectile[i].damage + " damage");
                seen[i] = Main.projectile[i].active;
            }
            int lifeBefore = npc.life;
            Main.Update();
            if (npc.life < lifeBefore)
                Console.WriteLine("  tick " + tick + ": the NPC loses " + (lifeBefore - npc.life) + " life, " + npc.life + " left");
        }
        Console.WriteLine("After three seconds the NPC has " + npc.life + " life" + (npc.active ? "" : " and is dead") + ", buffs: " + string.Join(", ", npc.buffType.Where(b => b > 0).Select(b => BuffLoader.GetBuff(b)?.GetType().Name ?? b.ToString())));
    }

    // A floor of solid tiles at y = 960 in an empty world.
    public static void MakeWorld()
    {
        WorldGen.clearWorld();
        Main.tileSolid[0] = true;
        for (int x = 0; x < Main.maxTilesX; x++)
            Main.tile[x, 60].active(true);
    }

    // The vanilla recipes for Celestial Cuffs, the four Avenger Emblems and the Megashark.
    public static void AddVanillaRecipes()
    {
        Recipe.SetupRecipes();
        AddVanillaRecipe(ItemID.CelestialCuffs, TileID.TinkerersWorkbench, ItemID.CelestialMagnet, 1, ItemID.MagicCuffs, 1);
        foreach (int emblem in new[] { ItemID.WarriorEmblem, ItemID.RangerEmblem, ItemID.SorcererEmblem, ItemID.SummonerEmblem })
            AddVanillaRecipe(ItemID.AvengerEmblem, TileID.TinkerersWorkbench, emblem, 1, ItemID.SoulofMight, 5, ItemID.SoulofSight, 5, ItemID.SoulofFright, 5);
        AddVanillaRecipe(ItemID.Megashark, TileID.MythrilAnvil, ItemID.Minishark, 1, ItemID.IllegalGunParts, 1, ItemID.SharkFin, 5, ItemID.SoulofMight, 20);
    }

    public static void LoadMods()
    {
        ModLoader.Load(typeof(MelviTro.MelviTro).Assembly, typeof(ChangesBuffs.ChangesBuffsMod).Assembly, typeof(ChangesProjectiles.ChangesProjectilesMod).Assembly, typeof(ChangesWeapons.ChangesWeaponsMod).Assembly);
    }

    // A vanilla recipe: the result, one station, then ingredient and stack pairs.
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

    private static int ItemType(string arg)
    {
        int type;
        return int.TryParse(arg, out type) ? type : Convert.ToInt32(typeof(ItemID).GetField(arg).GetValue(null));
    }

    private static string Name(Type ids, int value)
    {
        return ids.GetFields().FirstOrDefault(f => f.IsLiteral && f.Name != "Count" && Convert.ToInt32(f.GetValue(null)) == value)?.Name ?? "#" + value;
    }

    private static string ProjectileName(Projectile projectile)
    {
        return projectile.modProjectile?.GetType().Name ?? Name(typeof(ProjectileID), projectile.type);
    }
}
