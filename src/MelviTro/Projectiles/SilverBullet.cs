/*
 * A mod projectile that behaves as the vanilla bullet in every default and movement, under its own
 * display name.
 */
using Terraria;
using Terraria.ModLoader;
using Terraria.ID;

namespace MelviTro.Projectiles
{
    public class SilverBullet : ModProjectile
    {

		public override void SetStaticDefaults()
		{
			base.DisplayName.SetDefault("SilverBullet");
		}

		public override void SetDefaults()
		{
			// Copies the vanilla bullet's stats and AI unchanged.
			base.projectile.CloneDefaults(ProjectileID.Bullet);
			// With aiType set, the host runs the vanilla bullet's AI for this projectile.
			aiType = ProjectileID.Bullet;
		}
    }
}
