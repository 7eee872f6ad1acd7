/*
 * A melee bolt that passes through tiles until it goes below a set height, then dies on the first
 * tile or enemy it meets. It sheds electric dust each update and ten more on death. The spawner
 * must put the anchor's Y in localAI[1], which AI reads on every update.
 */
using Terraria;
using Terraria.ModLoader;
using Terraria.ID;

using Microsoft.Xna.Framework;

namespace MelviTro.Projectiles
{
    public class LightningBolt : ModProjectile
    {
        public override void SetStaticDefaults()
        {
            base.DisplayName.SetDefault("LightningBolt");
        }

        public override void SetDefaults()
        {
            projectile.width = 12;
            projectile.height = 12;
            projectile.friendly = true;
            projectile.melee = true;
            projectile.penetrate = 1;
            projectile.timeLeft = 300;
            projectile.light = 0.6f;
            projectile.ignoreWater = true;
            projectile.tileCollide = false;
            // This gives two updates per tick: the bolt moves by its velocity twice and AI runs
            // twice, so it leaves two trail dusts a tick.
            projectile.extraUpdates = 1;
        }

        /// <summary>
        /// localAI[1] holds the Y of the anchor that called the bolt down: the bolt falls through
        /// tiles until it is below that, then collides with them.
        /// </summary>
        public override void AI()
        {
            // If localAI[1] is left at 0, any positive Y turns collision on, so the bolt hits
            // tiles from the start.
            projectile.tileCollide = projectile.position.Y > projectile.localAI[1];
            projectile.rotation = projectile.velocity.ToRotation() + MathHelper.ToRadians(90f);

            Dust dust = Dust.NewDustDirect(projectile.position, projectile.width, projectile.height, DustID.Electric, 0f, 0f, 0, default(Color), 0.8f);
            dust.noGravity = true;
        }

        public override void Kill(int timeLeft)
        {
            for (int i = 0; i < 10; i++)
            {
                Dust dust = Dust.NewDustDirect(projectile.position, projectile.width, projectile.height, DustID.Electric, 0f, 0f, 0, default(Color), 1f);
                dust.noGravity = true;
            }
        }
    }
}
