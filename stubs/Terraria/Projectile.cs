// Stand-in for the game host (Terraria 1.3.5 / tModLoader 0.11): projectiles, their tick, tile
// collision, hits and death, in their plainest working form. No vanilla projectile data or AI styles:
// a vanilla type has only the reset fields and the mods' GlobalProjectile hooks.
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Terraria.ID;
using Terraria.ModLoader;

namespace Terraria
{
    /// <summary>
    /// Keeps the projectile pool in Main.projectile. NewProjectile takes the first inactive slot,
    /// resets every field by reflection in SetDefaults, centres the box on the given point and
    /// activates it. Each Update then runs the mods' AI hooks, tile collision and NPC hits 1 +
    /// extraUpdates times before counting timeLeft down.
    /// </summary>
    public class Projectile : Entity
    {
        /// <summary>For each projectile type and NPC, the tick up to which that type can't hit it again.</summary>
        public static Dictionary<int, uint[]> perIDStaticNPCImmunity = new Dictionary<int, uint[]>();

        public int type;
        public int damage;
        public float knockBack;
        public int owner = Main.maxPlayers;
        public float[] ai = new float[2];
        public float[] localAI = new float[2];
        public int aiStyle;
        public int alpha;
        public float scale = 1f;
        public float rotation;
        public float light;
        public int frame;
        public int frameCounter;
        public int spriteDirection = 1;
        public int penetrate = 1;
        public int maxPenetrate = 1;
        public int timeLeft = 3600;
        public int extraUpdates;
        public bool friendly;
        public bool hostile;
        public bool melee;
        public bool ranged;
        public bool magic;
        public bool tileCollide = true;
        public bool ignoreWater;
        public bool netUpdate;
        public bool usesLocalNPCImmunity;
        public int localNPCHitCooldown;
        public int[] localNPCImmunity = new int[Main.maxNPCs];
        public bool usesIDStaticNPCImmunity;
        public int idStaticNPCHitCooldown;
        public ModProjectile modProjectile;
        internal List<GlobalProjectile> globalProjectiles = new List<GlobalProjectile>();

        public void SetDefaults(int Type)
        {
            Projectile fresh = new Projectile { whoAmI = whoAmI };
            foreach (System.Reflection.FieldInfo field in typeof(Projectile).GetFields(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic))
                field.SetValue(this, field.GetValue(fresh));
            type = Type;
            modProjectile = ProjectileLoader.NewModProjectile(this);
            ProjectileLoader.SetDefaults(this);
        }

        /// <summary>The vanilla type's defaults (the reset fields and the GlobalProjectile hooks for it), keeping the mod type.</summary>
        public void CloneDefaults(int Type)
        {
            int modType = type;
            ModProjectile own = modProjectile;
            SetDefaults(Type);
            type = modType;
            modProjectile = own;
        }

        public static int NewProjectile(Vector2 position, Vector2 velocity, int Type, int Damage, float KnockBack, int Owner = Main.maxPlayers, float ai0 = 0f, float ai1 = 0f)
        {
            return NewProjectile(position.X, position.Y, velocity.X, velocity.Y, Type, Damage, KnockBack, Owner, ai0, ai1);
        }

        public static int NewProjectile(float X, float Y, float SpeedX, float SpeedY, int Type, int Damage, float KnockBack, int Owner = Main.maxPlayers, float ai0 = 0f, float ai1 = 0f)
        {
            int i = 0;
            while (i < Main.maxProjectiles && Main.projectile[i].active)
                i++;
            if (i == Main.maxProjectiles)
                return i;
            Projectile p = Main.projectile[i];
            p.SetDefaults(Type);
            p.position = new Vector2(X - p.width * 0.5f, Y - p.height * 0.5f);
            p.velocity = new Vector2(SpeedX, SpeedY);
            p.damage = Damage;
            p.knockBack = KnockBack;
            p.owner = Owner;
            p.ai[0] = ai0;
            p.ai[1] = ai1;
            p.active = true;
            return i;
        }

