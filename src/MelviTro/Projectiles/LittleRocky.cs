/*
 * A magic rock that arcs down under its own gravity and spins as it travels. It dies on its first
 * hit or tile, breaking into stone dust with a dig sound.
 */
using Terraria;
using Terraria.ModLoader;
using Terraria.ID;

using Microsoft.Xna.Framework;

namespace MelviTro.Projectiles
{
    public class LittleRocky : ModProjectile
    {
        public override void SetStaticDefaults()
        {
            base.DisplayName.SetDefault("LittleRocky");
        }

        public override void SetDefaults()
        {
            projectile.width = 14;
            projectile.height = 14;
            projectile.friendly = true;
            projectile.magic = true;
            projectile.penetrate = 1;
            // 300 ticks is five seconds at 60 ticks a second.
            projectile.timeLeft = 300;
        }

        /// <summary>
        /// Falls under gravity, at most 16 pixels a tick, and spins with its horizontal speed.
        /// </summary>
        public override void AI()
        {
            projectile.velocity.Y += 0.3f;
            // From rest it takes 54 ticks of 0.3 to pass 16, at which point it is clamped.
            if (projectile.velocity.Y > 16f)
            {
                projectile.velocity.Y = 16f;
            }
            // At 4 pixels a tick sideways it turns 0.2 radians a tick; moving left spins it the
            // other way.
            projectile.rotation += projectile.velocity.X * 0.05f;
        }

        public override void Kill(int timeLeft)
        {
            Main.PlaySound(SoundID.Dig, (int)projectile.position.X, (int)projectile.position.Y, 1, 1f, 0f);

            for (int i = 0; i < 10; i++)
            {
                Dust.NewDust(projectile.position, projectile.width, projectile.height, DustID.Stone, projectile.velocity.X * 0.1f, projectile.velocity.Y * 0.1f, 0, default(Color), 1f);
            }
        }
    }
}
