/*
 * Makes a smaller, ranged copy of the vanilla Mechanical Piranha. It keeps the cloned settings but
 * overrides size, lifetime and hit cooldown. Its PreAI only turns the sprite along its velocity
 * and cycles animation frames.
 */
using System;
using Terraria;
using Terraria.ID;
using Terraria.ModLoader;

namespace MelviTro.Projectiles
{
    public class BabyMechanicalPiranha : ModProjectile
    {
        public override void SetStaticDefaults()
        {
            Main.projFrames[projectile.type] = 4;
            DisplayName.SetDefault("BabyMechanicalPiranha");
        }

        public override void SetDefaults()
        {
            projectile.CloneDefaults(ProjectileID.MechanicalPiranha);
            projectile.penetrate = 2;
            projectile.height = 26;
            projectile.width = 30;
            projectile.alpha = 0;
            projectile.timeLeft = 600;
            projectile.ranged = true;
            projectile.scale = 0.8f;
            projectile.tileCollide = false;
            // Each instance tracks its own immunity per NPC, so it can hit the same NPC again
            // after 12 ticks, until its two penetrations are used.
            projectile.usesLocalNPCImmunity = true;
            projectile.localNPCHitCooldown = 12;
        }

        public override bool PreAI()
        {
            // When moving left the sprite is flipped, so the angle is taken from the negated
            // velocity to keep it upright.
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
            projectile.frameCounter++;
            // Advances one frame every 8 ticks and wraps from 3 to 0, matching the 4 frames set in
            // projFrames.
            if (projectile.frameCounter >= 8)
            {
                projectile.frameCounter = 0;
                projectile.frame = (projectile.frame + 1) % 4;
            }
            // Returning false skips the AI copied from the Mechanical Piranha.
            return false;
        }
    }
}
