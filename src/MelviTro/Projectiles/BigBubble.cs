/*
 * Defines a 40 by 40 magic projectile driven by vanilla AI style 1. It hits one target, lasts up
 * to 600 ticks and dies on tiles.
 */
using Terraria;
using Terraria.ModLoader;

namespace MelviTro.Projectiles
{
    public class BigBubble : ModProjectile
    {
        public override void SetStaticDefaults()
        {
            DisplayName.SetDefault("BigBubble");
        }

        public override void SetDefaults()
        {
            projectile.width = 40;
            projectile.height = 40;
            // The movement comes from this built-in AI style instead of an AI override.
            projectile.aiStyle = 1;
            projectile.friendly = true;
            projectile.magic = true;
            projectile.penetrate = 1;
            projectile.timeLeft = 600;
            projectile.ignoreWater = true;
            projectile.tileCollide = true;
            projectile.extraUpdates = 0;
        }
    }
}
