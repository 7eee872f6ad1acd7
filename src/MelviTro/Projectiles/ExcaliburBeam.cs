/*
 * Defines a melee beam that flies straight, points along its velocity, pulses in size and
 * transparency, removes knockback from its hits, and plays a sound when it dies.
 */
using Terraria;
using Terraria.ModLoader;

namespace MelviTro.Projectiles
{
    public class ExcaliburBeam : ModProjectile
    {

		public override void SetStaticDefaults()
		{
			base.DisplayName.SetDefault("ExcaliburBeam");
		}

		public override void SetDefaults()
		{
			base.projectile.width = 16;
			base.projectile.height = 34;
			base.projectile.friendly = true;
			base.projectile.hostile = false;
			base.projectile.melee = true;
			base.projectile.timeLeft = 600;
			base.projectile.light = 0.8f;
			base.projectile.ignoreWater = true;
			base.projectile.tileCollide = true;
			base.projectile.extraUpdates = 0;

			drawOffsetX = -19;
		}
		
		public override void AI()
		{
			base.projectile.rotation = (float)System.Math.Atan2(base.projectile.velocity.Y, base.projectile.velocity.X) + 0.785f;

			// Two-phase pulse with smaller steps: alpha rises 10 per tick and reaches 100 in 10
			// ticks while scale falls by 0.2. Both then return over the next 10 ticks, giving a
			// 20-tick cycle.
			if (base.projectile.localAI[0] == 0f)
			{
				base.projectile.scale -= 0.02f;
				base.projectile.alpha += 10;
				if (base.projectile.alpha >= 100)
				{
					base.projectile.alpha = 100;
					base.projectile.localAI[0] = 1f;
				}
			}
			else if (base.projectile.localAI[0] == 1f)
			{
				base.projectile.scale += 0.02f;
				base.projectile.alpha -= 10;
				if (base.projectile.alpha <= 0)
				{
					base.projectile.alpha = 0;
					base.projectile.localAI[0] = 0f;
				}
			}
		}
		
		public override void ModifyHitNPC(NPC target, ref int damage, ref float knockback, ref bool crit, ref int hitDirection)
		{
			// Zero knockback leaves enemies in place when hit.
			knockback = 0f;
		}
		
		public override void Kill(int timeLeft)
		{
			Main.PlaySound(Terraria.ID.SoundID.Item10, (int)base.projectile.position.X, (int)base.projectile.position.Y);
		}
    }
}
