/*
 * Defines a projectile that copies the game's bone projectile defaults, expires after 60 ticks,
 * and rebounds off tiles instead of dying on them.
 */
using Microsoft.Xna.Framework;
using Terraria.ID;
using Terraria.ModLoader;

namespace MelviTro.Projectiles
{
    public class Bone : ModProjectile
    {
        public override void SetStaticDefaults()
        {
            base.DisplayName.SetDefault("Bone");
        }

        public override void SetDefaults()
        {
            base.projectile.CloneDefaults(ProjectileID.Bone);
            base.projectile.timeLeft = 60;
        }

        public override bool OnTileCollide(Vector2 oldVelocity)
		{
			// An axis whose velocity no longer matches oldVelocity is one a tile blocked. Flipping
			// that component makes the projectile bounce, and returning false keeps it alive.
			if (base.projectile.velocity.X != oldVelocity.X)
			{
				base.projectile.position.X = base.projectile.position.X + base.projectile.velocity.X;
				base.projectile.velocity.X = -oldVelocity.X;
			}
			if (base.projectile.velocity.Y != oldVelocity.Y)
			{
				base.projectile.position.Y = base.projectile.position.Y + base.projectile.velocity.Y;
				base.projectile.velocity.Y = -oldVelocity.Y;
			}
			return false;
		}
    }
}
