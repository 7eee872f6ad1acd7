// Stand-in for the game host (Terraria 1.3.5 / tModLoader 0.11): tiles and chests, collision, dust
// and gore, random numbers, the Utils extensions and localisation, in their plainest working form.
using System;
using Microsoft.Xna.Framework;
using Terraria.ID;
using Terraria.Utilities;

namespace Terraria
{
    public class Tile
    {
        public ushort type;
        public short frameX;
        public short frameY;
        private bool isActive;

        public bool active() => isActive;

        public void active(bool active) => isActive = active;
    }

    public class Chest
    {
        /// <summary>The top-left tile of a Locked Gold Chest (style 2) or Locked Shadow Chest (style 4).</summary>
        public static bool isLocked(int x, int y)
        {
            Tile tile = Main.tile[x, y];
            return tile.active() && tile.type == TileID.Containers && (tile.frameX / 36 == 2 || tile.frameX / 36 == 4);
        }

        /// <summary>Moves the 2x2 chest's frames to the unlocked style.</summary>
        public static bool Unlock(int X, int Y)
        {
            if (!isLocked(X, Y))
                return false;
            for (int x = X; x < X + 2; x++)
                for (int y = Y; y < Y + 2; y++)
                    Main.tile[x, y].frameX -= 36;
            return true;
        }
    }

    public static class Collision
    {
        public static bool SolidCollision(Vector2 Position, int Width, int Height)
        {
            int left = Math.Max(0, (int)(Position.X / 16f)), right = Math.Min(Main.maxTilesX - 1, (int)((Position.X + Width) / 16f));
            int top = Math.Max(0, (int)(Position.Y / 16f)), bottom = Math.Min(Main.maxTilesY - 1, (int)((Position.Y + Height) / 16f));
            for (int x = left; x <= right; x++)
                for (int y = top; y <= bottom; y++)
                    if (Main.tile[x, y].active() && Main.tileSolid[Main.tile[x, y].type])
                        return true;
            return false;
        }

        /// <summary>The velocity with each axis that would move the box into a solid tile stopped.</summary>
        public static Vector2 TileCollision(Vector2 Position, Vector2 Velocity, int Width, int Height, bool fallThrough = false, bool fall2 = false, int gravDir = 1)
        {
            Vector2 result = Velocity;
            if (SolidCollision(Position + new Vector2(Velocity.X, 0f), Width, Height))
                result.X = 0f;
            if (SolidCollision(Position + new Vector2(result.X, Velocity.Y), Width, Height))
                result.Y = 0f;
            return result;
        }

        public static bool CanHit(Vector2 Position1, int Width1, int Height1, Vector2 Position2, int Width2, int Height2)
        {
            return CanHitLine(Position1, Width1, Height1, Position2, Width2, Height2);
        }

        /// <summary>True when no solid tile lies on the line between the two boxes' centres.</summary>
        public static bool CanHitLine(Vector2 Position1, int Width1, int Height1, Vector2 Position2, int Width2, int Height2)
        {
            Vector2 from = Position1 + new Vector2(Width1, Height1) / 2f, to = Position2 + new Vector2(Width2, Height2) / 2f;
            int steps = (int)(Vector2.Distance(from, to) / 8f) + 1;
            for (int s = 0; s <= steps; s++)
                if (SolidCollision(Vector2.Lerp(from, to, s / (float)steps), 0, 0))
                    return false;
            return true;
        }
    }

    public class Dust
    {
        public bool active;
        public int type;
        public int alpha;
        public Vector2 position;
        public Vector2 velocity;
        public float scale;
        public Color color;
        public bool noGravity;
        public bool noLight;

        /// <summary>A dust at the box's centre in the first free slot (the last slot once all are used).</summary>
        public static int NewDust(Vector2 Position, int Width, int Height, int Type, float SpeedX = 0f, float SpeedY = 0f, int Alpha = 0, Color newColor = default(Color), float Scale = 1f)
        {
            int i = 0;
            while (i < Main.maxDust && Main.dust[i].active)
                i++;
            Main.dust[i] = new Dust { active = true, type = Type, alpha = Alpha, color = newColor, scale = Scale, position = Position + new Vector2(Width, Height) / 2f, velocity = new Vector2(SpeedX, SpeedY) };
            return i;
        }

