// Stand-in for the game host (Terraria 1.3.5 / tModLoader 0.11): the world's state and its tick, in
// their plainest working form. No drawing, sound or network: PlaySound and SendData do nothing, and
// the game is single-player (netMode 0).
using Microsoft.Xna.Framework;
using Terraria.Audio;
using Terraria.ID;
using Terraria.Localization;
using Terraria.Utilities;

namespace Terraria
{
    public class Main
    {
        public const int maxPlayers = 255;
        public const int maxNPCs = 200;
        public const int maxProjectiles = 1000;
        public const int maxItems = 400;
        public const int maxDust = 6000;
        public const int maxRecipes = 2000;
        public static int maxTilesX = 200;
        public static int maxTilesY = 100;

        public static Player[] player = new Player[maxPlayers + 1];
        public static NPC[] npc = new NPC[maxNPCs + 1];
        public static Projectile[] projectile = new Projectile[maxProjectiles + 1];
        public static Item[] item = new Item[maxItems + 1];
        public static Dust[] dust = new Dust[maxDust + 1];
        public static Tile[,] tile = new Tile[maxTilesX, maxTilesY];
        public static Recipe[] recipe = new Recipe[maxRecipes];
        public static int[] availableRecipe = new int[maxRecipes];
        public static int numAvailableRecipes;
        public static bool[] tileSolid = new bool[TileID.Count];
        public static int[] projFrames = new int[ProjectileID.Count];
        public static bool[] debuff = new bool[BuffID.Count];

        public static int myPlayer;
        public static Player LocalPlayer => player[myPlayer];
        public static UnifiedRandom rand = new UnifiedRandom();
        public static bool hardMode;
        public static int netMode;
        public static uint GameUpdateCount;
        /// <summary>
        /// A plain field that stays at the origin until set, whereas the game derives it each frame
        /// from the mouse and screen position; RocketV steers toward it.
        /// </summary>
        public static Vector2 MouseWorld;
        public static Vector2 screenPosition;
        /// <summary>
        /// These are fixed here, while in the game they follow the window size.
        /// </summary>
        public static int screenWidth = 1920;
        public static int screenHeight = 1080;
        public static int LogicCheckScreenWidth = 1920;
        public static int LogicCheckScreenHeight = 1080;

        public static void PlaySound(int type, int x = -1, int y = -1, int Style = 1, float volumeScale = 1f, float pitchOffset = 0f) { }

        public static void PlaySound(LegacySoundStyle type, int x = -1, int y = -1) { }

        public static void PlaySound(LegacySoundStyle type, Vector2 position) { }

        /// <summary>One tick of the world: players, then NPCs, then projectiles.</summary>
        public static void Update()
        {
            // Items and dust are never updated in this stub's tick, while the game's tick also
            // moves them after projectiles.
            GameUpdateCount++;
            for (int i = 0; i < maxPlayers; i++)
                if (player[i].active)
                    player[i].Update(i);
            for (int i = 0; i < maxNPCs; i++)
                if (npc[i].active)
                    npc[i].UpdateNPC(i);
            for (int i = 0; i < maxProjectiles; i++)
                if (projectile[i].active)
                    projectile[i].Update(i);
        }
    }

    public class NetMessage
    {
        public static void SendData(int msgType, int remoteClient = -1, int ignoreClient = -1, NetworkText text = null, int number = 0, float number2 = 0f, float number3 = 0f, float number4 = 0f, int number5 = 0, int number6 = 0, int number7 = 0) { }
    }

    public static class WorldGen
    {
        /// <summary>An empty world of maxTilesX x maxTilesY tiles, with one active player.</summary>
        public static void clearWorld()
        {
            for (int i = 0; i <= Main.maxPlayers; i++)
                Main.player[i] = new Player { whoAmI = i };
            for (int i = 0; i <= Main.maxNPCs; i++)
                Main.npc[i] = new NPC { whoAmI = i };
            for (int i = 0; i <= Main.maxProjectiles; i++)
                Main.projectile[i] = new Projectile { whoAmI = i };
            for (int i = 0; i <= Main.maxItems; i++)
                Main.item[i] = new Item { whoAmI = i };
            for (int i = 0; i <= Main.maxDust; i++)
                Main.dust[i] = new Dust();
            Main.tile = new Tile[Main.maxTilesX, Main.maxTilesY];
            for (int x = 0; x < Main.maxTilesX; x++)
                for (int y = 0; y < Main.maxTilesY; y++)
                    Main.tile[x, y] = new Tile();
            Main.myPlayer = 0;
            Main.player[0].active = true;
            Main.GameUpdateCount = 0;
            Projectile.perIDStaticNPCImmunity.Clear();
        }
    }
}
