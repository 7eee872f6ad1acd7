/*
 * Defines a projectile that copies the game's Ice Boomerang defaults and uses its flight AI
 * through aiType.
 */
using Terraria;
using Terraria.ModLoader;
using Terraria.ID;

namespace MelviTro.Projectiles
{
    public class IceBoomerang : ModProjectile
    {

		public override void SetStaticDefaults()
		{
			base.DisplayName.SetDefault("IceBoomerang");
		}
		
		public override void SetDefaults()
		{
			base.projectile.CloneDefaults(ProjectileID.IceBoomerang);
			aiType = ProjectileID.IceBoomerang;
		}
    }
}
