/*
 * Exercises the mod's projectile changes through the host. Each test restarts it with Host.Start,
 * spawns vanilla or mod projectiles and NPCs, runs ticks, and reads stats, NPC life and buffs, or
 * the projectiles counted by Host.Made. Friendly makes a spawned projectile able to hit, since the
 * host's hit pass runs only for friendly projectiles with damage. PlaceChest lays chest tiles for
 * the Keybrand tests. Random outcomes are checked by ranges or fixed seeds.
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
    public class ChangesProjectilesTests
    {
        // A vanilla projectile made to hit, which the stand-in has no data for.
        private static Projectile Friendly(int type, Vector2 center, int damage)
        {
            Projectile projectile = Host.Spawn(type, center, Vector2.Zero, damage);
            // It has to be set after the spawn, because the SetDefaults inside it resets every
            // field.
            projectile.friendly = true;
            return projectile;
        }

        // A 2x2 chest of the style with its top-left tile at 10, 40.
        private static void PlaceChest(int style)
        {
            for (int x = 0; x < 2; x++)
                for (int y = 0; y < 2; y++)
                {
                    Tile tile = Main.tile[10 + x, 40 + y];
                    tile.active(true);
                    tile.type = TileID.Containers;
                    // Each style takes 36 px of the sheet and each tile column 18 px: style 2
                    // gives frameX 72 and 90 for the left and right tiles, and frameY 0 and 18 for
                    // top and bottom.
                    tile.frameX = (short)(style * 36 + x * 18);
                    tile.frameY = (short)(y * 18);
                }
        }

        [Fact]
        public void TheKeybrandUnlocksALockedGoldOrShadowChestFromAnyOfItsTiles()
        {
            Host.Start();
            Host.Give(ItemID.Keybrand);

            foreach (int style in new[] { 2, 4 })
                for (int clicked = 0; clicked < 4; clicked++)
                {
                    PlaceChest(style);
                    // clicked 0..3 walks the four tiles: 0 → (10,40), 1 → (11,40), 2 → (10,41), 3
                    // → (11,41). PlaceChest relays the locked chest before each click.
                    TileLoader.RightClick(10 + clicked % 2, 40 + clicked / 2);
                    // Unlocking moves every tile one style back: style 2 (72/90) becomes 36/54,
                    // and style 4 (144/162) becomes 108/126.
                    int unlocked = (style - 1) * 36;
                    Assert.Equal(new[] { unlocked, unlocked + 18, unlocked, unlocked + 18 }, new[] { Main.tile[10, 40].frameX, Main.tile[11, 40].frameX, Main.tile[10, 41].frameX, Main.tile[11, 41].frameX }.Select(f => (int)f));
                }
        }

        [Fact]
        public void OtherItemsUnlockNothingAndTheKeybrandLeavesOtherChestsAlone()
        {
            Host.Start();
            Host.Give(ItemID.CobaltSword);
            PlaceChest(2);
            // With a Cobalt Sword held, the style-2 chest must stay locked. With the Keybrand, a
            // style-3 chest's bottom-right frameX must stay 3 × 36 + 18 = 126, as PlaceChest left
            // it.
            TileLoader.RightClick(11, 41);
            Assert.True(Chest.isLocked(10, 40));

            Host.Give(ItemID.Keybrand);
            PlaceChest(3);
            TileLoader.RightClick(11, 41);
            Assert.Equal(3 * 36 + 18, Main.tile[11, 41].frameX);
        }

        [Fact]
        public void VanillaProjectilesGetTheirNewStats()
        {
            Host.Start();

            // Spawned but never ticked, so the asserted values come from the SetDefaults hooks
            // alone.
            Projectile petal = Host.Spawn(ProjectileID.FlowerPowPetal, new Vector2(400f, 400f), Vector2.Zero);
            Projectile partisan = Host.Spawn(ProjectileID.ChlorophytePartisan, new Vector2(400f, 400f), Vector2.Zero);
            Projectile bullet = Host.Spawn(ProjectileID.CursedBullet, new Vector2(400f, 400f), Vector2.Zero);

            Assert.Equal(new object[] { -1, true, 10 }, new object[] { petal.penetrate, petal.usesLocalNPCImmunity, petal.localNPCHitCooldown });
            Assert.Equal(new[] { 60, 43 }, new[] { partisan.width, partisan.height });
            Assert.Equal(new object[] { 5, 1, true, -1 }, new object[] { bullet.penetrate, bullet.extraUpdates, bullet.usesLocalNPCImmunity, bullet.localNPCHitCooldown });
            Assert.Equal(new[] { 3f, 12f, 220f, 297f, 330f }, new[] { ProjectileID.Sets.YoyosLifeTimeMultiplier[546], ProjectileID.Sets.YoyosLifeTimeMultiplier[554], ProjectileID.Sets.YoyosMaximumRange[546], ProjectileID.Sets.YoyosMaximumRange[554], ProjectileID.Sets.YoyosMaximumRange[553] });
        }

        [Fact]
        public void AFlailHitsWithItsWiderHitboxAndMakesItsTargetDecay()
        {
            Host.Start();
            NPC npc = Host.AddNPC(500f, 960f);

            Friendly(ProjectileID.BallOHurt, new Vector2(470f, 900f), 10);
            Host.Tick();

            // 990 is exactly one hit of the 10 damage, taking the 1000 starting life that the
            // other tests count from.
            Assert.Equal(990, npc.life);
            Assert.Contains(ModContent.BuffType<Decay>(), npc.buffType);
        }

        [Fact]
        public void VanillaProjectilesFlyAsChanged()
        {
            Host.Start();
            Host.AddNPC(600f, 500f);

            Projectile flask = Host.Spawn(ProjectileID.ToxicFlask, new Vector2(300f, 300f), Vector2.Zero);
            Projectile spores = Host.Spawn(ProjectileID.SporeCloud, new Vector2(300f, 300f), Vector2.Zero, 20);
            Projectile homing = Host.Spawn(706, new Vector2(400f, 480f), Vector2.Zero);
            // After ten ticks the flask's scale matches a ×1.004 growth each tick (1.004^10 ≈
            // 1.0407). The spore cloud ends at 17 of its 20 damage, and type 706 ends flying right
            // at exactly 9 px a tick.
            Host.Tick(10);

            Assert.Equal((float)Math.Pow(1.004, 10), flask.scale, 4);
            Assert.Equal(17, spores.damage);
            Assert.Equal(new Vector2(9f, 0f), homing.velocity);
        }

        [Fact]
        public void AFlowerPowPetalTurnsOnceATickTowardTheNearestNpcOnly()
        {
            Host.Start();
            Vector2 start = new Vector2(1000f, 500f);
            // Old velocity weighted 24 to one, plus a pull of 10 to the left, scaled back to speed
            // 10: (−10, −240) normalized × 10 ≈ (−0.416, −9.991).
            Vector2 expected = Vector2.Normalize(new Vector2(0f, -10f) * 24f + new Vector2(-10f, 0f)) * 10f;
            Host.AddNPC(start.X + 250f, start.Y + 20f);
            // The NPC 100 px to the left is nearer than the one 250 px to the right, so the pull
            // goes left.
            Host.AddNPC(start.X - 100f, start.Y + 20f);

            Projectile petal = Host.Spawn(ProjectileID.FlowerPowPetal, start, new Vector2(0f, -10f));
            Host.Tick();
            Assert.Equal(expected.X, petal.velocity.X, 3);
            Assert.Equal(expected.Y, petal.velocity.Y, 3);

            petal.Kill();
            // Both new NPCs are farther away than the left one. X must still match the one-pull
            // turn, so only the nearest NPC pulls, and only once a tick.
            Host.AddNPC(start.X + 280f, start.Y + 20f);
            Host.AddNPC(start.X + 290f, start.Y + 20f);
            petal = Host.Spawn(ProjectileID.FlowerPowPetal, start, new Vector2(0f, -10f));
            Host.Tick();
            Assert.Equal(expected.X, petal.velocity.X, 3);
        }

        [Fact]
        public void MinesStopOnTilesMeteorShotsWeakenAndMagicMissilesGoOn()
        {
            Host.Start();

            Projectile mine = Host.Spawn(ProjectileID.ProximityMineI, new Vector2(300f, 950f), new Vector2(3f, 12f));
            Projectile meteor = Host.Spawn(ProjectileID.MeteorShot, new Vector2(400f, 950f), new Vector2(0f, 12f), 40);
            Projectile missile = Host.Spawn(ProjectileID.MagicMissile, new Vector2(500f, 950f), new Vector2(0f, 12f));
            // Projectile.UpdateOnce kills a projectile whose velocity a tile changed when
            // OnTileCollide returns true. The asserts expect that for the meteor shot, but not for
            // the mine, which is left at rest, or the missile.
            Host.Tick();

            Assert.True(mine.active);
            Assert.Equal(Vector2.Zero, mine.velocity);
            Assert.False(meteor.active);
            Assert.Equal(35, meteor.damage);
            Assert.True(missile.active);
        }

        [Fact]
        public void SwordBeamsHitTwiceAsHardAndCrystalsPierceHalfTheDefense()
        {
            Host.Start();
            Main.LocalPlayer.armorPenetration = 10;
            NPC[] npcs = { Host.AddNPC(300f), Host.AddNPC(500f), Host.AddNPC(700f) };
            foreach (NPC npc in npcs)
                npc.defense = 30;

            Friendly(ProjectileID.SwordBeam, npcs[0].Center, 30);
            Friendly(ProjectileID.CrystalStorm, npcs[1].Center, 20);
            Projectile bullet = Friendly(ProjectileID.BulletHighVelocity, npcs[2].Center, 20);
            NPC knocked = Host.AddNPC(1100f);
            Projectile staff = Friendly(698, knocked.Center, 20);
            Host.Tick();

            // The bullet's 20 against defense 30 loses 20 − 15 = 5, which reads as damage less
            // half the defense. By the same reading, the sword beam's 30 doubled to 60 loses 60 −
            // 15 = 45.
            Assert.Equal(new[] { 1000 - 45, 1000 - 15, 1000 - 5 }, npcs.Select(n => n.life));
            // HitNPCs kills a projectile once its penetrate counts down to 0.
            Assert.False(bullet.active);
            // Type 698 knocks back twice as hard each hit, and its own knockback stays.
            Assert.Equal(new[] { 4f, 2f }, new[] { knocked.velocity.X, staff.knockBack });
        }

        [Fact]
        public void EveryFifteenthHitOfType481IsTenfold()
        {
            Host.Start();
            NPC npc = Host.AddNPC();
            npc.lifeMax = npc.life = 100000;
            List<int> tenfold = new List<int>();

            for (int hit = 0; hit < 30; hit++)
            {
                int life = npc.life;
                // HitNPCs skips an NPC whose immune[owner] is above zero and sets it to 10 after a
                // hit, so each round clears slot 0 to let the new projectile hit.
                npc.immune[0] = 0;
                Friendly(481, npc.Center, 10);
                Host.Tick();
                // A tenfold hit takes 10 × 10 = 100 life. Each round fires a new projectile, so
                // the count that makes every fifteenth hit tenfold must outlive each projectile.
                if (life - npc.life == 100)
                    tenfold.Add(hit);
            }

            Assert.Equal(2, tenfold.Count);
            Assert.Equal(15, tenfold[1] - tenfold[0]);
        }

        [Fact]
        public void FlamesBurnAndShortenTheImmunityTheDaybreakRarelyOmegaburns()
        {
            // Seed 3 fixes the random draws, so the Omegaburn count comes out the same on every
            // run.
            Host.Start(seed: 3);
            NPC burnt = Host.AddNPC(300f);
            NPC[] speared = Enumerable.Range(0, 36).Select(i => Host.AddNPC(500f + 40f * i)).ToArray();

            Friendly(ProjectileID.Flames, burnt.Center, 10);
            foreach (NPC npc in speared)
                Friendly(ProjectileID.Daybreak, npc.Center, 10);
            Host.Tick();

            Assert.Contains(ModContent.BuffType<Heavyburn>(), burnt.buffType);
            // A hit by the default path sets immune[owner] to 10; the Flames' hit leaves 4
            // instead.
            Assert.Equal(4, burnt.immune[0]);
            // Thirty-six spears, each on its own NPC 40 px apart. A range of 1 to 8 Omegaburns
            // checks a rare chance without pinning its rate.
            Assert.InRange(speared.Count(n => n.buffType.Contains(ModContent.BuffType<Omegaburn>())), 1, 8);
        }

        [Fact]
        public void OnlyAnAnchorsFirstHitCallsDownSixBolts()
        {
            Host.Start();
            NPC npc = Host.AddNPC();
            Projectile anchor = Friendly(ProjectileID.Anchor, npc.Center, 10);
            // A penetrate of −1 never counts down in HitNPCs, so the anchor lives through both
            // hits.
            anchor.penetrate = -1;

            Host.Tick();
            List<Projectile> bolts = Host.Made(ModContent.ProjectileType<LightningBolt>());
            Assert.Equal(6, bolts.Count);
            // Each bolt has three times the anchor's 10 damage and keeps the anchor's Y in
            // localAI[1], the value the last test sets by hand.
            Assert.All(bolts, b => Assert.Equal(new[] { 30f, anchor.position.Y }, new[] { b.damage, b.localAI[1] }));
            npc.immune[0] = 0;
            Host.Tick();
            // Host.Made counts every bolt made so far. The count stays at 6 after a second hit and
            // reaches 12 after a new anchor's first hit, so the one-time call belongs to each
            // anchor.
            Assert.Equal(6, Host.Made(ModContent.ProjectileType<LightningBolt>()).Count);

            anchor.Kill();
            npc.immune[0] = 0;
            Friendly(ProjectileID.Anchor, npc.Center, 10);
            Host.Tick();
            Assert.Equal(12, Host.Made(ModContent.ProjectileType<LightningBolt>()).Count);
        }

        [Fact]
        public void ABoneArrowBreaksIntoOneOrTwoBonesAtFortyPercentDamage()
        {
            Host.Start();

            // Kill alone runs the Kill hooks that break the arrow; 40% of 50 is 20 for each bone.
            Host.Spawn(ProjectileID.BoneArrow, new Vector2(500f, 500f), new Vector2(5f, 0f), 50).Kill();

            List<Projectile> bones = Host.Made(ModContent.ProjectileType<Bone>());
            Assert.InRange(bones.Count, 1, 2);
            Assert.All(bones, b => Assert.Equal(20, b.damage));
        }

        [Fact]
        public void FlasksGrenadesAndHolyArrowsLeaveTheirProjectilesWhenTheyDie()
        {
            Host.Start();

            Projectile flask = Host.Spawn(ProjectileID.ToxicFlask, new Vector2(300f, 300f), Vector2.Zero, 30);
            // Set before Kill so the drops show they copy the flask's scale; their 20 damage is
            // two thirds of the flask's 30.
            flask.scale = 1.5f;
            flask.Kill();
            Host.Spawn(ProjectileID.GrenadeI, new Vector2(400f, 300f), Vector2.Zero, 40).Kill();
            Projectile arrow = Host.Spawn(ProjectileID.HolyArrow, new Vector2(500f, 700f), Vector2.Zero, 50);
            arrow.Kill();

            List<Projectile> drops = Host.Made(ModContent.ProjectileType<ToxicDrop>());
            Assert.Equal(3, drops.Count);
            Assert.All(drops, d => Assert.Equal(new[] { 20f, 1.5f }, new[] { d.damage, d.scale }));
            List<Projectile> shrapnel = Host.Made(ModContent.ProjectileType<Shrapnel>());
            // Shrapnel takes a quarter of the grenade's 40. The Hallow Star takes 80% of the
            // arrow's 50, with ai[0] set to 1 and the arrow's Y in ai[1].
            Assert.InRange(shrapnel.Count, 4, 5);
            Assert.All(shrapnel, s => Assert.Equal(10, s.damage));
            Projectile star = Host.Made(ProjectileID.HallowStar).Single();
            Assert.Equal(new[] { 40f, 1f, arrow.position.Y }, new[] { star.damage, star.ai[0], star.ai[1] });
        }

        [Fact]
        public void TheControllableRocketTurnsTowardItsOwnersCursorKeepingItsSpeed()
        {
            Host.Start();
            Main.MouseWorld = new Vector2(1000f, 200f);

            // The cursor is 400 px straight above the rocket. After 30 ticks the speed is still 8,
            // but most of it points up (Y below −6).
            Projectile rocket = Host.Spawn(ModContent.ProjectileType<RocketV>(), new Vector2(1000f, 600f), new Vector2(8f, 0f));
            // The same rocket fired with owner 1 must ignore the cursor and keep (8, 0);
            // NewProjectile is called directly here to set that owner.
            Projectile others = Main.projectile[Projectile.NewProjectile(1000f, 600f, 8f, 0f, ModContent.ProjectileType<RocketV>(), 20, 0f, 1)];
            Host.Tick(30);

            Assert.Equal(8f, rocket.velocity.Length(), 3);
            Assert.True(rocket.velocity.Y < -6f);
            Assert.Equal(new Vector2(8f, 0f), others.velocity);
        }

        [Fact]
        public void TheShadowbeamBouncesOffWallsGrowingInPowerUntilItsFifthBounce()
        {
            Host.Start();
            // At 16 px a tile, columns 20 and 40 span x 320–336 and 640–656. They wall in the beam
            // at x 480 on both sides, for y 0–960.
            for (int y = 0; y < 60; y++)
            {
                Main.tile[20, y].active(true);
                Main.tile[40, y].active(true);
            }

            Projectile beam = Host.Spawn(ModContent.ProjectileType<NeoShadowBeam>(), new Vector2(480f, 500f), new Vector2(6f, 0f), 16);
            Host.Tick();
            // After the first tick, ai[0] counts two bounces and the damage is 25, matching 16 ×
            // 1.25 × 1.25. Two ticks later the fifth bounce has killed it.
            Assert.Equal(new[] { 2f, 25f }, new[] { beam.ai[0], beam.damage });
            Host.Tick(2);
            Assert.False(beam.active);
            Assert.Equal(5f, beam.ai[0]);
        }

        [Fact]
        public void ALightningBoltFallsThroughTilesAboveItsAnchor()
        {
            Host.Start();
            // The tile spans x 480–496 and y 640–656, right under the bolt's centre at (488, 600).
            Main.tile[30, 40].active(true);

            Projectile bolt = Host.Spawn(ModContent.ProjectileType<LightningBolt>(), new Vector2(488f, 600f), new Vector2(0f, 5f));
            // This is the anchor height. After 10 ticks at 5 px a tick the bolt is near y 650,
            // inside the tile, and still alive; after 40 ticks it is near 800 and gone.
            bolt.localAI[1] = 800f;
            Host.Tick(10);
            Assert.True(bolt.active);
            Host.Tick(30);
            Assert.False(bolt.active);
        }
    }
}
