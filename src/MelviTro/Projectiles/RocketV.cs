/*
 * A ranged rocket that homes on the owner's cursor while keeping its launch speed. It trails fire
 * dust every tick and scatters twenty larger fire dusts when it dies on its first hit or tile.
 */
using Terraria;
using Terraria.ModLoader;
using Terraria.ID;

using Microsoft.Xna.Framework;

namespace MelviTro.Projectiles
{
    public class RocketV : ModProjectile
    {
        public override void SetStaticDefaults()
        {
            base.DisplayName.SetDefault("RocketV");
        }

        public override void SetDefaults()
        {
            projectile.width = 14;
            projectile.height = 14;
            projectile.friendly = true;
            projectile.ranged = true;
            projectile.penetrate = 1;
            projectile.timeLeft = 600;
            projectile.light = 0.3f;
        }

        /// <summary>
        /// The controllable rocket: on its owner's client it turns a tenth of the way toward the cursor
        /// each tick, keeping the speed it was fired at.
        /// </summary>
        public override void AI()
        {
            // Main.MouseWorld belongs to the local player, so only the owner's client steers;
            // other clients keep the velocity they have.
            if (projectile.owner == Main.myPlayer)
            {
                float speed = projectile.velocity.Length();
                Vector2 toCursor = (Main.MouseWorld - projectile.Center).SafeNormalize(Vector2.Zero) * speed;
                // With speed 10 flying right and the cursor straight up, (90,-10)/10 = (9,-1),
                // rescaled to about (9.94,-1.10): a 6-degree turn. A cursor exactly behind gives 8
                // times the velocity, so no turn. A cursor on the center also leaves the direction
                // unchanged.
                projectile.velocity = ((projectile.velocity * 9f + toCursor) / 10f).SafeNormalize(Vector2.Zero) * speed;
            }
            projectile.rotation = projectile.velocity.ToRotation() + MathHelper.ToRadians(90f);

            Dust dust = Dust.NewDustDirect(projectile.position, projectile.width, projectile.height, DustID.Fire, 0f, 0f, 100, default(Color), 1.2f);
            dust.noGravity = true;
        }

        public override void Kill(int timeLeft)
        {
            Main.PlaySound(SoundID.Item10, (int)projectile.position.X, (int)projectile.position.Y);

            for (int i = 0; i < 20; i++)
            {
                Dust dust = Dust.NewDustDirect(projectile.oldPosition, projectile.width, projectile.height, DustID.Fire, 10f, 10f, 0, default(Color), 1.5f);
                dust.position = (dust.position + projectile.Center) / 2f;
                dust.noGravity = true;
            }
        }
    }
}
