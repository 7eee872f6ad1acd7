/*
 * Defines a friendly projectile that copies the defaults and AI of projectile type 101. After its
 * first nine ticks it hides its sprite and shows itself as a trail of dust.
 */
using Terraria;
using Terraria.ModLoader;
using Terraria.ID;

using Microsoft.Xna.Framework;

namespace MelviTro.Projectiles
{
    public class CursedFlamethrower : ModProjectile
    {

		public override void SetStaticDefaults()
		{
			base.DisplayName.SetDefault("CursedFlamethrower");
		}

		public override void SetDefaults()
		{
			base.projectile.CloneDefaults(101);
			aiType = 101;
			base.projectile.hostile = false;
			base.projectile.friendly = true;
		}
		
		public override void AI()
		{
			projectile.localAI[0] += 1f;
				// Each tick places four dust points, each a quarter of the velocity further back.
				// Dust scale is 70 to 109 times 0.013, which is roughly 0.91 to 1.42.
				if (projectile.localAI[0] > 9f)
				{
					for (int i = 0; i < 4; i++)
					{
						Vector2 position = projectile.position;
						position -= projectile.velocity * (i * 0.25f);
						projectile.alpha = 255;
						int dustIndex = Dust.NewDust(position, 1, 1, 75, 0f, 0f, 0, default(Color), 1f);
						Main.dust[dustIndex].noGravity = true;
						Main.dust[dustIndex].position = position;
						Main.dust[dustIndex].scale = Main.rand.Next(70, 110) * 0.013f;
						Main.dust[dustIndex].velocity *= 0.2f;
					}
				}
		}
    }
}
