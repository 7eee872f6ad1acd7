/*
 * Defines a projectile that copies the game's Enchanted Boomerang defaults and reuses its flight
 * AI through aiType.
 */
using Terraria;
using Terraria.ModLoader;
using Terraria.ID;

namespace MelviTro.Projectiles
{
    public class EnchantedBoomerang : ModProjectile
    {

		public override void SetStaticDefaults()
		{
			base.DisplayName.SetDefault("EnchantedBoomeran");
		}
		
		
		public override void SetDefaults()
		{
			base.projectile.CloneDefaults(ProjectileID.EnchantedBoomerang);
			aiType = ProjectileID.EnchantedBoomerang;
		}
    }
} 
