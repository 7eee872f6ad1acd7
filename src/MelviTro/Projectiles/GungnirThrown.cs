/*
 * Defines a melee projectile that passes through tiles, hits up to three enemies, lasts 180 ticks,
 * and trails dust. It points along its velocity and accelerates toward the nearest enemy it is
 * allowed to chase.
 */
using Terraria;
using Terraria.ModLoader;
using Terraria.ID;

using System;
using Microsoft.Xna.Framework;

namespace MelviTro.Projectiles
{
    public class GungnirThrown : ModProjectile
    {

		public override void SetStaticDefaults()
		{
			base.DisplayName.SetDefault("GungnirThrown");
		}

		public override void SetDefaults()
		{
			base.projectile.width = 22;
			base.projectile.height = 22;
            base.projectile.friendly = true;
            base.projectile.hostile = false;
			base.projectile.melee = true;
			base.projectile.penetrate = 3;
			base.projectile.scale = 1.1f;
			base.projectile.timeLeft = 180;
			base.projectile.light = 0.5f;
			base.projectile.tileCollide = false;
			base.projectile.extraUpdates = 0;
		
		}

		public override void AI()
		{
			Dust.NewDust(base.projectile.position, base.projectile.width, base.projectile.height, 57, base.projectile.velocity.X * 0.1f, base.projectile.velocity.Y * 0.1f, 0, default(Color), 0.7f);
			
			base.projectile.rotation = base.projectile.velocity.ToRotation() + MathHelper.ToRadians(90f);
			
			Vector2 distToEnemy = Vector2.Zero;
			bool foundEnemy = false;
			// The 30000-pixel starting radius lets distant enemies qualify. Each closer match
			// lowers the radius, so the loop ends on the nearest one.
			float maxHomingDist = 30000f;
			for (int i=0; i<Main.maxNPCs; i++){
				if (Main.npc[i].CanBeChasedBy(this, false) && Main.npc[i].active && !Main.npc[i].dontTakeDamage && !Main.npc[i].friendly 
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
			// Steer towards the nearest enemy
			if (foundEnemy)
			{
				// The offset is normalized and then added, so velocity gains 1 per tick toward the
				// target; an enemy at (300, 400) adds (0.6, 0.8). Nothing in this method caps the
				// speed.
				float dist = (float)Math.Sqrt(distToEnemy.X * distToEnemy.X + distToEnemy.Y * distToEnemy.Y);
				if(dist > 1f)
                {
					distToEnemy /= dist;
                }
				projectile.velocity += distToEnemy;
			}
		}
    }
}