        public static Dust NewDustDirect(Vector2 Position, int Width, int Height, int Type, float SpeedX = 0f, float SpeedY = 0f, int Alpha = 0, Color newColor = default(Color), float Scale = 1f)
        {
            return Main.dust[NewDust(Position, Width, Height, Type, SpeedX, SpeedY, Alpha, newColor, Scale)];
        }
    }

    public class Gore
    {
        /// <summary>Gore is only drawn, and nothing is drawn here.</summary>
        public static int NewGore(Vector2 Position, Vector2 Velocity, int Type, float Scale = 1f) => 0;
    }

    public static class Utils
    {
        public static float ToRotation(this Vector2 v) => (float)Math.Atan2(v.Y, v.X);

        public static Vector2 ToRotationVector2(this float f) => new Vector2((float)Math.Cos(f), (float)Math.Sin(f));

        public static Vector2 RotatedBy(this Vector2 spinningpoint, double radians, Vector2 center = default(Vector2))
        {
            float cos = (float)Math.Cos(radians), sin = (float)Math.Sin(radians);
            Vector2 v = spinningpoint - center;
            return center + new Vector2(v.X * cos - v.Y * sin, v.X * sin + v.Y * cos);
        }

        /// <summary>Turned by a random angle of up to maxRadians either way.</summary>
        public static Vector2 RotatedByRandom(this Vector2 spinninpoint, double maxRadians)
        {
            return spinninpoint.RotatedBy((Main.rand.NextDouble() * 2.0 - 1.0) * maxRadians);
        }

        public static Vector2 SafeNormalize(this Vector2 v, Vector2 defaultValue)
        {
            return v == Vector2.Zero ? defaultValue : Vector2.Normalize(v);
        }

        public static float NextFloat(this UnifiedRandom r) => (float)r.NextDouble();

        public static float NextFloat(this UnifiedRandom r, float maxValue) => (float)r.NextDouble() * maxValue;

        public static float NextFloat(this UnifiedRandom r, float minValue, float maxValue) => minValue + (float)r.NextDouble() * (maxValue - minValue);

        public static T Next<T>(this UnifiedRandom random, T[] array) => array[random.Next(array.Length)];
    }
}

namespace Terraria.Utilities
{
    /// <summary>A seedable random source, on System.Random.</summary>
    public class UnifiedRandom
    {
        private readonly Random random;

        public UnifiedRandom() { random = new Random(); }

        public UnifiedRandom(int Seed) { random = new Random(Seed); }

        public int Next(int maxValue) => random.Next(maxValue);

        public int Next(int minValue, int maxValue) => random.Next(minValue, maxValue);

        public double NextDouble() => random.NextDouble();
    }
}

namespace Terraria.Audio
{
    public class LegacySoundStyle
    {
        public readonly int SoundId;
        public readonly int Style;

        public LegacySoundStyle(int soundId, int style)
        {
            SoundId = soundId;
            Style = style;
        }
    }
}

namespace Terraria.Localization
{
    public static class Language
    {
        /// <summary>The English text of the keys the mods ask for; a key with no text comes back as itself.</summary>
        public static string GetTextValue(string key) => key == "LegacyMisc.37" ? "Any" : key;
    }

    public class NetworkText
    {
    }
}

namespace Terraria.DataStructures
{
    // ChangesWeapons has `using Terraria.DataStructures;`: the namespace exists, and holds nothing that the mods call.
    public struct Point16
    {
        public short X;
        public short Y;
    }
}

namespace Terraria.GameInput
{
    // ChangesWeapons has `using Terraria.GameInput;`: the namespace exists, and holds nothing that the mods call.
    public class PlayerInput
    {
    }
}
