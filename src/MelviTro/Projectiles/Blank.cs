/*
 * Defines an invisible, 1 by 1 friendly projectile that borrows a vanilla beam texture. Alpha 255
 * hides it, and a timeLeft of 1 makes it last a single tick.
 */
using Terraria;
using Terraria.ID;
using Terraria.ModLoader;

namespace MelviTro.Projectiles
{
    public class Blank : ModProjectile
    {
        public override string Texture => "Terraria/Projectile_" + ProjectileID.ShadowBeamFriendly;

        public override void SetDefaults()
        {
            projectile.width = 1;
            projectile.height = 1;
            projectile.alpha = 255;
            projectile.friendly = true;
            projectile.extraUpdates = 100;
            projectile.timeLeft = 1;
            projectile.penetrate = 0;
        }
    }
}
