/*
 * Defines a melee projectile that homes on the nearest damageable enemy within 1200 pixels at a
 * speed of at most 6; with no such enemy it keeps its velocity. Each tick it cycles three frames,
 * faces its travel direction, and spawns fire dust. On death it plays a sound and bursts fire
 * dust.
 */
using Terraria;
using Terraria.ModLoader;
using Terraria.ID;

using System;	//for Math.Atan2
using Microsoft.Xna.Framework;

namespace MelviTro.Projectiles
{
    public class FlaminJack : ModProjectile
    {
	
		public override void SetStaticDefaults()
		{
			Main.projFrames[base.projectile.type] = 3;
			base.DisplayName.SetDefault("FlaminJack");
		}

		public override void SetDefaults()
		{	
			base.projectile.width = 30;
			base.projectile.height = 30;
			
			base.projectile.friendly = true;
			base.projectile.melee = true;
			base.projectile.tileCollide = false;
			base.projectile.ignoreWater = true;
			base.projectile.alpha = 0;
		}
		
		public override void AI()
		{
			Vector2 distToEnemy = Vector2.Zero;
			bool foundEnemy = false;
			// maxHomingDist shrinks to each closer match, so after the loop distToEnemy points at
			// the nearest qualifying NPC.
			float maxHomingDist = 1200f;
			for (int i=0; i<Main.maxNPCs; i++){
				if (Main.npc[i].active && !Main.npc[i].dontTakeDamage && !Main.npc[i].friendly 
						&& Main.npc[i].lifeMax > 5 && !Main.npc[i].immortal){
					Vector2 newDistToEnemy = Main.npc[i].Center - projectile.Center;
					float dist = (float)Math.Sqrt(newDistToEnemy.X * newDistToEnemy.X + newDistToEnemy.Y * newDistToEnemy.Y);
					if (dist < maxHomingDist){
						distToEnemy = newDistToEnemy;
						maxHomingDist = dist;
						foundEnemy = true;
					}
				}
			}

			// AdjustMagnitude only shrinks vectors. A distant target gives speed 6, but a target 4
			// pixels away gives speed 4.
			if (foundEnemy){
				AdjustMagnitude(ref distToEnemy);
				projectile.velocity = distToEnemy;
				AdjustMagnitude(ref projectile.velocity);
			}

			// Change frame every tick
			projectile.frameCounter++;
			// frameCounter is always above 0 after the increment, so the frame advances every
			// tick, looping 0, 1, 2.
			if (projectile.frameCounter > 0){
				projectile.frame++;
				projectile.frameCounter = 0;
				if (projectile.frame > 2){ // Only 3 images / frames
					projectile.frame = 0;
				}
			}
			// Change facing direction based on velocity
			if (projectile.velocity.X < 0f)
			{
				projectile.spriteDirection = -1;
				projectile.rotation = (float)Math.Atan2(-projectile.velocity.Y, -projectile.velocity.X);
			}
			else
			{
				projectile.spriteDirection = 1;
				projectile.rotation = (float)Math.Atan2(projectile.velocity.Y, projectile.velocity.X);
			}
			
			// Spawn many dust particles on all sides for a flame-ish affect
			int padding = 8;
			// With padding 8 on a 30-pixel hitbox, dust appears only in the inner 14 by 14 area.
			Vector2 dustPosition = new Vector2(projectile.position.X + padding, projectile.position.Y + padding);
			int dustWidth = projectile.width - padding * 2;
			int dustHeight = projectile.height - padding * 2;
			int dustIndex = Dust.NewDust(dustPosition, dustWidth, dustHeight, DustID.Fire, 0f, 0f, 0, default(Color), 1f);
			Main.dust[dustIndex].noGravity = true;
			Main.dust[dustIndex].noLight = true;
			Main.dust[dustIndex].scale = 1.4f;
			Main.dust[dustIndex].velocity *= 0.5f;

		}

		public override Color? GetAlpha(Color lightColor)
		{
			// Returning a fixed color draws the sprite the same way regardless of surrounding
			// light.
			return new Color(200, 200, 200, 0);
		}

		public override void Kill(int timeLeft)
		{
			Main.PlaySound(Terraria.ID.SoundID.Item10, (int)base.projectile.position.X, (int)base.projectile.position.Y);

			for (int i = 0; i < 20; i++)
			{
				Dust dust = Dust.NewDustDirect(base.projectile.oldPosition, base.projectile.width, base.projectile.height, DustID.Fire, 10f, 0f, 0, default(Color), 1f);
				dust.position = (dust.position + base.projectile.Center) / 2f;
				dust.velocity -= dust.velocity * 0.5f;
				dust.noGravity = true;
			}
		}
		
		private void AdjustMagnitude(ref Vector2 vector)
        {
            // Example: (8, 6) has magnitude 10, so it is scaled by 0.6 to (4.8, 3.6). Vectors of
            // length 6 or less are left unchanged.
            float magnitude = (float)Math.Sqrt(vector.X * vector.X + vector.Y * vector.Y);
            if (magnitude > 6f)
            {
				vector *= 6f / magnitude;
            }
        }
    }
}
