/*
 * A ranged, lit projectile that ends on its first enemy or tile. It trails slowed gold dust each
 * tick and leaves ten more, with a sound, when it dies.
 */
using Terraria;
using Terraria.ModLoader;
using Terraria.ID;

using Microsoft.Xna.Framework;

namespace MelviTro.Projectiles
{
    public class Starrow : ModProjectile
    {
        public override void SetStaticDefaults()
        {
            base.DisplayName.SetDefault("Starrow");
        }

        public override void SetDefaults()
        {
            projectile.width = 10;
            projectile.height = 10;
            projectile.friendly = true;
            projectile.ranged = true;
            projectile.penetrate = 1;
            projectile.timeLeft = 600;
            projectile.light = 0.3f;
        }

        /// <summary>
        /// Flies point first, trailing star dust.
        /// </summary>
        public override void AI()
        {
            // A shot moving straight down has a velocity angle of 90 degrees, so its rotation is
            // 180.
            projectile.rotation = projectile.velocity.ToRotation() + MathHelper.ToRadians(90f);

            Dust dust = Dust.NewDustDirect(projectile.position, projectile.width, projectile.height, DustID.Gold, 0f, 0f, 100, default(Color), 0.8f);
            dust.noGravity = true;
            // Cuts the dust's own spawn speed to 30%, so the trail stays close behind the arrow.
            dust.velocity *= 0.3f;
        }

        public override void Kill(int timeLeft)
        {
            Main.PlaySound(SoundID.Item10, (int)projectile.position.X, (int)projectile.position.Y);

            for (int i = 0; i < 10; i++)
            {
                // Spawns at oldPosition, the place of the previous update, so the burst marks
                // where the arrow was just before the impact.
                Dust dust = Dust.NewDustDirect(projectile.oldPosition, projectile.width, projectile.height, DustID.Gold, 0f, 0f, 100, default(Color), 1f);
                dust.noGravity = true;
            }
        }
    }
}
