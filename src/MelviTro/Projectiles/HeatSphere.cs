/*
 * Defines a magic projectile that passes through tiles and water, hits once, and lasts up to 1200
 * ticks. Each tick it heads straight for the nearest enemy within 300 pixels at a speed of at most
 * 5, sometimes spawns fire dust, and advances a four-frame animation. On death it plays a sound
 * and bursts fire dust.
 */
using System;
using Terraria;
using Terraria.ID;
using Terraria.ModLoader;
using Microsoft.Xna.Framework;

namespace MelviTro.Projectiles
{
    public class HeatSphere : ModProjectile
    {
		public override void SetStaticDefaults()
		{
			Main.projFrames[base.projectile.type] = 4;
			base.DisplayName.SetDefault("HeatSphere");
		}
		
		public override void SetDefaults()
        {
            projectile.height = 32;
            projectile.width = 32;
            projectile.magic = true;
            projectile.timeLeft = 1200;
			projectile.friendly = true;
			projectile.penetrate = 1;
			projectile.ignoreWater = true;
			projectile.tileCollide = false;
        }
		
		public override void AI()
        {
			Vector2 distToEnemy = Vector2.Zero;
			bool foundEnemy = false;
			float maxHomingDist = 300f;
			for (int i=0; i<Main.maxNPCs; i++){
				// This filter has no immortal check, so immortal NPCs can be chased too.
				if (Main.npc[i].active && !Main.npc[i].dontTakeDamage && !Main.npc[i].friendly 
						&& Main.npc[i].lifeMax > 5){
					Vector2 newDistToEnemy = Main.npc[i].Center - projectile.Center;
					float dist = (float)Math.Sqrt(newDistToEnemy.X * newDistToEnemy.X + newDistToEnemy.Y * newDistToEnemy.Y);
					if (dist < maxHomingDist){
						distToEnemy = newDistToEnemy;
						maxHomingDist = dist;
						foundEnemy = true;
					}
				}
			}
			if (foundEnemy){
				float dist = (float)Math.Sqrt(distToEnemy.X * distToEnemy.X + distToEnemy.Y * distToEnemy.Y);
				// Velocity is replaced, not blended. A target 100 pixels away gives speed 5, while
				// one 3 pixels away gives speed 3, which lands the projectile on its center. With
				// no target in range, the old velocity is kept.
				if (dist > 5f){ distToEnemy *= 5f / dist; }
				projectile.velocity = distToEnemy;
			}
			
			
			// Each tick there is a one-in-three chance to spawn semi-transparent fire dust.
			if (Main.rand.Next(3) == 0) {
				Dust.NewDust(projectile.position, projectile.width, projectile.height, DustID.Fire, projectile.velocity.X * 0.25f, projectile.velocity.Y * 0.25f, 150, default(Color), .7f);
			}
			
			// Animation
			projectile.frameCounter++;
			// Moves to the next of four frames every eight ticks.
			if (projectile.frameCounter >= 8){
				projectile.frameCounter = 0;
				projectile.frame = (projectile.frame + 1) % 4;
			}
		}
		
			
		public override void Kill(int timeLeft)
        {
		
			Main.PlaySound(Terraria.ID.SoundID.Item10, (int)projectile.position.X, (int)projectile.position.Y);
			for (int i = 0; i < 20; i++)
			{
				Dust dust = Dust.NewDustDirect(projectile.oldPosition, projectile.width, projectile.height, DustID.Fire, 10, 10, 0, default(Color), 1f);
				// Pull the dust halfway towards the projectile's center.
				dust.position = (dust.position + projectile.Center) / 2f;
				dust.noGravity = true;
			}
        }
    }
}
