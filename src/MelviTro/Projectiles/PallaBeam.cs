/*
 * A MetalBeam set up by the base SetDefaults, then given light 0.4 and dust type 144.
 */
using Terraria;
using Terraria.ModLoader;
using Terraria.ID;

namespace MelviTro.Projectiles
{
    public class PallaBeam : MetalBeam
    {
        public override void SetStaticDefaults()
        {
            base.DisplayName.SetDefault("PallaBeam");
        }

        public override void SetDefaults()
        {
			base.SetDefaults();
			base.projectile.light = 0.4f;
			dustType = 144;
        }
    }
}