        /// <summary>One tick: 1 + extraUpdates updates, then timeLeft counts down.</summary>
        public void Update(int i)
        {
            for (int n = 0; n < Main.maxNPCs; n++)
                if (localNPCImmunity[n] > 0)
                    localNPCImmunity[n]--;
            for (int u = 0; u <= extraUpdates && active; u++)
                UpdateOnce();
            if (active && --timeLeft <= 0)
                Kill();
        }

        private void UpdateOnce()
        {
            oldPosition = position;
            // Only PreAI and AI run here; tModLoader also calls the PostAI hook after AI, which
            // this stub never does.
            if (ProjectileLoader.PreAI(this))
                ProjectileLoader.AI(this);
            if (!active)
                return;
            oldVelocity = velocity;
            int w = width, h = height;
            bool fallThrough = true;
            if (tileCollide && ProjectileLoader.TileCollideStyle(this, ref w, ref h, ref fallThrough))
            {
                Vector2 box = position + new Vector2((width - w) / 2, (height - h) / 2);
                velocity = Collision.TileCollision(box, velocity, w, h, fallThrough);
            }
            position += velocity;
            if (velocity != oldVelocity && ProjectileLoader.OnTileCollide(this, oldVelocity))
            {
                Kill();
                return;
            }
            // Only friendly projectiles hit anything in this stub: hostile ones never damage
            // players, unlike the game, where they do.
            if (friendly && damage > 0)
                HitNPCs();
        }

        private void HitNPCs()
        {
            for (int n = 0; n < Main.maxNPCs && active; n++)
            {
                NPC target = Main.npc[n];
                if (!target.active)
                    continue;
                Rectangle hitbox = Hitbox;
                ProjectileLoader.ModifyDamageHitbox(this, ref hitbox);
                bool? canHit = ProjectileLoader.CanHitNPC(this, target);
                if (canHit == false || (canHit == null && (target.friendly || target.dontTakeDamage)))
                    continue;
                if (usesLocalNPCImmunity ? localNPCImmunity[n] != 0 : usesIDStaticNPCImmunity ? StaticImmunity()[n] > Main.GameUpdateCount : target.immune[owner] > 0)
                    continue;
                if (!(ProjectileLoader.Colliding(this, hitbox, target.Hitbox) ?? hitbox.Intersects(target.Hitbox)))
                    continue;
                int dmg = damage;
                float kb = knockBack;
                bool crit = Main.rand.Next(100) < Main.player[owner].HeldItem.crit;
                int hitDirection = velocity.X < 0f ? -1 : 1;
                ProjectileLoader.ModifyHitNPC(this, target, ref dmg, ref kb, ref crit, ref hitDirection);
                int dealt = (int)target.StrikeNPC(dmg, kb, hitDirection, crit);
                if (usesLocalNPCImmunity)
                    localNPCImmunity[n] = localNPCHitCooldown;
                else if (usesIDStaticNPCImmunity)
                    StaticImmunity()[n] = Main.GameUpdateCount + (uint)idStaticNPCHitCooldown;
                else
                    target.immune[owner] = 10;
                ProjectileLoader.OnHitNPC(this, target, dealt, kb, crit);
                if (penetrate > 0 && --penetrate == 0)
                    Kill();
            }
        }

        private uint[] StaticImmunity()
        {
            uint[] times;
            if (!perIDStaticNPCImmunity.TryGetValue(type, out times))
                perIDStaticNPCImmunity[type] = times = new uint[Main.maxNPCs];
            return times;
        }

        public void Kill()
        {
            if (!active)
                return;
            // PreKill's return value is ignored here, so the Kill hooks always run; in tModLoader
            // a false return skips the kill effects and the Kill hook.
            ProjectileLoader.PreKill(this, timeLeft);
            ProjectileLoader.Kill(this, timeLeft);
            active = false;
        }
    }
}
