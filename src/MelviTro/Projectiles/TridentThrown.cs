using Terraria.ModLoader;

namespace MelviTro.Projectiles
{
    /// <summary>
    /// Thrown as DarkLanceThrown: a straight flight, then the drop, each NPC hit once, dust in Kill.
    /// </summary>
    public class TridentThrown : DarkLanceThrown
    {
        public override void SetStaticDefaults()
        {
            base.DisplayName.SetDefault("TridentThrown");
        }
    }
}
