/*
 * Defines a magic projectile with four animation frames that runs aiStyle 36, passes through tiles
 * and water, and can hit twice.
 */
using Terraria;
using Terraria.ModLoader;
using Terraria.ID;

using Microsoft.Xna.Framework;

namespace MelviTro.Projectiles
{
    public class CosmicStingy : ModProjectile
    {

		public override void SetStaticDefaults()
		{
			Main.projFrames[base.projectile.type] = 4;
			base.DisplayName.SetDefault("CosmicStingy");
		}

		public override void SetDefaults()
		{
			base.projectile.width = 20;
			base.projectile.height = 20;
			base.projectile.light = 0.1f;
			base.projectile.penetrate = 2;
			base.projectile.aiStyle = 36;
			base.projectile.timeLeft = 600;
			base.projectile.friendly = true;
			base.projectile.tileCollide = false;
			base.projectile.extraUpdates = 5;
			base.projectile.magic = true;
			base.projectile.ignoreWater = true;

			// All projectiles of this type share one hit cooldown, so each NPC can be struck by
			// any of them at most once per 10 ticks.
			base.projectile.usesIDStaticNPCImmunity = true;
			base.projectile.idStaticNPCHitCooldown = 10;
		}

		public override void AI()
		{
			base.projectile.frameCounter++;
			if (base.projectile.frameCounter >= 4)
			{
				base.projectile.frameCounter = 0;
				base.projectile.frame = (base.projectile.frame + 1) % 4;
			}
		}
    }
}
