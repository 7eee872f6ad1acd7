/*
 * Subclasses call this SetDefaults first and then set light and dustType, which AI and Kill read
 * whenever they spawn dust. The beam dies on its first enemy or tile and deals no knockback.
 */
using Terraria;
using Terraria.ModLoader;
using Terraria.ID;

using Microsoft.Xna.Framework;

namespace MelviTro.Projectiles
{
    /// <summary>
    /// The metal swords' beams, as CobaBeam: a 16x34 melee beam that pulses through localAI[0], trails
    /// its metal's dust and bursts into 20 of it when it dies. Each beam sets dustType and its light.
    /// </summary>
    public abstract class MetalBeam : ModProjectile
    {
		protected int dustType;

        public override void SetDefaults()
        {
			base.projectile.width = 16;
			base.projectile.height = 34;
			base.projectile.friendly = true;
			base.projectile.hostile = false;
			base.projectile.melee = true;
			base.projectile.penetrate = 1;
			base.projectile.timeLeft = 600;
			base.projectile.ignoreWater = true;
            base.projectile.tileCollide = true;
			base.projectile.extraUpdates = 0;

			drawOffsetX = -17;
        }

		public override void AI()
		{
			// 0.785 is about pi/4. A beam moving right gets rotation 0.785 (45 degrees), and one
			// moving straight down gets about 2.36.
			base.projectile.rotation = (float)System.Math.Atan2(base.projectile.velocity.Y, base.projectile.velocity.X) + 0.785f;

			// Phase 0 fades and shrinks, and phase 1 restores. From alpha 0 and scale 1, eight
			// ticks of +15 reach alpha 120 at scale 0.84, then eight ticks go back, a 16-tick
			// cycle.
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

			Dust.NewDust(base.projectile.position, base.projectile.width, base.projectile.height, dustType, base.projectile.velocity.X * 0.1f, base.projectile.velocity.Y * 0.1f, 0, default(Color), 1f);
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
				Dust dust = Dust.NewDustDirect(base.projectile.oldPosition, base.projectile.width, base.projectile.height, dustType, 10f, 0f, 0, default(Color), 1f);
				// Halves each dust's offset from the beam's center, pulling the burst inward.
				dust.position = (dust.position + base.projectile.Center) / 2f;
				// Same as halving the velocity, including the horizontal 10 given above.
				dust.velocity -= dust.velocity * 0.5f;
				dust.noGravity = true;
			}
		}
    }
}
