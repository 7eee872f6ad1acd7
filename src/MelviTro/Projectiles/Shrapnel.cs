using Terraria;
using Terraria.ModLoader;

namespace MelviTro.Projectiles
{
    public class Shrapnel : ModProjectile
    {
        public override void SetStaticDefaults()
        {
            base.DisplayName.SetDefault("Shrapnel");
        }

        public override void SetDefaults()
        {
            projectile.width = 6;
            projectile.height = 6;
            projectile.friendly = true;
            projectile.ranged = true;
            projectile.penetrate = 1;
            // A grenade's fragments fly for a little over half a second.
            projectile.timeLeft = 40;
        }

        public override void AI()
        {
            // Falls under gravity, turned along its flight.
            projectile.velocity.Y += 0.4f;
            projectile.rotation = projectile.velocity.ToRotation();
        }
    }
}
