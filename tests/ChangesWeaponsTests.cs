/*
 * Drives the mod's weapon changes through the player's ItemCheck. Each test restarts the host,
 * gives items into inventory slots, fires once or more, and checks the projectiles made, NPC life
 * and buffs, ammo stacks, item stats and tooltip text. Arm gives a gun and its ammo with the ammo
 * kind, shots and damage set by hand. Use deactivates every projectile before one ItemCheck, so
 * its list holds only that use's projectiles; UseOnce also demands exactly one.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MelviTro.Buffs;
using MelviTro.Projectiles;
using Microsoft.Xna.Framework;
using Terraria;
using Terraria.ID;
using Terraria.ModLoader;
using Xunit;

namespace Tests
{
    public class ChangesWeaponsTests
    {
        // The held gun and its ammo, with the vanilla data that the stand-in doesn't have: their ammo
        // kind, shots and the ammo's damage. The ammo item.
        private static Item Arm(int weapon, int useAmmo, int ammo, int ammoDamage = 0)
        {
            Item gun = Host.Give(weapon);
            gun.useAmmo = useAmmo;
            gun.shoot = ProjectileID.Bullet;
            gun.shootSpeed = 10f;
            // A stack of 10: one shot leaves the 9 that the ammo tests assert.
            Item item = Host.Give(ammo, 1, 10);
            item.ammo = useAmmo;
            // Every ammo shoots a plain Bullet, so any other type seen comes from the weapon's or
            // the ammo's redirect.
            item.shoot = ProjectileID.Bullet;
            item.damage = ammoDamage;
            return item;
        }

        // One use of the held item in a world without other projectiles; the projectiles it makes.
        private static List<Projectile> Use(Player player, bool rightClick = false)
        {
            foreach (Projectile projectile in Main.projectile)
                projectile.active = false;
            player.ItemCheck(rightClick);
            return Main.projectile.Where(p => p.active).ToList();
        }

        private static Projectile UseOnce(Player player, bool rightClick = false) => Use(player, rightClick).Single();

        [Fact]
        public void ItemsGetTheirNewStatsWhenMade()
        {
            Host.Start();

            // Checked right after Host.Give and before any use, so the values come from the item's
            // defaults.
            Item sword = Host.Give(ItemID.CobaltSword);
            Item leafBlower = Host.Give(ItemID.LeafBlower, 1);
            Item bow = Host.Give(ItemID.DaedalusStormbow, 2);

            Assert.Equal(new object[] { 39, 41, 22, ModContent.ProjectileType<CobaBeam>(), 8f }, new object[] { sword.damage, sword.useTime, sword.useAnimation, sword.shoot, sword.shootSpeed });
            Assert.Equal(new object[] { 31, 6, 6, 14f }, new object[] { leafBlower.damage, leafBlower.useTime, leafBlower.useAnimation, leafBlower.shootSpeed });
            Assert.Equal(new object[] { ModContent.ProjectileType<Starrow>(), AmmoID.Arrow, 34 }, new object[] { bow.shoot, bow.useAmmo, bow.damage });
        }

        [Fact]
        public void TheShroomiteHelmetAndAnAccessoryRaiseARangedWeaponsDamageAndKnockback()
        {
            Player player = Host.Start();
            Item gun = Host.Give(ItemID.OnyxBlaster);
            gun.ranged = true;
            gun.knockBack = 4f;
            player.armor[0].SetDefaults(ItemID.ShroomiteHelmet);
            player.armor[3].SetDefaults(3811);

            // (4 + 2.25) × 1.5 = 9.375: the flat 2.25 is added before the 1.5 multiplier.
            Assert.Equal(27, player.GetWeaponDamage(gun));
            Assert.Equal((4f + 2.25f) * 1.5f, player.GetWeaponKnockback(gun, gun.knockBack));
        }

        [Fact]
        public void AccessoriesCountInEverySlotAfterAnEmptyOneAndAFullSetIsNoFault()
        {
            Player player = Host.Start();
            Item arrow = Host.Give(ItemID.WoodenArrow, 1);
            arrow.ammo = AmmoID.Arrow;
            arrow.damage = 10;
            Item staff = Host.Give(ItemID.OpticStaff, 2);
            staff.summon = true;
            // Slot 3 is left empty, so the accessories from slot 4 on must still count.
            player.armor[4].SetDefaults(3812);
            player.armor[5].SetDefaults(ItemID.MagicQuiver);
            player.armor[6].SetDefaults(ItemID.FireGauntlet);
            NPC npc = Host.AddNPC();
            Host.Give(ItemID.CobaltSword);

            Assert.Equal(11, player.GetWeaponDamage(arrow));
            // (6.6 + 2) × 1.5 = 12.9, to three decimals.
            Assert.Equal((6.6f + 2f) * 1.5f, player.GetWeaponKnockback(staff, staff.knockBack), 3);
            player.ItemCheck();
            Assert.Contains(ModContent.BuffType<Heavyburn>(), npc.buffType);

            // With a Warrior Emblem in every slot from 3 on, the swing must still work and take
            // 1000 − 2 × 39 = 922, twice the Cobalt Sword's 39 damage from the stats test.
            for (int i = 3; i < player.armor.Length; i++)
                player.armor[i].SetDefaults(ItemID.WarriorEmblem);
            npc.immune[0] = 0;
            player.ItemCheck();
            Assert.Equal(1000 - 2 * 39, npc.life);
        }

        [Fact]
        public void TheRocketLauncherRightClickFiresARocketVAtDoubleDamage()
        {
            Player player = Host.Start();
            Item rockets = Arm(ItemID.RocketLauncher, AmmoID.Rocket, AmmoID.Rocket, 40);

            Projectile rocket = UseOnce(player, true);

            Assert.Equal(ModContent.ProjectileType<RocketV>(), rocket.type);
            // (55 + 40) × 2 = 190: the launcher's 55 and the rocket's 40 are summed, then doubled.
            // The stack drops from 10 to 9.
            Assert.Equal((55 + 40) * 2, rocket.damage);
            Assert.Equal(9, rockets.stack);
        }

        [Fact]
        public void AmmoIsRedirectedByTheWeaponThenBySilverBullets()
        {
            // Each case restarts the host, so every shot starts from a fresh player and world.
            Func<int, int, int, int> shot = (weapon, useAmmo, ammo) =>
            {
                Player player = Host.Start();
                Arm(weapon, useAmmo, ammo);
                return UseOnce(player).type;
            };

            Assert.Equal(ProjectileID.Bullet, shot(ItemID.ChainGun, AmmoID.Bullet, ItemID.MusketBall));
            // Musket balls shoot Bullet, which the Chain Gun leaves alone but the Sniper Rifle
            // turns into BulletHighVelocity. Silver Bullets from the same rifle end as
            // SilverBullet, so their rule wins over the rifle's.
            Assert.Equal(ProjectileID.BulletHighVelocity, shot(ItemID.SniperRifle, AmmoID.Bullet, ItemID.MusketBall));
            Assert.Equal(ModContent.ProjectileType<SilverBullet>(), shot(ItemID.SniperRifle, AmmoID.Bullet, ItemID.SilverBullet));
            Assert.Equal(ModContent.ProjectileType<Starrow>(), shot(ItemID.DaedalusStormbow, AmmoID.Arrow, ItemID.WoodenArrow));
        }

        [Fact]
        public void AmmoReservationKeepsTheAmmo()
        {
            Player player = Host.Start();
            Item bullets = Arm(ItemID.ChainGun, AmmoID.Bullet, ItemID.MusketBall);

            player.ItemCheck();
            Assert.Equal(9, bullets.stack);
            player.AddBuff(BuffID.AmmoReservation, 600);
            Host.Tick();
            // With the buff on for 600 ticks, this second shot must leave the stack at 9.
            player.ItemCheck();
            Assert.Equal(9, bullets.stack);

            // Not the Star Cannon's.
            Item stars = Arm(ItemID.StarCannon, AmmoID.FallenStar, ItemID.FallenStar);
            player.ItemCheck();
            // The buff is still on, yet the Star Cannon's fresh stack of 10 drops to 9.
            Assert.Equal(9, stars.stack);
        }

        [Fact]
        public void TridentsAndGungnirAreThrownOnRightClickAndStabOnLeftClick()
        {
            Player player = Host.Start();

            Item trident = Host.Give(ItemID.Trident);
            Projectile thrown = UseOnce(player, true);
            // The mode rewrites the item itself. A right click leaves the Trident with useTime 30
            // and a 22-damage throw; a left click leaves useTime 36 and a 14-damage stab.
            Assert.Equal(new[] { ModContent.ProjectileType<TridentThrown>(), 22, 30 }, new[] { thrown.type, thrown.damage, trident.useTime });
            Projectile stab = UseOnce(player);
            Assert.Equal(new[] { ProjectileID.Trident, 14, 36 }, new[] { stab.type, stab.damage, trident.useTime });
            Host.Give(ItemID.TitaniumTrident);
            Assert.Equal(new[] { ModContent.ProjectileType<TitaTridentThrown>(), 218 }, new[] { UseOnce(player, true).type, UseOnce(player).type });
            Host.Give(ItemID.Gungnir);
            Assert.Equal(new[] { ModContent.ProjectileType<GungnirThrown>(), ProjectileID.Gungnir }, new[] { UseOnce(player, true).type, UseOnce(player).type });
            Item launcher = Host.Give(ItemID.RocketLauncher);
            player.ItemCheck(true);
            // The Rocket Launcher's useTime also follows the click: 33 after a right click, 20
            // after a left.
            Assert.Equal(33, launcher.useTime);
            player.ItemCheck();
            Assert.Equal(20, launcher.useTime);
            Host.Give(ItemID.CobaltSword);
            // A sword has no right-click use, so ItemCheck reports false.
            Assert.False(player.ItemCheck(true));
        }

        /// <summary>
        /// Each pair pins a threshold between its two lives: Cobalt fires at 324 but not at 320,
        /// and Adamantite at 160 but not at 159. The Gold Broadsword fails even at 399, and Night's
        /// Edge fires at 1 life.
        /// </summary>
        [Theory]
        [InlineData(ItemID.CobaltSword, 324, true)]
        [InlineData(ItemID.CobaltSword, 320, false)]
        [InlineData(ItemID.AdamantiteSword, 160, true)]
        [InlineData(ItemID.AdamantiteSword, 159, false)]
        [InlineData(ItemID.GoldBroadsword, 399, false)]
        [InlineData(ItemID.NightsEdge, 1, true)]
        public void BeamSwordsFireOnlyAboveTheirShareOfLife(int sword, int life, bool fires)
        {
            Player player = Host.Start();
            Host.Give(sword);
            player.statLife = life;

            player.ItemCheck();

            Assert.Equal(fires, Main.projectile.Any(p => p.active && p.type == Main.LocalPlayer.HeldItem.shoot));
        }

        [Fact]
        public void TheGoldBroadswordsBeamDoesDoubleDamageAtFullLife()
        {
            Player player = Host.Start();
            Host.Give(ItemID.GoldBroadsword).damage = 13;

            // The 13 damage is doubled to 26 while life is at its starting value.
            Assert.Equal(26, UseOnce(player).damage);
        }

        [Fact]
        public void EachBeamSwordKeepsItsOwnThresholdForItsReadyCue()
        {
            Player player = Host.Start();
            player.statLife = 200;
            Host.Give(ItemID.CobaltSword, 0);
            Host.Give(ItemID.TitaniumSword, 1);
            player.selectedItem = 1;

            player.ItemCheck();
            // One tick short of the item time ending, there is no cue yet. The tick that ends it
            // makes 5 dusts of type 45, since 200 life is enough for the Titanium Sword.
            Host.Tick(player.itemTime - 1);
            Assert.Equal(0, Host.Dusts(45));
            Host.Tick();
            Assert.Equal(5, Host.Dusts(45));
            player.selectedItem = 0;
            player.itemTime = 1;
            // After the switch to the Cobalt Sword, whose threshold lies above 320, its use time
            // ends at 200 life with no new dust.
            Host.Tick();
            Assert.Equal(5, Host.Dusts(45));
        }

        [Fact]
        public void SpecialShotsComeWithTheirExtraProjectiles()
        {
            Player player = Host.Start();
            Item bubbleGun = Host.Give(ItemID.BubbleGun);
            bubbleGun.shoot = ProjectileID.Bullet;
            bubbleGun.shootSpeed = 8f;
            player.ItemCheck();
            Host.Give(ItemID.CursedFlames).shoot = ProjectileID.CursedFlameFriendly;
            player.ItemCheck();
            Host.Give(ItemID.StaffofEarth).shoot = ProjectileID.BoulderStaffOfEarth;
            player.ItemCheck();

            // Host.Made counts over all three uses. The Bubble Gun adds one BigBubble to its
            // Bullet. Cursed Flames adds a CursedFlamethrower at (7, 0) beside its flame, which
            // flies within 40° of straight right. The Staff of Earth adds two or three LittleRocky
            // beside its boulder.
            Assert.Single(Host.Made(ModContent.ProjectileType<BigBubble>()));
            Assert.Single(Host.Made(ProjectileID.Bullet));
            Assert.Equal(new Vector2(7f, 0f), Host.Made(ModContent.ProjectileType<CursedFlamethrower>()).Single().velocity);
            Vector2 flame = Host.Made(ProjectileID.CursedFlameFriendly).Single().velocity;
            Assert.InRange(Math.Abs(flame.ToRotation()), 0.0, MathHelper.ToRadians(40));
            Assert.InRange(Host.Made(ModContent.ProjectileType<LittleRocky>()).Count, 2, 3);
            Assert.Single(Host.Made(ProjectileID.BoulderStaffOfEarth));
        }

        [Fact]
        public void EverySeventhHeatRayShotAddsASphereOfTenTimesTheDamage()
        {
            Player player = Host.Start();
            Item heatRay = Host.Give(ItemID.HeatRay);
            heatRay.shoot = ProjectileID.Bullet;
            heatRay.damage = 10;
            List<int> withSphere = new List<int>();

            for (int shot = 0; shot < 14; shot++)
                if (Use(player).Any(p => p.type == ModContent.ProjectileType<HeatSphere>() && p.damage == 100))
                    withSphere.Add(shot);

            // 10 × 10 = 100 marks the tenfold sphere. Fourteen shots show it exactly twice, 7
            // apart, so the shot count carries across uses.
            Assert.Equal(2, withSphere.Count);
            Assert.Equal(7, withSphere[1] - withSphere[0]);
        }
        [Fact]
        public void TheChristmasTreeSwordThrowsDecorationsAndSometimesAStarInsteadOfItsShot()
        {
            int stars = 0;
            for (int seed = 0; seed < 12; seed++)
            {
                Player player = Host.Start(seed);
                Host.Give(ItemID.ChristmasTreeSword).shoot = ProjectileID.Bullet;

                List<Projectile> made = Use(player);

                int star = made.Count(p => p.type == ModContent.ProjectileType<Star1>());
                Assert.Equal(2, made.Count(p => p.type == ModContent.ProjectileType<LightsLong>()));
                // Each use makes 2 LightsLong and 4 of type 335 in a total of 8, plus one more
                // when a star comes.
                Assert.Equal(4, made.Count(p => p.type == 335));
                Assert.Equal(8 + star, made.Count);
                stars += star;
            }
            // Over 12 seeds, the star has to come at least once but not on every use.
            Assert.InRange(stars, 1, 11);
        }

        [Fact]
        public void TheHorsemansBladeCallsAPumpkinHalfAScreenAway()
        {
            Player player = Host.Start();
            Host.Give(ItemID.TheHorsemansBlade);

            Projectile jack = Use(player).Single(p => p.type == ModContent.ProjectileType<FlaminJack>());

            // Measured from the player's position, not its centre: the jack's centre is half the
            // logic screen width and half its height away, and it moves at (3, 3).
            Assert.Equal(Main.LogicCheckScreenWidth / 2, Math.Abs(jack.Center.X - player.position.X));
            Assert.Equal(Main.LogicCheckScreenHeight / 2, Math.Abs(jack.Center.Y - player.position.Y));
            Assert.Equal(new Vector2(3f, 3f), jack.velocity);
        }

        [Fact]
        public void TheKeybrandHitsMimicsThreeTimesAsHard()
        {
            Player player = Host.Start();
            Host.Give(ItemID.Keybrand).damage = 30;
            NPC mimic = Host.AddNPC(type: NPCID.Mimic);
            NPC other = Host.AddNPC();

            player.ItemCheck();

            // Both NPCs take the one swing: the Mimic loses 3 × 30 = 90, the other NPC 30.
            Assert.Equal(1000 - 90, mimic.life);
            Assert.Equal(1000 - 30, other.life);
        }

        [Fact]
        public void SwordHitsBurnCallBeesAndPayCoins()
        {
            Player player = Host.Start();
            NPC npc = Host.AddNPC();

            Host.Give(ItemID.FieryGreatsword).damage = 10;
            player.ItemCheck();
            Host.Give(ItemID.BeeKeeper).damage = 10;
            // Each swing leaves the NPC immune, so slot 0 is cleared before the next sword can
            // hit.
            npc.immune[0] = 0;
            player.ItemCheck();
            Host.Give(ItemID.Cutlass).damage = 47;
            npc.immune[0] = 0;
            player.ItemCheck();

            Assert.Contains(ModContent.BuffType<Heavyburn>(), npc.buffType);
            // Two Large Bees come at twice the 10 damage, and the Cutlass's hit leaves 4 silver
            // coins as items.
            Assert.Equal(new[] { 20, 20 }, Host.Made(ModContent.ProjectileType<LargeBee>()).Select(b => b.damage));
            Assert.Equal(4, Main.item.Where(i => i.active && i.type == ItemID.SilverCoin).Sum(i => i.stack));
        }

        [Fact]
        public void InHardmodeOneLockBoxInEightGivesAKeybrand()
        {
            Player player = Host.Start();
            Func<int> keybrands = () => Main.item.Count(i => i.active && i.type == ItemID.Keybrand);

            for (int i = 0; i < 80; i++)
                ItemLoader.OpenVanillaBag("lockBox", player, ItemID.LockBox);
            Assert.Equal(0, keybrands());
            Main.hardMode = true;
            for (int i = 0; i < 80; i++)
                ItemLoader.OpenVanillaBag("bossBag", player, 0);
            Assert.Equal(0, keybrands());
            for (int i = 0; i < 400; i++)
                ItemLoader.OpenVanillaBag("lockBox", player, ItemID.LockBox);
            // At one in eight, 400 boxes give 50 on average, and 30 to 70 allows for the spread.
            // Before hardmode, and from boss bags, none come.
            Assert.InRange(keybrands(), 30, 70);
        }

        [Fact]
        public void TooltipsTellOfTheChanges()
        {
            Host.Start();

            List<TooltipLine> keybrand = ItemLoader.ModifyTooltips(Host.Give(ItemID.Keybrand), new[] { "ItemName", "Knockback" }, new[] { "Keybrand", "Average knockback" });
            List<TooltipLine> flames = ItemLoader.ModifyTooltips(Host.Give(ItemID.CursedFlames), new[] { "Tooltip0" }, new[] { "Casts unholy fire balls" });

            // The Keybrand's two new lines are appended to the Knockback line with newlines, and
            // ItemName is left as it is. The Cursed Flames' Tooltip0 is replaced.
            Assert.Equal(new[] { "Keybrand", "Average knockback\nCan open most chests\nExtremely effective against Mimics" }, keybrand.Select(l => l.text));
            Assert.Equal("Fires a cursed inferno", flames.Single().text);
        }
    }
}
