/*
 * A small friendly drop that falls with no speed cap and poisons each NPC it hits. It dies after
 * one hit, a tile or 300 ticks.
 */
using Terraria;
using Terraria.ModLoader;
using Terraria.ID;

namespace MelviTro.Projectiles
{
    public class ToxicDrop : ModProjectile
    {
        public override void SetStaticDefaults()
        {
            base.DisplayName.SetDefault("ToxicDrop");
        }

        public override void SetDefaults()
        {
            projectile.width = 8;
            projectile.height = 8;
            projectile.friendly = true;
            projectile.penetrate = 1;
            projectile.timeLeft = 300;
        }

        public override void AI()
        {
            // Falls under gravity.
            projectile.velocity.Y += 0.2f;
        }

        public override void OnHitNPC(NPC target, int damage, float knockback, bool crit)
        {
            // 300 ticks gives five seconds of Poisoned per hit.
            target.AddBuff(BuffID.Poisoned, 300);
        }
    }
}
