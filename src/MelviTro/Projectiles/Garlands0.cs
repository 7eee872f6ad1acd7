/*
 * Defines a melee projectile with a 126 by 58 hitbox, drawn at 0.74 scale, that hits one enemy,
 * collides with tiles, and lasts up to 1200 ticks.
 */
using Terraria;
using Terraria.ModLoader;
using Terraria.ID;

using Microsoft.Xna.Framework;

namespace MelviTro.Projectiles
{
    public class Garlands0 : ModProjectile
    {

		public override void SetStaticDefaults()
		{
			Main.projFrames[base.projectile.type] = 4;
			base.DisplayName.SetDefault("Garlands0");
		}

		public override void SetDefaults()
		{
			base.projectile.width = 126;
			base.projectile.height = 58;
			base.projectile.scale = 0.74f;
            base.projectile.friendly = true;
			base.projectile.hostile = false;
			base.projectile.melee = true;
			base.projectile.penetrate = 1;
			base.projectile.timeLeft = 1200;
			base.projectile.light = 0.1f;
			base.projectile.tileCollide = true;
			base.projectile.extraUpdates = 0;
		}

		public override void AI()
		{
			// Faces the travel direction, tilted by an extra 15 degrees.
			base.projectile.rotation = base.projectile.velocity.ToRotation() + MathHelper.ToRadians(15f);

			base.projectile.frameCounter++;
			// Moves to the next of four frames every four ticks, so the animation repeats every 16
			// ticks.
			if (base.projectile.frameCounter >= 4)
			{
				base.projectile.frameCounter = 0;
				base.projectile.frame = (base.projectile.frame + 1) % 4;
			}
		}
    }
}
