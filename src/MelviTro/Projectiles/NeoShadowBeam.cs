using Terraria;
using Terraria.ModLoader;
using Terraria.ID;

using Microsoft.Xna.Framework;

namespace MelviTro.Projectiles
{
    public class NeoShadowBeam : ModProjectile
    {
        // Number of bounces after which the beam ends.
        private const int MAX_BOUNCES = 5;

        /// <summary>
        /// Borrows the vanilla Shadow Beam texture, so no asset of its own is needed. Alpha 255 hides
        /// it, and only its dust traces the beam.
        /// </summary>
        public override string Texture => "Terraria/Projectile_" + ProjectileID.ShadowBeamFriendly;

        public override void SetStaticDefaults()
        {
            base.DisplayName.SetDefault("NeoShadowBeam");
        }

        public override void SetDefaults()
        {
            projectile.width = 4;
            projectile.height = 4;
            projectile.alpha = 255;
            projectile.friendly = true;
            projectile.magic = true;
            projectile.ignoreWater = true;
            // Passes through enemies, hitting each one once.
            projectile.penetrate = -1;
            projectile.usesLocalNPCImmunity = true;
            projectile.localNPCHitCooldown = -1;
            // 101 updates a tick, so the beam crosses the screen within its few ticks of life.
            projectile.extraUpdates = 100;
            projectile.timeLeft = 4;
        }

        public override void AI()
        {
            int dustIndex = Dust.NewDust(projectile.position, projectile.width, projectile.height, DustID.Shadowflame, 0f, 0f, 0, default(Color), 1f);
            Main.dust[dustIndex].noGravity = true;
            Main.dust[dustIndex].velocity *= 0f;
        }

        /// <summary>
        /// Bounces off tiles as Bone does, each bounce adding a quarter to its damage; ai[0] counts the
        /// bounces, and the last one ends it.
        /// </summary>
        public override bool OnTileCollide(Vector2 oldVelocity)
        {
            if (projectile.velocity.X != oldVelocity.X)
            {
                projectile.velocity.X = -oldVelocity.X;
            }
            if (projectile.velocity.Y != oldVelocity.Y)
            {
                projectile.velocity.Y = -oldVelocity.Y;
            }
            projectile.damage += projectile.damage / 4;
            projectile.ai[0]++;
            if (projectile.ai[0] >= MAX_BOUNCES)
            {
                projectile.Kill();
            }
            return false;
        }
    }
}
