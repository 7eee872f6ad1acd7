using Terraria;
using Terraria.ModLoader;

using Microsoft.Xna.Framework;

namespace MelviTro.Buffs
{
    /// <summary>
    /// A debuff that makes an NPC lose life as the game's burns do: positive regeneration is cut to 0,
    /// then lifeRegen falls by lifeLoss each tick, and the host takes one life for every 120 of it.
    /// Each debuff sets lifeLoss and its dustType.
    /// </summary>
    public abstract class DamageOverTime : ModBuff
    {
        protected int lifeLoss;
        protected int dustType;

        public override void Update(NPC npc, ref int buffIndex)
        {
            if (npc.lifeRegen > 0)
            {
                npc.lifeRegen = 0;
            }
            npc.lifeRegen -= lifeLoss;

            Dust dust = Dust.NewDustDirect(npc.position, npc.width, npc.height, dustType, npc.velocity.X * 0.4f, -2f, 100, default(Color), 1.5f);
            dust.noGravity = true;
        }
    }
}
