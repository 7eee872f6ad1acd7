/*
 * Defines a melee beam that flies with its sprite turned along its velocity. It pulses in size and
 * transparency while trailing dust, deals one hit with no knockback, and bursts into dust with a
 * sound when it dies.
 */
using Terraria;
using Terraria.ID;
using Terraria.ModLoader;
using System;
using Microsoft.Xna.Framework;

namespace MelviTro.Projectiles
{
    public class AdaBeam : ModProjectile
    {
        public override void SetStaticDefaults()
        {
            DisplayName.SetDefault("AdaBeam");
        }

        public override void SetDefaults()
        {
            projectile.width = 16;
            projectile.height = 34;
            projectile.friendly = true;
            projectile.hostile = false;
            projectile.melee = true;
            // Penetrate 1 means the beam is removed after its first hit.
            projectile.penetrate = 1;
            // 600 ticks is ten seconds at sixty updates per second.
            projectile.timeLeft = 600;
            projectile.light = 0.6f;
            projectile.alpha = 125;
            projectile.ignoreWater = true;
            projectile.tileCollide = true;
            projectile.extraUpdates = 0;
            drawOffsetX = -19;
        }

        public override void ModifyHitNPC(NPC target, ref int damage, ref float knockback, ref bool crit, ref int hitDirection)
        {
            // Knockback is zeroed for every NPC this beam hits.
            knockback = 0;
        }

        public override void AI()
        {
            // The angle of the velocity plus about 45 degrees.
            projectile.rotation = (float)Math.Atan2(projectile.velocity.Y, projectile.velocity.X) + 0.785f;

            // localAI[0] is a phase flag: 0 shrinks and fades, 1 grows and turns solid. Starting
            // from alpha 125 and scale 1, the first tick gives alpha 120 and scale 0.98. Eight
            // phase-1 ticks then reach alpha 0 and scale 1.14, so the size oscillates between 0.98
            // and 1.14.
            if (projectile.localAI[0] == 0f)
            {
                projectile.scale -= 0.02f;
                projectile.alpha += 15;
                if (projectile.alpha >= 120)
                {
                    projectile.alpha = 120;
                    projectile.localAI[0] = 1f;
                }
            }
            else if (projectile.localAI[0] == 1f)
            {
                projectile.scale += 0.02f;
                projectile.alpha -= 15;
                if (projectile.alpha <= 0)
                {
                    projectile.alpha = 0;
                    projectile.localAI[0] = 0f;
                }
            }

            // Spawns one dust per tick, drifting at a tenth of the beam's velocity.
            Dust.NewDust(projectile.position, projectile.width, projectile.height, 218, projectile.velocity.X * 0.1f, projectile.velocity.Y * 0.1f, default, default, 0.7f);
        }

        public override void Kill(int timeLeft)
        {
            Main.PlaySound(SoundID.Item10, (int)projectile.position.X, (int)projectile.position.Y);

            // Spawns 20 dust at the last position, pulled halfway toward the center, at half speed
            // and without gravity.
            for (int i = 0; i < 20; i++)
            {
                Dust dust = Dust.NewDustDirect(projectile.oldPosition, projectile.width, projectile.height, 218, 10f, 0f, 0, default, 1f);
                dust.position = (dust.position + projectile.Center) / 2f;
                dust.velocity *= 0.5f;
                dust.noGravity = true;
            }
        }
    }
}
