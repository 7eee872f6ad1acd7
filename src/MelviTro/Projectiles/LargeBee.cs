using Terraria;
using Terraria.ModLoader;
using Terraria.ID;

namespace MelviTro.Projectiles
{
    public class LargeBee : ModProjectile
    {

		public override void SetStaticDefaults()
		{
			base.DisplayName.SetDefault("LargeBee");
		}

		public override void SetDefaults()
		{
			// Copies the vanilla Giant Bee's stats and AI unchanged.
			base.projectile.CloneDefaults(ProjectileID.GiantBee);
			aiType = ProjectileID.GiantBee;
		}
    }
}
