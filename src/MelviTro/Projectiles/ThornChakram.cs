using Terraria;
using Terraria.ModLoader;
using Terraria.ID;

namespace MelviTro.Projectiles
{
    public class ThornChakram : ModProjectile
    {

		public override void SetStaticDefaults()
		{
			base.DisplayName.SetDefault("ThornChakram");
		}

		public override void SetDefaults()
		{
			// Copies the vanilla Thorn Chakram's stats and AI unchanged.
			base.projectile.CloneDefaults(ProjectileID.ThornChakram);
			aiType = ProjectileID.ThornChakram;
		}
    }
}
