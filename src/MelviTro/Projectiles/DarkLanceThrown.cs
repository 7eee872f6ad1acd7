using Terraria;
using Terraria.ID;
using Terraria.ModLoader;
using Microsoft.Xna.Framework;

namespace MelviTro.Projectiles
{
    public class DarkLanceThrown : ModProjectile
    {
        // Number of ticks the lance flies straight before it starts to drop.
        private const int MAX_TICKS = 45;

        public override void SetStaticDefaults()
        {
            base.DisplayName.SetDefault("DarkLanceThrown");
        }

        public override void SetDefaults()
        {
            projectile.width = 20; // The width of projectile hitbox
            projectile.height = 20; // The height of projectile hitbox

            projectile.friendly = true; // Can the projectile deal damage to enemies?
            projectile.melee = true; // Is the projectile shoot by a melee weapon?
            projectile.scale = 1.1f; // Scale of projectile.

            projectile.penetrate = -1; // How many npcs will the projectile hit before it dies, -1 is infinite penetrate.
            projectile.alpha = 0; // Sets the alpha/opacity of the projectile. Lower is more visible, higher is transparent.

            // usesLocalNPCImmunity gives each npc its own hit cooldown; -1 lets the projectile hit each npc only once
            projectile.usesLocalNPCImmunity = true;
            projectile.localNPCHitCooldown = -1;
        }
        /// <summary>
        /// Tile collisions use a 10x10 box, smaller than the 20x20 hit box, so the lance can pass
        /// narrow gaps.
        /// </summary>
        public override bool TileCollideStyle(ref int width, ref int height, ref bool fallThrough)
        {
            width = height = 10; // Smaller hitbox for tile collisions
            return true;
        }

        public override bool? Colliding(Rectangle projHitbox, Rectangle targetHitbox)
        {
            // Shrinks targets larger than 8 pixels by an eighth of their size on each side; a
            // 64-wide target loses 8 per side, 48 wide.
            if (targetHitbox.Width > 8 && targetHitbox.Height > 8)
                targetHitbox.Inflate(-targetHitbox.Width / 8, -targetHitbox.Height / 8);

            return projHitbox.Intersects(targetHitbox);
        }

        public override void Kill(int timeLeft)
        {
            Main.PlaySound(SoundID.Dig, (int)projectile.position.X, (int)projectile.position.Y, 1, 1f, 0f);

            Vector2 dustPos = projectile.position;
            // Unit vector pointing along the lance shaft, undoing the 90 degree sprite offset
            // added in AI.
            Vector2 shaftDirection = (projectile.rotation - MathHelper.ToRadians(90f)).ToRotationVector2();
            dustPos += shaftDirection * 16f;

            for (int i = 0; i < 20; i++)
            {
                Dust dust = Dust.NewDustDirect(dustPos, projectile.width, projectile.height, 173, 0f, 0f, 0, default(Color), 1f);
                dust.position = (dust.position + projectile.Center) / 2f;
                dust.velocity = dust.velocity + shaftDirection * 2f;
                dust.velocity -= dust.velocity * 0.5f;
                dust.noGravity = true;
                // Each dust steps 8 pixels back along the shaft, so 20 of them spread along the
                // lance length.
                dustPos -= shaftDirection * 8f;
            }
        }

        /// <summary>
        /// The flight tick count, held in ai[1].
        /// </summary>
        public int FlightTicks
        {
            get => (int)projectile.ai[1];
            set => projectile.ai[1] = value;
        }

        public override void AI()
        {
            // Every AI frame, we will increment the ai_1 field by 1, up to the maximum number of frames defined in MAX_TICKS.
            FlightTicks++;
            // Clamped at MAX_TICKS so the counter stops growing while the drop keeps applying
            // every tick.
            if (FlightTicks >= MAX_TICKS)
            {
                FlightTicks = MAX_TICKS;

                // After that, the projectile slows down horizontally and falls.
                projectile.velocity.X *= 0.999f;
                projectile.velocity.Y += 0.27f;
            }

            // Finally, we'll update the rotation of our projectile to make it face the direction it's flying in. Remember to offset the rotation by 90 degrees to compensate for the sprite's rotation.
            projectile.rotation = projectile.velocity.ToRotation() + MathHelper.ToRadians(90f);
        }
    }
}
