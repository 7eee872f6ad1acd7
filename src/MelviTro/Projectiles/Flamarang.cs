/*
 * Defines a projectile that copies the game's Flamarang defaults and uses its flight AI through
 * aiType.
 */
using Terraria;
using Terraria.ModLoader;
using Terraria.ID;


namespace MelviTro.Projectiles
{
    public class Flamarang : ModProjectile
    {

		public override void SetStaticDefaults()
		{
			base.DisplayName.SetDefault("Flamarang");
		}
		
		public override void SetDefaults()
		{
			base.projectile.CloneDefaults(ProjectileID.Flamarang);
			aiType = ProjectileID.Flamarang;
		}
    }
}
