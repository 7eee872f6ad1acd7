/*
 * Defines a melee beam that flies straight, points along its velocity, pulses in size and
 * transparency, and trails dust each tick. It hits one enemy without knockback, and when it dies
 * it plays a sound and bursts dust where it was.
 */
using Terraria;
using Terraria.ModLoader;
using Terraria.ID;

using Microsoft.Xna.Framework;

namespace MelviTro.Projectiles
{
    public class CobaBeam : ModProjectile
    {

        public override void SetStaticDefaults()
        {
            base.DisplayName.SetDefault("CobaBeam");
        }

        public override void SetDefaults()
        {
			base.projectile.width = 16;
			base.projectile.height = 34;
			base.projectile.friendly = true;
			base.projectile.hostile = false;
			base.projectile.melee = true;
			base.projectile.penetrate = 1;
			base.projectile.timeLeft = 600;
			base.projectile.light = 0.3f;
			base.projectile.ignoreWater = true;
            base.projectile.tileCollide = true;
			base.projectile.extraUpdates = 0;

			drawOffsetX = -17;
        }

		public override void AI()
		{
			// Atan2 gives the travel angle, and 0.785 adds about 45 degrees (a quarter of pi) to
			// it.
			base.projectile.rotation = (float)System.Math.Atan2(base.projectile.velocity.Y, base.projectile.velocity.X) + 0.785f;


			// localAI[0] selects the phase of a 16-tick pulse. Starting from alpha 0, alpha gains
			// 15 per tick and reaches 120 after 8 ticks while scale drops by 0.16. The other phase
			// then returns both to where they started.
			if (base.projectile.localAI[0] == 0f)
			{
				base.projectile.scale -= 0.02f;
				base.projectile.alpha += 15;
				if (base.projectile.alpha >= 120)
				{
					base.projectile.alpha = 120;
					base.projectile.localAI[0] = 1f;
				}
			}
			else if (base.projectile.localAI[0] == 1f)
			{
				base.projectile.scale += 0.02f;
				base.projectile.alpha -= 15;
				if (base.projectile.alpha <= 0)
				{
					base.projectile.alpha = 0;
					base.projectile.localAI[0] = 0f;
				}
			}

			Dust.NewDust(base.projectile.position, base.projectile.width, base.projectile.height, 101, base.projectile.velocity.X * 0.1f, base.projectile.velocity.Y * 0.1f, 0, default(Color), 1f);
		}

		public override void ModifyHitNPC(NPC target, ref int damage, ref float knockback, ref bool crit, ref int hitDirection)
		{
			knockback = 0f;
		}

		public override void Kill(int timeLeft)
		{
			Main.PlaySound(SoundID.Item10, (int)base.projectile.position.X, (int)base.projectile.position.Y);

			for (int i = 0; i < 20; i++)
			{
				// Each dust starts over the previous frame's position, is pulled halfway to the
				// center, and has its velocity halved.
				Dust dust = Dust.NewDustDirect(base.projectile.oldPosition, base.projectile.width, base.projectile.height, 101, 10f, 0f, 0, default(Color), 1f);
				dust.position = (dust.position + base.projectile.Center) / 2f;
				dust.velocity -= dust.velocity * 0.5f;
				dust.noGravity = true;
			}
		}
    }
}
