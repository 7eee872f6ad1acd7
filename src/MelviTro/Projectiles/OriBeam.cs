/*
 * A MetalBeam set up by the base SetDefaults, then given light 0.5 and dust type 145.
 */
using Terraria;
using Terraria.ModLoader;
using Terraria.ID;

namespace MelviTro.Projectiles
{
    public class OriBeam : MetalBeam
    {
        public override void SetStaticDefaults()
        {
            base.DisplayName.SetDefault("OriBeam");
        }

        public override void SetDefaults()
        {
			base.SetDefaults();
			base.projectile.light = 0.5f;
			dustType = 145;
        }
    }
}
