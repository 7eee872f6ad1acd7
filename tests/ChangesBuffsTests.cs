/*
 * Puts Archery and Panic on the player for 60 ticks and runs one tick. It then checks the arrow
 * and overall damage multipliers the mod leaves, and the tip texts ModifyBuffTip writes into empty
 * strings.
 */
using Terraria;
using Terraria.ID;
using Terraria.ModLoader;
using Xunit;

namespace Tests
{
    public class ChangesBuffsTests
    {
        [Fact]
        public void ArcheryAndPanicChangeTheDamageEachTickAndTheirTips()
        {
            Player player = Host.Start();
            player.AddBuff(BuffID.Archery, 60);
            player.AddBuff(BuffID.Panic, 60);

            Host.Tick();

            Assert.Equal(0.92f, player.arrowDamage, 4);
            Assert.Equal(1.25f, player.allDamage, 4);
            string archery = "", panic = "";
            int rare = 0;
            BuffLoader.ModifyBuffTip(BuffID.Archery, ref archery, ref rare);
            BuffLoader.ModifyBuffTip(BuffID.Panic, ref panic, ref rare);
            Assert.Equal("10% increased arrow damage, 20% increased arrow speed", archery);
            Assert.Equal("Movement speed and damage increased", panic);
        }
    }
}
