using Terraria;
using Terraria.ModLoader;
using Terraria.ID;

namespace MelviTro.Projectiles
{
    public class FrostBolt : ModProjectile
    {
		public override void SetStaticDefaults()
		{
			base.DisplayName.SetDefault("FrostBolt");
		}
	
		public override void SetDefaults()
		{
			// Cloned from the Blizzard projectile, then widened to 43 and set to pass through tiles.
			base.projectile.CloneDefaults(ProjectileID.Blizzard);
			base.projectile.width = 43;
			base.projectile.tileCollide = false;
		}
	}
}
