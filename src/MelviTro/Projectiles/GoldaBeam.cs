/*
 * Defines a melee beam that flies straight, points along its velocity, pulses in size and
 * transparency, and trails dust. Its hits deal double damage with no knockback, and when it dies
 * it plays a sound and bursts dust.
 */
using Terraria;
using Terraria.ModLoader;
using Terraria.ID;

using Microsoft.Xna.Framework;

namespace MelviTro.Projectiles
{
	public class GoldaBeam : ModProjectile
    {
		public override void SetStaticDefaults()
		{
			base.DisplayName.SetDefault("GoldaBeam");
		}

		public override void SetDefaults()
		{
			base.projectile.width = 16;
			base.projectile.height = 16;
			base.projectile.scale = 1.1f;
            base.projectile.friendly = true;
			base.projectile.hostile = false;
			base.projectile.melee = true;
			base.projectile.penetrate = 1;
			base.projectile.timeLeft = 600;
			base.projectile.light = 0.5f;
			base.projectile.ignoreWater = true;
            base.projectile.tileCollide = true;
			base.projectile.extraUpdates = 0;

			drawOffsetX = -11;
		}
		
		public override void AI()
		{
			base.projectile.rotation = (float)System.Math.Atan2(base.projectile.velocity.Y, base.projectile.velocity.X) + 0.785f;

			// Alpha climbs 15, 30 and so on until it reaches 135 on the ninth tick, where it is
			// clamped to 125; meanwhile scale drops by 0.18, from 1.1 to 0.92. The return phase
			// also takes nine ticks, ending at alpha 0 and scale 1.1.
			if (base.projectile.localAI[0] == 0f)
			{
				base.projectile.scale -= 0.02f;
				base.projectile.alpha += 15;
				if (base.projectile.alpha >= 125)
				{
					base.projectile.alpha = 125;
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
			
			Dust.NewDust(base.projectile.position, base.projectile.width, base.projectile.height, 64, base.projectile.velocity.X * 0.1f, base.projectile.velocity.Y * 0.1f, 0, default(Color), 0.7f);
		
		}
		
		public override void ModifyHitNPC(NPC target, ref int damage, ref float knockback, ref bool crit, ref int hitDirection)
		{
			// For example, an incoming 40 becomes 80, and knockback is removed.
			damage = damage * 2;
			knockback = 0f;
		}
		
		public override void Kill(int timeLeft)
		{
			Main.PlaySound(Terraria.ID.SoundID.Item10, (int)base.projectile.position.X, (int)base.projectile.position.Y);

			for (int i = 0; i < 20; i++)
			{
				// Each dust starts over the previous position with a sideways push, is pulled
				// halfway to the center, and is slowed to half speed.
				Dust dust = Dust.NewDustDirect(base.projectile.oldPosition, base.projectile.width, base.projectile.height, 64, 10f, 0f, 0, default(Color), 1f);
				dust.position = (dust.position + base.projectile.Center) / 2f;
				dust.velocity -= dust.velocity * 0.5f;
				dust.noGravity = true;
			}
		}
    }
}
