/*
 * Retunes many of the game's own projectiles through tModLoader's GlobalProjectile hooks; most
 * hooks switch on projectile.type, and types with no case keep their default behaviour.
 * SetDefaults sets starting sizes, pierce counts, lifetimes and hit-cooldown modes;
 * ModifyDamageHitbox, CanHitNPC, TileCollideStyle and OnTileCollide change collision; AI adds
 * per-tick homing, damage ramps and timed shots. On contact, ModifyHitNPC first changes that hit's
 * damage, knockback and crit, then OnHitNPC applies buffs, spawns follow-up projectiles and lowers
 * some projectiles' stored damage for their next hit; PreKill and Kill add death effects. The AI
 * cases use projectile.localAI[1] as their tick counter, the per-projectile hit counters are
 * instance fields, and one static counter is shared by every projectile.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Terraria;
using Terraria.ID;
using Terraria.ModLoader;


namespace ChangesProjectiles
{
    public class ChangesProjectiles : GlobalProjectile
    {
        /// <summary>
        /// Hits landed by this Anchor; OnHitNPC spawns the lightning volley only when the count
        /// becomes 1, so each thrown Anchor triggers it once.
        /// </summary>
        private int AnchorHit = 0;
        /// <summary>
        /// Hits landed by this type 699 projectile; OnHitNPC spawns a type 700 projectile on every
        /// hit except the one that makes this 2.
        /// </summary>
        private int Hit = 0;
        /// <summary>
        /// Static, so one count is shared by every projectile on this client; only type 481 hits
        /// increment it, so its boosted hits are counted across all such projectiles together.
        /// </summary>
        static int hitCount = 0;
        /// <summary>
        /// Added to 15 to form the cycle length in ModifyHitNPC; at its initial 0, every fifteenth
        /// type 481 hit is boosted.
        /// </summary>
        static int shootDelay = 0;
        /// <summary>
        /// Gives each projectile its own instance of this class, which keeps AnchorHit and Hit
        /// separate for each projectile instead of one count for all of them.
        /// </summary>
        public override bool InstancePerEntity { get { return true; } }
        /// <summary>
        /// Runs as each projectile is initialized, so everything set here is a starting value; AI
        /// and the hit hooks later change damage, scale and size for some types.
        /// </summary>
        public override void SetDefaults(Projectile projectile)
        {
            // These yoyo set entries are global arrays indexed by type and are written on every
            // call whatever the current projectile is; writing the same values again leaves them
            // unchanged. The lifetime multiplier scales how long the yoyo stays out, and the range
            // caps its reach in pixels.
            ProjectileID.Sets.YoyosLifeTimeMultiplier[546] = 3f;
            ProjectileID.Sets.YoyosLifeTimeMultiplier[554] = 12f;
            ProjectileID.Sets.YoyosMaximumRange[546] = 220f;
            ProjectileID.Sets.YoyosMaximumRange[554] = 297f; 
            ProjectileID.Sets.YoyosMaximumRange[553] = 330f;
            // Conventions used below: penetrate -1 allows unlimited hits; usesLocalNPCImmunity
            // gives each projectile its own per-NPC cooldown; localNPCHitCooldown -1 lets a
            // projectile hit each NPC only once; usesIDStaticNPCImmunity shares one cooldown among
            // all projectiles of the same type.
            switch (projectile.type)
            {

                // Only the hitbox width is widened to 43 px; the height keeps its default.
                // OnHitNPC gives most of these spears a 4-tick NPC immunity.
                case ProjectileID.DarkLance:
                case ProjectileID.MythrilHalberd:
                case ProjectileID.AdamantiteGlaive:
                case ProjectileID.CobaltNaginata:
                case ProjectileID.Gungnir:
                case ProjectileID.Blizzard:
                    projectile.width = 43;
                    break;


                // Unlimited pierce paced by a 10-tick cooldown per petal; AI also steers each
                // petal toward the nearest valid NPC.
                case ProjectileID.FlowerPowPetal:
                    projectile.penetrate = -1;
                    projectile.usesLocalNPCImmunity = true;
                    projectile.localNPCHitCooldown = 10;
                    break;
                // Two hits; the shared 2-tick cooldown stops a second beam from hitting the same
                // NPC within 2 ticks.
                case ProjectileID.NightBeam:
                    projectile.penetrate = 2;
                    projectile.usesIDStaticNPCImmunity = true;
                    projectile.idStaticNPCHitCooldown = 2;
                    break;
                // Starts at 1.4 scale and shrinks in AI. Being marked melee also makes its hits
                // eligible for the Fire Gauntlet burn in OnHitNPC, which tests projectile.melee.
                case ProjectileID.SporeCloud:               
                    projectile.scale = 1.4f;
                    projectile.melee = true;
                    projectile.usesIDStaticNPCImmunity = true;
                    projectile.idStaticNPCHitCooldown = 10;
                    break;
                case ProjectileID.ChlorophyteOrb:
                    projectile.scale = 1.5f;
                    break;
                case ProjectileID.ChlorophytePartisan:
                    projectile.width = 60;
                    projectile.height = 43;
                    break;
                case ProjectileID.Bee:
                    projectile.usesIDStaticNPCImmunity = true;
                    projectile.idStaticNPCHitCooldown = 10;
                    break;
                case ProjectileID.PoisonFang:
                case ProjectileID.VenomFang:
                    projectile.penetrate = 1;
                    break;
                // Also spawned by OrichalcumHalberd hits; the -1 cooldown lets each petal hit a
                // given NPC only once.
                case ProjectileID.FlowerPetal:
                    projectile.usesLocalNPCImmunity = true;
                    projectile.localNPCHitCooldown = -1;
                    break;
                // 600 ticks is ten seconds at 60 ticks per second; OnTileCollide also keeps it
                // alive when it touches tiles.
                case ProjectileID.RainbowRodBullet:
                    projectile.timeLeft = 600;
                    break;
                case ProjectileID.BallofFire:
                case ProjectileID.HolyArrow:
                case ProjectileID.PoisonDart:
                    projectile.penetrate = 2;
                    break;
                case ProjectileID.BallofFrost:
                    projectile.penetrate = 3;
                    break;
                case ProjectileID.CursedFlameFriendly:
                    projectile.penetrate = 1;
                    break;
                // Unlimited pierce; OnHitNPC sets a 4-tick immunity on each target to pace the
                // repeated hits.
                case ProjectileID.Flames:
                    projectile.penetrate = -1;
                    break;
                // The shared cooldown is read from the local client's held item, not the
                // projectile owner's, at creation time; a held useTime of 12 gives a 12-tick gap
                // between hits from any projectile of this type.
                case ProjectileID.MechanicalPiranha:
                    projectile.idStaticNPCHitCooldown = Main.LocalPlayer.HeldItem.useTime;
                    projectile.usesIDStaticNPCImmunity = true;
                    projectile.scale = 1.2f;
                    break;
                // Explosives get a 10-tick per-projectile cooldown; grenades also burst into
                // shrapnel in Kill, and mines stick in place through TileCollideStyle and
                // OnTileCollide.
                case ProjectileID.GrenadeI:
                case ProjectileID.RocketI:
                case ProjectileID.ProximityMineI:
                case ProjectileID.GrenadeII:
                case ProjectileID.RocketII:
                case ProjectileID.ProximityMineII:
                case ProjectileID.GrenadeIII:
                case ProjectileID.RocketIII:
                case ProjectileID.ProximityMineIII:
                case ProjectileID.GrenadeIV:
                case ProjectileID.RocketIV:
                case ProjectileID.ProximityMineIV:
                    projectile.usesLocalNPCImmunity = true;
                    projectile.localNPCHitCooldown = 10;
                    break;
                case ProjectileID.ChlorophyteArrow:
                    projectile.penetrate = 2;
                    projectile.usesLocalNPCImmunity = true;
                    projectile.localNPCHitCooldown = 10;
                    break;
                // With tile collision off, stars spawned by HolyArrow fall through terrain;
                // PreKill also returns false for this type.
                case ProjectileID.HallowStar:
                    projectile.tileCollide = false;
                    break;
                // Five hits, each NPC once; extraUpdates 1 runs two updates per tick, and OnHitNPC
                // cuts its damage by 20% per hit.
                case ProjectileID.CursedBullet:
                    projectile.penetrate = 5;
                    projectile.extraUpdates = 1;
                    projectile.usesLocalNPCImmunity = true;
                    projectile.localNPCHitCooldown = -1;
                    break;
                // Three hits; OnHitNPC and OnTileCollide each cut its damage by 12.5%, and
                // OnHitNPC also reverses it off each NPC.
                case ProjectileID.MeteorShot:
                    projectile.penetrate = 3;
                    projectile.usesLocalNPCImmunity = true;
                    projectile.localNPCHitCooldown = 10;
                    break;
                // Three different NPCs, each once; the high-velocity bullet is still removed on
                // any non-crit hit in ModifyHitNPC.
                case ProjectileID.BulletHighVelocity:
                case ProjectileID.NanoBullet:
                    projectile.penetrate = 3;
                    projectile.usesLocalNPCImmunity = true;
                    projectile.localNPCHitCooldown = -1;
                    break;
                // One extra update doubles the movement steps per tick; FrostArrow is set to none
                // so it takes one step.
                case ProjectileID.BoneArrow:
                    projectile.extraUpdates = 1;
                    break;
                case ProjectileID.FrostArrow:
                    projectile.extraUpdates = 0;
                    break;
                // These six types all share the same 10-tick per-projectile cooldown.
                case 387:
                case 388:
                case 389:
                case 390:
                case 391:
                case 392:
                    projectile.usesLocalNPCImmunity = true;
                    projectile.localNPCHitCooldown = 10;
                    break;
                case ProjectileID.FrostHydra:
                    projectile.penetrate = -1;
                    break;
                // Two extra updates means three movement and AI steps per tick.
                case ProjectileID.FrostBlastFriendly:
                    projectile.extraUpdates = 2;
                    break;
                case 374:
                    projectile.extraUpdates = 1;
                    break;
                // Type 532 is the shot fired by the type 563 AI case; each shot gets its own
                // 10-tick cooldown per NPC.
                case 532:
                    projectile.usesLocalNPCImmunity = true;
                    projectile.localNPCHitCooldown = 10;
                    break;
                case 405:
                    projectile.extraUpdates = 1;
                    break;
                case 321:
                    projectile.extraUpdates = 1;
                    projectile.scale = 1.25f;
                    break;
                // Only maxPenetrate is changed here; ModifyHitNPC adds the every-fifteenth-hit
                // boost for this type.
                case 481:
                    projectile.maxPenetrate = 1;
                    break;
                // 43x43 hitbox with a cooldown shared across the type; OnHitNPC spawns type 700
                // projectiles from its hits.
                case 699:
                    projectile.width = 43;
                    projectile.height = 43;
                    projectile.usesIDStaticNPCImmunity = true;
                    projectile.idStaticNPCHitCooldown = 10;
                    break;
                // Type 700 is what type 699 hits spawn: three hits, 10-tick cooldown per
                // projectile.
                case 700:
                    projectile.usesLocalNPCImmunity = true;
                    projectile.localNPCHitCooldown = 10;
                    projectile.penetrate = 3;
                    break;
                // AI widens this type by 4 px per tick and ramps its damage, so these are starting
                // values.
                case 697:
                    projectile.usesLocalNPCImmunity = true;
                    projectile.localNPCHitCooldown = 10;
                    break;
                // Width 200 with the default height; ModifyHitNPC halves its damage and doubles
                // its knockback.
                case 698:
                    projectile.usesLocalNPCImmunity = true;
                    projectile.localNPCHitCooldown = 10;
                    projectile.width = 200;
                    break;
                case ProjectileID.NorthPoleWeapon:
                    projectile.width = 43;
                    projectile.height = 43;
                    projectile.usesIDStaticNPCImmunity = true;
                    projectile.idStaticNPCHitCooldown = 4;
                    break;
                // Type-wide 10-tick cooldown; ModifyHitNPC doubles its damage.
                case ProjectileID.NorthPoleSpear:
                    projectile.usesIDStaticNPCImmunity = true;
                    projectile.idStaticNPCHitCooldown = 10;
                    break;
                case 409:
                    projectile.timeLeft = 150;
                    break;
                case ProjectileID.Skull:
                    projectile.penetrate = 4;
                    break;
                // Unlimited pierce for up to 1200 ticks, hitting each NPC at most every 5 ticks
                // per projectile.
                case 482:
                    projectile.penetrate = -1;
                    projectile.timeLeft = 1200;
                    projectile.usesLocalNPCImmunity = true;
                    projectile.localNPCHitCooldown = 5;
                    break;
                // Two hits and no tile collision; the copies spawned by the type 554 AI case are
                // cut back to one hit right after spawning.
                case ProjectileID.LostSoulFriendly:
                    projectile.penetrate = 2;
                    projectile.tileCollide = false;
                    break;
                case 634:
                    projectile.penetrate = 3;
                    projectile.timeLeft = 200;
                    break;
                case 635:
                    projectile.penetrate = 3;
                    break;
                // Passes through tiles and starts with 300 ticks; the AI case resets this to 300
                // on each tick that it has a target.
                case 706:
                    projectile.tileCollide = false;
                    projectile.timeLeft = 300;
                    break;
                // A 120-tick life; AI grows its scale and Kill turns the final scale into a count
                // of drops.
                case ProjectileID.ToxicFlask:
                    projectile.timeLeft = 120;
                    break;
                // A 200x200 area; ModifyHitNPC doubles damage against oiled targets.
                case 694:
                case 695:
                case 696:
                    projectile.width = 200;
                    projectile.height = 200;
                    break;
            }
        }
        /// <summary>
        /// Only Width and Height are changed, so X and Y stay put and the box grows to the right
        /// and down from its top-left corner. Scale is also set on every call, which holds the
        /// sprite at that size for as long as this hook runs.
        /// </summary>
        public override void ModifyDamageHitbox(Projectile projectile, ref Rectangle hitbox)
        {
            switch (projectile.type)
            {
                case ProjectileID.BallOHurt:                
                    hitbox.Width = 35;
                    hitbox.Height = 35;
                    projectile.scale = 0.95f;
                    break;
                case ProjectileID.TheMeatball:
                    hitbox.Width = 40;
                    hitbox.Height = 40;
                    projectile.scale = 0.95f;
                    break;
                case ProjectileID.BlueMoon:
                case ProjectileID.Sunfury:
                    hitbox.Width = 40;
                    hitbox.Height = 40;
                    projectile.scale = 1f;
                    break;
                // Enlarges only the hitbox; the sprite scale is left alone.
                case 491:
                    hitbox.Width = 60;
                    hitbox.Height = 60;
                    break;
                case ProjectileID.BoulderStaffOfEarth:
                    hitbox.Width = 44;
                    hitbox.Height = 40;
                    projectile.scale = 1.2f;
                    break;
            }
        }
        /// <summary>
        /// Returning true lets FrostHydra hit NPCs even where other checks would refuse; other
        /// types get the base result, which leaves the choice to the game.
        /// </summary>
        public override bool? CanHitNPC(Projectile projectile, NPC target)
        {
            if (projectile.type == ProjectileID.FrostHydra)
            {
                return true;
            }
            return base.CanHitNPC(projectile, target);
        }

        /// <summary>
        /// True is returned for every type so normal tile collision always runs; fallThrough false
        /// makes these bombs and mines rest on platforms instead of dropping through.
        /// </summary>
        public override bool TileCollideStyle(Projectile projectile, ref int width, ref int height, ref bool fallThrough)
        {
            switch (projectile.type)
            {
                case ProjectileID.BombSkeletronPrime:
                case ProjectileID.ProximityMineI:
                case ProjectileID.ProximityMineII:
                case ProjectileID.ProximityMineIII:
                case ProjectileID.ProximityMineIV:
                fallThrough = false;
                return true;
            }
            return true;
        }
            /// <summary>
            /// Runs once per update, so for types with extraUpdates every count below is in
            /// updates, not ticks.
            /// </summary>
            public override void AI(Projectile projectile)
            {
            switch (projectile.type)
            {
                // Homing: finds the nearest valid NPC within 300 px, then turns the petal toward
                // it without changing its speed.
                case ProjectileID.FlowerPowPetal:
                    {
                        Vector2 targetOffset = Vector2.Zero;
                        bool hasTarget = false;
                        // Starting at 300 ignores anything farther away; each closer NPC found
                        // lowers the bar for the rest of the loop.
                        float closestDistance = 300f;
                        for (int n = 0; n < Main.maxNPCs; n++)
                        {
                            // Skips inactive, undamageable, friendly and immortal NPCs and those
                            // with 5 or less maximum life.
                            if (Main.npc[n].active && !Main.npc[n].dontTakeDamage && !Main.npc[n].friendly && Main.npc[n].lifeMax > 5 && !Main.npc[n].immortal)
                            {
                                Vector2 offset = Main.npc[n].Center - projectile.Center;
                                float distance = (float)Math.Sqrt(offset.X * offset.X + offset.Y * offset.Y);
                                if (distance < closestDistance)
                                {
                                    targetOffset = offset;
                                    hasTarget = true;
                                    closestDistance = distance;
                                }
                            }
                        }

                        if (hasTarget)
                        {
                            // The speed is captured first so the blend below only turns the petal.
                            // With velocity (10, 0) and a target straight up, the blend gives
                            // (240, -10) / 25 = (9.6, -0.4), rescaled to about (9.99, -0.42), a
                            // turn of roughly 2.4 degrees per update.
                            float speed = projectile.velocity.Length();
                            targetOffset.Normalize();
                            targetOffset *= speed;
                            projectile.velocity = (projectile.velocity * 24f + targetOffset) / 25f;
                            projectile.velocity.Normalize();
                            projectile.velocity *= speed;
                        }
                        break;
                    }
                
                // The cloud loses 1 damage every 3 updates until it falls below a third of the
                // held item's damage, while its scale shrinks.
                case ProjectileID.SporeCloud:
                    {                        
                        bool shrink = false;
                        // Integer division happens before the conversion to double: a held damage
                        // of 31 gives 10. A cloud starting at 30 then drops by 1 per 3 updates
                        // until 10 becomes 9 and the check fails.
                        double minimumDamage = Main.LocalPlayer.HeldItem.damage / 3;
                        projectile.localAI[1]++;
                        if (projectile.localAI[1] >= 3f && projectile.damage >= minimumDamage)
                        {
                            projectile.localAI[1] = 3f;
                            shrink = true;
                        }

                        if (shrink)
                        {
                            projectile.localAI[1] = 0f;
                            projectile.damage = projectile.damage - 1;
                        }

                        // 0.997 per update leaves about 74% of the scale after 100 updates, so 1.4
                        // becomes about 1.04.
                        projectile.scale *= 0.997f;
                        projectile.alpha -= 3;
                        if (projectile.alpha > 255)
                        {
                            projectile.Kill();
                            return;
                        }
                        break;
                    }
                // Grows by 4 px per update and ramps damage by a factor from melee speed, computed
                // in integers. At meleeSpeed 1 the factor is (1000 + 28) / 1000: damage 50 becomes
                // 51400 / 1000 = 51, but damage 35 gives 35980 / 1000 = 35 and never grows; 36 is
                // the lowest value that rises.
                case 697:
                    projectile.width += 4;
                    projectile.height += 4;
                    projectile.damage *= 1000 + (int)(16 + 12 / Main.LocalPlayer.meleeSpeed);
                    projectile.damage /= 1000;
                    projectile.scale *= 1.025f;
                    break;  
                // Fires a type 532 shot at the nearest visible NPC once its charge counter passes
                // 90; only the owner's client charges or searches.
                case 563:
                    {
                        float targetX = projectile.position.X;
                        float targetY = projectile.position.Y;
                        float closestDistance = 600f;
                        bool hasTarget = false;
                        if (projectile.owner == Main.myPlayer)
                        {
                            // At meleeSpeed 1 the counter gains 2 per update, so it first passes
                            // 90 on update 46; at meleeSpeed 0.5 it gains 3 and passes on update
                            // 31.
                            projectile.localAI[1] += 1f + 1f / Main.LocalPlayer.meleeSpeed;
                            if (projectile.localAI[1] > 90f)
                            {
                                // Holding the counter at 90 when nothing is found makes the search
                                // repeat every update until a target appears.
                                projectile.localAI[1] = 90f;
                                for (int n = 0; n < Main.maxNPCs; n++)
                                {
                                    if (Main.npc[n].CanBeChasedBy(this))
                                    {
                                        float npcX = Main.npc[n].position.X + Main.npc[n].width / 2;
                                        float npcY = Main.npc[n].position.Y + Main.npc[n].height / 2;
                                        // Distance is the sum of the horizontal and vertical gaps
                                        // between centers, not the straight-line distance.
                                        float distance = Math.Abs(projectile.position.X + projectile.width / 2 - npcX) + Math.Abs(projectile.position.Y + projectile.height / 2 - npcY);
                                        // Collision.CanHit requires a clear path through tiles, so
                                        // NPCs behind walls are skipped even when closest.
                                        if (distance < closestDistance && Collision.CanHit(projectile.position, projectile.width, projectile.height, Main.npc[n].position, Main.npc[n].width, Main.npc[n].height))
                                        {
                                            closestDistance = distance;
                                            targetX = npcX;
                                            targetY = npcY;
                                            hasTarget = true;
                                        }
                                    }
                                }
                            }
                        }

                        if (hasTarget)
                        {
                            // Resetting the counter starts the next charge only after a shot is
                            // actually fired.
                            projectile.localAI[1] = 0f;
                            float shotSpeed = 14f;
                            Vector2 origin = new Vector2(projectile.position.X + projectile.width * 0.5f, projectile.position.Y + projectile.height * 0.5f);
                            float shotX = targetX - origin.X;
                            float shotY = targetY - origin.Y;
                            float length = (float)Math.Sqrt(shotX * shotX + shotY * shotY);
                            // Scales the aim vector to length 14: a target 300 px right and 400 px
                            // down (length 500) gives a factor of 0.028 and a velocity of (8.4,
                            // 11.2).
                            length = shotSpeed / length;
                            shotX *= length;
                            shotY *= length;
                            Projectile.NewProjectile(origin.X, origin.Y, shotX, shotY, 532, projectile.damage * 2, projectile.knockBack, Main.myPlayer);
                        }

                        break;
                    }
                // Every 46 updates (the counter must exceed 45), spawns a LostSoulFriendly that
                // moves backward from this projectile with some random spread.
                case 554:
                    {
                        bool shouldFire = false;
                        projectile.localAI[1]++;
                        if (projectile.localAI[1] > 45f)
                        {
                            projectile.localAI[1] = 45f;
                            shouldFire = true;
                        }

                        if (shouldFire)
                        {
                            Main.PlaySound(SoundID.Item8);
                            projectile.localAI[1] = 0f;
                            // Reverses the velocity, scales it by 0.40 to 0.69 and adds up to plus
                            // or minus 2 of jitter; velocity (6, 0) with a roll of 50 and no
                            // jitter gives -3. The same offset is used for both spawn position and
                            // velocity.
                            float offsetX = (0f - projectile.velocity.X) * Main.rand.Next(40, 70) * 0.01f + Main.rand.Next(-20, 21) * 0.1f;
                            float offsetY = (0f - projectile.velocity.Y) * Main.rand.Next(40, 70) * 0.01f + Main.rand.Next(-20, 21) * 0.1f;
                            int soulIndex = Projectile.NewProjectile(projectile.position.X + offsetX, projectile.position.Y + offsetY, offsetX, offsetY, ProjectileID.LostSoulFriendly, projectile.damage, 0f, projectile.owner);
                            // Overrides the penetrate 2 that SetDefaults gives LostSoulFriendly,
                            // so these copies hit only once.
                            Main.projectile[soulIndex].penetrate = 1;
                        }

                        break;
                    }
          
                // Every 45 updates, while damage is 300 or less, damage grows by half with a dust
                // burst, and the scale tracks the damage.
                case 562:
                    {
                        bool pulsed = false;
                        int divisor = 1;
                        // Float division: damage 150 gives scale 1.15.
                        projectile.scale = 1f + projectile.damage / 1000f;
                        projectile.localAI[1]++;
                        if (projectile.localAI[1] >= 45f && projectile.damage <= 300)
                        {
                            // The divisor starts at 1 on every update, so it is 2 here and damage
                            // grows by half: 100 becomes 150, then 225, then 337, after which the
                            // 300 cap stops it. OnHitNPC cuts it back once it reaches the held
                            // item's damage.
                            ++divisor;
                            projectile.damage = projectile.damage + projectile.damage / divisor;
                            Main.PlaySound(SoundID.DD2_MonkStaffGroundImpact, (int)projectile.position.X, (int)projectile.position.Y);
                            for (int d = 0; d < 25; d++)
                            {
                                Dust dust = Dust.NewDustDirect(projectile.position, projectile.width, projectile.height, 64, 10f, 10f, 0, default(Color), 2f);
                                dust.velocity = dust.velocity * Main.rand.NextFloat(-1.5f, 1.5f);
                                dust.noGravity = true;
                            }

                            projectile.localAI[1] = 45f;
                            pulsed = true;
                        }

                        if (pulsed)
                        {
                            projectile.localAI[1] = 0f;
                        }

                        break;
                    }
                // Homes on the nearest chaseable NPC at any practical distance and stays alive
                // while one exists, but only for 300 updates that have a target.
                case 706:
                    {
                        Vector2 targetOffset = Vector2.Zero;
                        bool hasTarget = false;
                        float closestDistance = 30000f;
                        for (int n = 0; n < Main.maxNPCs; n++)
                        {
                            if (Main.npc[n].CanBeChasedBy(this) && Main.npc[n].active && !Main.npc[n].dontTakeDamage && !Main.npc[n].friendly && Main.npc[n].lifeMax > 5 && !Main.npc[n].immortal)
                            {
                                Vector2 offset = Main.npc[n].Center - projectile.Center;
                                float distance = (float)Math.Sqrt(offset.X * offset.X + offset.Y * offset.Y);
                                if (distance < closestDistance)
                                {
                                    targetOffset = offset;
                                    closestDistance = distance;
                                    hasTarget = true;
                                }
                            }
                        }

                        if (hasTarget)
                        {
                            // Refreshing timeLeft keeps it alive while a target exists; without
                            // one, the 300 ticks from SetDefaults run down.
                            projectile.timeLeft = 300;
                            projectile.localAI[1]++;
                            float length = (float)Math.Sqrt(targetOffset.X * targetOffset.X + targetOffset.Y * targetOffset.Y);
                            // Far targets add a unit vector, so velocity gains 0.9 per update
                            // toward them; within 9 px the raw offset is used, so a target 5 px
                            // away adds 4.5.
                            if (length > 9f)
                            {
                                targetOffset /= length;
                            }

                            projectile.velocity = projectile.velocity + targetOffset * 0.9f;
                            // The counter only rises on updates with a target, so the projectile
                            // is removed after its 300th such update.
                            if (projectile.localAI[1] == 300f)
                            {
                                projectile.Kill();
                            }
                        }

                        break;
                    }
                // Grows 0.4% per update until reaching 1.5, which takes about 102 updates, just
                // inside the 120-tick life from SetDefaults; Kill then uses the scale to count
                // drops.
                case ProjectileID.ToxicFlask:
                    if (projectile.scale < 1.5f)
                    {
                        projectile.scale *= 1.004f;
                    }
                    break;
                // While ai[1] is positive, it rises by an extra 3 each update.
                case 375:
                    if (projectile.ai[1] > 0f)
                    {
                        projectile.ai[1] += 3f;
                    }
                    break;
            }
        }
        /// <summary>
        /// Returning false skips the game's own tile-collision response, which keeps the projectile
        /// alive; true lets that response run.
        /// </summary>
        public override bool OnTileCollide(Projectile projectile, Vector2 oldVelocity)
        {
            switch (projectile.type)
            {
                // Mines stop dead where they touch a tile and stay there.
                case ProjectileID.ProximityMineI:
                case ProjectileID.ProximityMineII:
                case ProjectileID.ProximityMineIII:
                case ProjectileID.ProximityMineIV:
                    projectile.velocity.X *= 0f;
                    projectile.velocity.Y *= 0f;
                    return false;
                // Each tile bounce removes 12.5% of the damage, truncated: 40 becomes 35, then 31,
                // then 28.
                case ProjectileID.MeteorShot:
                    projectile.damage -= (int)(projectile.damage * 0.125);
                    return true;
                // These are not destroyed by touching tiles.
                case ProjectileID.MagicMissile:
                case ProjectileID.Flamelash:
                case ProjectileID.RainbowRodBullet:
                    return false;

                default:
                    return true;
            }
        }


        /// <summary>
        /// The ref parameters change only this hit, while writes to projectile fields persist into
        /// later hits.
        /// </summary>
        public override void ModifyHitNPC(Projectile projectile, NPC target, ref int damage, ref float knockback, ref bool crit, ref int hitDirection)
        {
            switch (projectile.type)
            {
                // Adds back half of the target's defense left after the owner's armor penetration,
                // clamped at zero. The game takes half of defense off each hit, so this largely
                // offsets it: defense 30 with penetration 10 adds 10.
                case ProjectileID.CrystalStorm:
                case ProjectileID.NettleBurstRight:
                case ProjectileID.NettleBurstLeft:
                case ProjectileID.NettleBurstEnd:
                case 493:
                case 494:
                    {
                        Player player = Main.player[projectile.owner];
                        int remainingDefense = target.defense - player.armorPenetration;
                        target.ichor = false;
                        target.betsysCurse = false;
                        if (remainingDefense < 0)
                        {
                            remainingDefense = 0;
                        }
                        damage += remainingDefense / 2;
                        break;
                    }
                // Damage scales with distance from the local player's position to the
                // projectile's, counted in whole steps of 200 px.
                case ProjectileID.GolemFist:
                    {
                        float distanceX = projectile.position.X - Main.player[Main.myPlayer].position.X;
                        float distanceY = projectile.position.Y - Main.player[Main.myPlayer].position.Y;
                        float distance = (float)Math.Sqrt(distanceX * distanceX + distanceY * distanceY);
                        // The cast binds to distance before the division, so 450 px gives 1 + 2 =
                        // triple damage and anything under 200 px is unchanged.
                        damage *= 1 + (int)distance / 200;
                        break;
                    }
                case ProjectileID.NorthPoleSpear:
                    damage *= 2;
                    break;
                case ProjectileID.SwordBeam:
                    damage *= 2;
                    knockback *= 2;
                    break;
                // Zeroes the projectile's stored knockback, which affects later hits; this hit
                // keeps the knockback passed in.
                case ProjectileID.SporeCloud:
                    projectile.knockBack *= 0;
                    break;
                case 698:
                    damage /= 2;
                    knockback *= 2;
                    break;
                // The shared counter is bumped by every hit of this type; every fifteenth hit
                // loses its crit, deals ten times the damage and may heal.
                case 481:
                    if ((hitCount = hitCount + 1) % (shootDelay + 15) == 0)
                    {
                        crit = false;
                        damage *= 10;
                        // Heals 1% of the boosted damage: 40 becomes 400, healing 4. A base damage
                        // under 10 gives less than 1 and no heal; the heal is also taken from the
                        // local player's lifeSteal pool.
                        float healAmount = damage * 0.01f;
                        if ((int)healAmount != 0 && Main.player[Main.myPlayer].lifeSteal > 0)
                        {
                            Main.player[Main.myPlayer].lifeSteal -= healAmount;
                            Projectile.NewProjectile(target.position.X, target.position.Y, 0f, 0f, ProjectileID.VampireHeal, 0, 0, projectile.owner, projectile.owner, healAmount);
                        }
                        Main.PlaySound(SoundID.NPCDeath6, -1, -1);

                        for (int d = 0; d < Main.rand.Next(15, 20); d++)
                        {
                            Dust dust = Dust.NewDustDirect(target.position, target.width, target.height, 115, 0.0f, 0.0f, 0, new Color(), Main.rand.Next(10, 13) * 0.1f);
                            dust.noLight = true;
                            dust.velocity = dust.velocity * 0.5f;
                        }
                    }
                    break;
                case 694:
                case 695:
                case 696:
                    // Double damage against oiled targets.
                    if (target.oiled)
                    {
                        damage *= 2;
                    }
                    break;
                case ProjectileID.BulletHighVelocity:
                    // A non-crit hit removes the projectile, so only crits let it carry on to its
                    // next target.
                    if (!crit)
                    {
                        projectile.Kill();
                    }
                    break;
                case 661:
                    damage = (int)(damage * 0.8);
                    break;

                // Halves damage first, then applies the defense offset: damage 20 against defense
                // 16 with no penetration becomes 10 + 8 = 18.
                case ProjectileID.CrystalShard:
                    {
                        damage = damage - (int)(damage * 0.5);
                        Player player = Main.player[projectile.owner];
                        int remainingDefense = target.defense - player.armorPenetration;
                        target.ichor = false;
                        target.betsysCurse = false;
                        if (remainingDefense < 0)
                        {
                            remainingDefense = 0;
                        }

                        damage += remainingDefense / 2;
                        break;
                    }
                // Adds 30% before the defense offset: 20 becomes 26, then 34 against defense 16.
                case 631:
                    {
                        damage = damage + (int)(damage * 0.3);
                        Player player = Main.player[projectile.owner];
                        int remainingDefense = target.defense - player.armorPenetration;
                        target.ichor = false;
                        target.betsysCurse = false;
                        if (remainingDefense < 0)
                        {
                            remainingDefense = 0;
                        }

                        damage += remainingDefense / 2;
                        break;
                    }
                case ProjectileID.JestersArrow:
                    knockback *= 0f;
                    break;
                // Multiplying before dividing keeps integer precision: damage 7 gives 595 / 100 =
                // 5, where dividing first would give 0.
                case 480:
                    damage *= 85;
                    damage /= 100;
                    break;
                case 479:
                    damage *= 75;
                    damage /= 100;
                    break;
            }
        }
        /// <summary>
        /// Runs after the hit lands; damage, knockback and crit are copies here, so changing them
        /// has no effect on the hit itself.
        /// </summary>
        public override void OnHitNPC(Projectile projectile, NPC target, int damage, float knockback, bool crit)
        {
            var i = 3;
            // Scans the local player's accessory slots, indices 3 to 7 plus one per extra slot.
            // Each Fire Gauntlet found applies the burn to melee projectiles, so the check uses
            // the local player rather than the owner.
            while (i < 8 + Main.LocalPlayer.extraAccessorySlots)
            {
                if (Main.LocalPlayer.armor[i].type == ItemID.FireGauntlet && projectile.melee)
                {
                    // The duration shrinks as meleeSpeed rises: at 1 it is 60 / 0.94 = 63 ticks,
                    // and at 0.8 it is 75 / 0.752 = 99 ticks.
                    float duration = (60f / Main.LocalPlayer.meleeSpeed) / (Main.LocalPlayer.meleeSpeed * 0.94f);

                    target.AddBuff(ModContent.BuffType<MelviTro.Buffs.Heavyburn>(), (int)duration, true);

                }
                i++;
            }
            switch (projectile.type)
            {
                case ProjectileID.Flames:
                // Heavyburn for 120 ticks, plus a 4-tick immunity against the owner to pace the
                // unlimited-pierce flames.
                target.AddBuff(ModContent.BuffType<MelviTro.Buffs.Heavyburn>(), 120, true);
                target.immune[projectile.owner] = 4;
                break;
                // After each hit, redirects the projectile at a random chaseable NPC 20 to 700 px
                // away with a clear line of sight, keeping its speed.
                case ProjectileID.LightDisc:
                case ProjectileID.PulseBolt:
                    {
                        int[] targets = new int[10];
                        int targetCount = 0;
                        int maxDetectionRange = 700;
                        int minDetectionRange = 20;
                        for (int n = 0; n < Main.maxNPCs; n++)
                        {
                            if (Main.npc[n].CanBeChasedBy(this))
                            {
                                float distance = (projectile.Center - Main.npc[n].Center).Length();
                                if (distance > minDetectionRange) 
                                {
                                    if (distance < maxDetectionRange)                                
                                    if (Collision.CanHitLine(projectile.Center, 1, 1, Main.npc[n].Center, 1, 1))
                                    {
                                        targets[targetCount] = n;
                                        targetCount++;
                                        // Collection stops at 9 targets, so the 10-slot array
                                        // always has room.
                                        if (targetCount >= 9)
                                        {
                                            break;
                                        }
                                    }          
                                }
                            }

                        }
                        if (targetCount > 0)
                        {
                            targetCount = Main.rand.Next(targetCount);
                            Vector2 direction = Main.npc[targets[targetCount]].Center - projectile.Center;
                            float speed = projectile.velocity.Length();
                            direction.Normalize();
                            projectile.velocity = direction * speed;
                            // Marks the projectile for a network sync so other clients see the new
                            // heading.
                            projectile.netUpdate = true;
                        }
                        break;
                    }
                case 696:
                    // Only when the local player has the Huntress tier 3 set bonus; this one is
                    // applied with quiet false, unlike the others.
                    if (Main.LocalPlayer.setHuntressT3)
                    {
                        target.AddBuff(ModContent.BuffType<MelviTro.Buffs.Heavyburn>(), 600, false);
                    }
                    break;
                // Each hit spawns a HallowStar above the arrow, falling at speed 22 toward its
                // center, with 80% of the arrow's damage; PreKill spawns another on death.
                case ProjectileID.HolyArrow:
                    {
                        Main.PlaySound(SoundID.Item10, projectile.position);
                        for (int j = 0; j < 10; j++)
                        {
                            Dust.NewDust(projectile.position, projectile.width, projectile.height, 58, projectile.velocity.X * 0.1f, projectile.velocity.Y * 0.1f, 150, default(Color), 1.2f);
                        }
                        for (int j = 0; j < 3; j++)
                        {
                            Gore.NewGore(projectile.position, new Vector2(projectile.velocity.X * 0.05f, projectile.velocity.Y * 0.05f), Main.rand.Next(16, 18));
                        }
                        // The x offset ranges from -400 to 399 and the height from 600 to 899 px
                        // above the arrow.
                        float spawnX = projectile.position.X + Main.rand.Next(-400, 400);
                        float spawnY = projectile.position.Y - Main.rand.Next(600, 900);
                        Vector2 spawnPosition = new Vector2(spawnX, spawnY);
                        float speedX = (projectile.position.X + projectile.width / 2) - spawnPosition.X;
                        float speedY = (projectile.position.Y + projectile.height / 2) - spawnPosition.Y;
                        float fallSpeed = 22f;
                        float scaleFactor = (float)Math.Sqrt((speedX * speedX + speedY * speedY));
                        // Rescales the aim to length 22: a spawn 300 px right and 800 px up
                        // (length about 854) gives a velocity of about (-7.7, 20.6).
                        scaleFactor = fallSpeed / scaleFactor;
                        speedX *= scaleFactor;
                        speedY *= scaleFactor;
                        int starDamage = (int)(projectile.damage * 0.8);
                        int starIndex = Projectile.NewProjectile(spawnX, spawnY, speedX, speedY, ProjectileID.HallowStar, starDamage, projectile.knockBack, projectile.owner);
                        // Stores the arrow's y position in the star's ai[1].
                        Main.projectile[starIndex].ai[1] = projectile.position.Y;
                        break;
                    }
                // Spawns a baby piranha near the local player, aimed along the line from that
                // player to this projectile, plus a dust burst on the target.
                case ProjectileID.MechanicalPiranha:
                    {
                        Vector2 direction = projectile.Center - Main.player[Main.myPlayer].Center;
                        float length = (float)Math.Sqrt(direction.X * direction.X + direction.Y * direction.Y);
                        // Scales the direction to length 15. The spawn point is the player's
                        // top-left corner plus 0 to 39 px on each axis.
                        direction *= 15f / length;
                        var offsetX = Main.rand.Next(0, 40);
                        int offsetY = Main.rand.Next(0, 40);
                        float spawnX = Main.player[Main.myPlayer].position.X + offsetX;
                        float spawnY = Main.player[Main.myPlayer].position.Y + offsetY;
                        Projectile.NewProjectile(spawnX, spawnY, direction.X, direction.Y, ModContent.ProjectileType<MelviTro.Projectiles.BabyMechanicalPiranha>(), projectile.damage, 0f, Main.myPlayer, 0.0f, 0.0f);
                        for (int d = 0; d < Main.rand.Next(8, 12); d++)
                        {
                            Dust dust = Dust.NewDustDirect(target.position, target.width, target.height, 115, 0.0f, 0.0f, 0, new Color(), Main.rand.Next(8, 12) * 0.1f);
                            dust.noLight = true;
                            dust.velocity = dust.velocity * 0.5f;
                        }
                        break;
                    }
                case ProjectileID.MeteorShot:
                    Main.PlaySound(SoundID.Item10, projectile.position);
                    // Bounces back along the reversed pre-hit velocity and loses 12.5% of its
                    // damage, as on a tile bounce.
                    projectile.velocity.X = -projectile.oldVelocity.X;
                    projectile.velocity.Y = -projectile.oldVelocity.Y;
                    projectile.damage -= (int)(projectile.damage * 0.125);
                    break;
                case ProjectileID.CursedBullet:
                case 477:
                    // Loses 20% per hit, truncated: 50 becomes 40, 32, 26, 21.
                    projectile.damage -= (int)(projectile.damage * 0.2);
                    break;
                case 546:
                    // Spawns one CrystalShard per 10 damage dealt (45 gives 4) with damage 1, sent
                    // backward with up to 10 px of jitter. Their ModifyHitNPC case keeps that 1
                    // and adds the defense offset, so against defense 20 each shard hits for 11.
                    for (int count = damage / 10, n = 0; n < count; n++)
                    {
                        float x = (0f - projectile.velocity.X) * Main.rand.Next(40, 70) * 0.01f + Main.rand.Next(-20, 21) * 0.5f;
                        float y = (0f - projectile.velocity.Y) * Main.rand.Next(40, 70) * 0.01f + Main.rand.Next(-20, 21) * 0.5f;
                        Projectile.NewProjectile(projectile.position.X + x, projectile.position.Y + y, x, y, ProjectileID.CrystalShard, 1, 0, projectile.owner, 0, 0);
                    }
                    break;
                case 562:
                    // Once the ramped damage reaches the held item's damage, a hit cuts it to 60%:
                    // 225 becomes 135, and AI then ramps it again.
                    if (projectile.damage >= Main.LocalPlayer.HeldItem.damage)
                    {
                        projectile.damage *= 6;
                        projectile.damage /= 10;
                    }
                    break;
                case ProjectileID.Anchor:
                    {
                        int boltCount = 6;
                        // Only the first hit of each Anchor calls down six lightning bolts with
                        // triple damage; later hits do nothing extra.
                        AnchorHit++;
                        if (AnchorHit == 1)
                        {
                            for (int d = 0; d < boltCount; ++d)
                            {
                                Main.PlaySound(SoundID.Item92, (int)projectile.position.X, (int)projectile.position.Y);
                                float x = target.position.X + Main.rand.Next(-800, 800);
                                float y = target.position.Y - Main.rand.Next(800, 1200);
                                Vector2 spawnPosition = new Vector2(x, y);
                                // Aims at a point to the right of and well below the target's
                                // top-left corner: for a 40x60 target, 80 px right and 420 to 600
                                // px down.
                                float heightMultiple = Main.rand.Next(7, 11);
                                float speedX = (target.position.X + target.width * 2) - spawnPosition.X;
                                float speedY = (target.position.Y + target.height * heightMultiple) - spawnPosition.Y;
                                float speed = 20f;
                                float speedScale = (float)Math.Sqrt(speedX * speedX + speedY * speedY);
                                speedScale = speed / speedScale;
                                speedX *= speedScale;
                                speedY *= speedScale;
                                int boltDamage = projectile.damage * 3;
                                int idProjectileFalling = Projectile.NewProjectile(x, y, speedX, speedY, ModContent.ProjectileType<MelviTro.Projectiles.LightningBolt>(), boltDamage, projectile.knockBack, projectile.owner);
                                Main.projectile[idProjectileFalling].localAI[1] += projectile.position.Y;
                            }
                        }
                        break;
                    }
                case ProjectileID.BallOHurt:
                case ProjectileID.TheRottedFork:
                case ProjectileID.TheMeatball:
                    {
                        // At meleeSpeed 1 the Decay lasts 180 / 0.94 = 191 ticks; lower meleeSpeed
                        // lengthens it.
                        float duration = (180f / Main.LocalPlayer.meleeSpeed) / (Main.LocalPlayer.meleeSpeed * 0.94f);
                        target.AddBuff(ModContent.BuffType<MelviTro.Buffs.Decay>(), (int)duration, true);
                        break;
                    }
                case ProjectileID.Daybreak:
                    {
                        // A 1 in (int)(12 * meleeSpeed) chance per hit: 1 in 12 at meleeSpeed 1,
                        // and 1 in 9 at 0.75.
                        if (Main.rand.Next((int)(12f * Main.LocalPlayer.meleeSpeed)) == 0)
                        {
                            target.AddBuff(ModContent.BuffType<MelviTro.Buffs.Omegaburn>(), 60, true);
                            Main.PlaySound(SoundID.Item74, -1, -1);
                        }
                        break;
                    }
                case ProjectileID.Sunfury:
                    target.AddBuff(ModContent.BuffType<MelviTro.Buffs.Heavyburn>(), 120, true);
                    break;
                case ProjectileID.TheDaoofPow:
                case ProjectileID.FlowerPow:
                    // Sets the target's immunity against the owner to 3 ticks, which paces how
                    // often these can hit it again.
                    target.immune[projectile.owner] = 3;
                    break;
                case ProjectileID.DarkLance:
                case ProjectileID.MythrilHalberd:
                case ProjectileID.AdamantiteGlaive:
                case ProjectileID.CobaltNaginata:
                case ProjectileID.Gungnir:
                        target.immune[projectile.owner] = 4;
                        break;
                case 699:
                    // Picks a random chaseable NPC within 800 px, or falls back to this
                    // projectile's own center, then launches a type 700 projectile at it from 120
                    // px to one side.
                    Hit = Hit + 1;
                    if (Hit != 2)
                    {
                        List<NPC> targetsInRange = new List<NPC>();
                        for (int n = 0; n < Main.maxNPCs; n = n + 1)
                        {
                            NPC npc = Main.npc[n];
                            if (npc.CanBeChasedBy(this, false) && projectile.Distance(npc.Center) < 800f)
                            {
                                targetsInRange.Add(npc);
                            }
                        }
                        Vector2 targetCenter = projectile.Center;
                        Vector2 targetVelocity = Vector2.Zero;
                        if (targetsInRange.Count > 0)
                        {
                            NPC chosen = targetsInRange[Main.rand.Next(targetsInRange.Count)];
                            targetCenter = chosen.Center;
                            targetVelocity = chosen.velocity;
                        }
                        // side is -1 or 1. With side 1 the shot starts 120 px left of the target,
                        // moving right at 4 to 6, plus 2 toward where the target will be after 15
                        // ticks at its current velocity.
                        int side = Main.rand.Next(2) * 2 - 1;
                        Vector2 velocity = new Vector2(side * (4f + Main.rand.Next(3)), 0f);
                        Vector2 spawnPosition = targetCenter + new Vector2(-side * 120, 0f);
                        velocity += (targetCenter + targetVelocity * 15f - spawnPosition).SafeNormalize(Vector2.Zero) * 2f;
                        Projectile.NewProjectile(spawnPosition, velocity, 700, projectile.damage, 0f, projectile.owner);
                    }
                    break;
                case ProjectileID.PalladiumPike:
                    {
                        // Buff 58 goes on the local player for 300 / 0.94 = 319 ticks at
                        // meleeSpeed 1, and for longer at lower meleeSpeed.
                        float duration = (300f / Main.LocalPlayer.meleeSpeed) / (Main.LocalPlayer.meleeSpeed * 0.94f);
                        Main.LocalPlayer.AddBuff(58, (int)duration, true);
                        break;
                    }
                case ProjectileID.OrichalcumHalberd:
                    {
                        float screenX = Main.screenPosition.X;
                        float screenY = Main.screenPosition.Y;
                        screenY += Main.rand.Next(Main.screenHeight);
                        Vector2 spawnPosition = new Vector2(screenX, screenY);
                        float speedX = (target.position.X - spawnPosition.X) * 0.03f;
                        float speedY = (target.position.Y - spawnPosition.Y) * 0.03f;
                        if (Main.LocalPlayer.direction == -1)
                        {
                            Vector2 rightEdge = new Vector2(screenX + Main.screenWidth, screenY);
                            float speedXFromRight = (rightEdge.X - target.position.X) * -0.03f;
                            Projectile.NewProjectile(screenX + Main.screenWidth, screenY, speedXFromRight, speedY, ProjectileID.FlowerPetal, 36, knockback, Main.myPlayer);
                        }
                        else
                        {
                            Projectile.NewProjectile(screenX, screenY, speedX, speedY, ProjectileID.FlowerPetal, 36, knockback, Main.myPlayer);
                        }
                        break;
                    }
                case ProjectileID.FrostArrow:
                    {
                        // damage is a copy here, so halving it on a crit only weakens the bolts:
                        // 50 on a crit becomes 25, and each bolt gets 40% of that, 10.
                        if (crit)
                        {
                            damage /= 2;
                        }
                        // The upper bound is exclusive, so Next(2, 3) always yields 2 bolts.
                        int boltCount = Main.rand.Next(2, 3);
                        for (int n = 0; n < boltCount; n++)
                        {
                            // The offset runs from -3 to 2. A bolt spawns 90 px per step opposite
                            // to its sideways speed, 220 px above the target, so it drifts toward
                            // it: offset 2 starts 180 px left moving right at 9. The one-argument
                            // Vector2 is used only for its X.
                            float offset = Main.rand.Next(-3, 3);
                            float offsetX = 90f * offset;
                            Vector2 spawnPosition = new Vector2(target.position.X - offsetX);
                            float boltSpeedX = 4.5f * offset;
                            Projectile.NewProjectile(spawnPosition.X, target.position.Y - 220, boltSpeedX, 12f, ModContent.ProjectileType<MelviTro.Projectiles.FrostBolt>(), (int)(damage * 0.4), knockback, Main.myPlayer);
                        }
                        break;
                    }
                case ProjectileID.FrostBoltSword:
                    {
                        if (crit)
                        {
                            damage /= 2;
                        }
                        int boltCount = 5;
                        for (int n = 0; n < boltCount; n++)
                        {
                            float offset = Main.rand.Next(-4, 4);
                            float offsetX = 100f * offset;
                            Vector2 spawnPosition = new Vector2(target.position.X - offsetX);
                            float boltSpeedX = 5f * offset;
                            Projectile.NewProjectile(spawnPosition.X, target.position.Y - 220, boltSpeedX, 12f, ModContent.ProjectileType<MelviTro.Projectiles.FrostBolt>(), damage, knockback, Main.myPlayer);
                        }
                        break;
                    }
                case ProjectileID.EatersBite:
                    // Four TinyEaters burst from the target at random speeds from -7 to 7 on each
                    // axis, with 70% damage and 35% knockback.
                    for (int n = 0; n < 4; n++)
                    {
                        float eaterSpeedX = Main.rand.Next(-35, 36) * 0.2f;
                        float eaterSpeedY = Main.rand.Next(-35, 36) * 0.2f;
                        Projectile.NewProjectile(target.position.X, target.position.Y, eaterSpeedX, eaterSpeedY, ProjectileID.TinyEater, (int)(projectile.damage * 0.7), projectile.knockBack * 0.35f, Main.myPlayer);
                    }
                    break;
                case 359:
                    {
                        int offset = 220;
                        if (crit)
                        {
                            damage /= 2;
                        }
                        Vector2 spawnPosition = new Vector2(target.position.X - offset * target.direction);
                        int boltSpeedX = 20 * target.direction;
                        Projectile.NewProjectile(spawnPosition.X, target.position.Y - 200, boltSpeedX, 20f, ModContent.ProjectileType<MelviTro.Projectiles.FrostBolt>(), damage, knockback, Main.myPlayer);
                        break;
                    }
                case ProjectileID.UnholyTridentFriendly:
                    // Each hit cuts the projectile's stored damage to 30% and its scale to 90%.
                    projectile.damage = (int)(projectile.damage * 0.3);
                    projectile.scale *= 0.9f;
                    break;
            }
        }
        /// <summary>
        /// Returning false skips the game's own death effects for that projectile; other types
        /// return true.
        /// </summary>
        public override bool PreKill(Projectile projectile, int timeLeft)
        {
            switch (projectile.type)
            {
                case ProjectileID.HolyArrow:
                    Main.PlaySound(SoundID.Item10, projectile.position);
                    for (int j = 0; j < 10; j++)
                    {
                        Dust.NewDust(projectile.position, projectile.width, projectile.height, 58, projectile.velocity.X * 0.1f, projectile.velocity.Y * 0.1f, 150, default(Color), 1.2f);
                    }
                    for (int k = 0; k < 3; k++)
                    {
                        Gore.NewGore(projectile.position, new Vector2(projectile.velocity.X * 0.05f, projectile.velocity.Y * 0.05f), Main.rand.Next(16, 18), 1);
                    }

                    // Same falling-star spawn as the on-hit case, so an arrow that hits and then
                    // dies produces two stars.
                    float spawnX = projectile.position.X + Main.rand.Next(-400, 400);
                    float spawnY = projectile.position.Y - Main.rand.Next(600, 900);
                    Vector2 spawnPosition = new Vector2(spawnX, spawnY);
                    float speedX = (projectile.position.X + projectile.width / 2) - spawnPosition.X;
                    float speedY = (projectile.position.Y + projectile.height / 2) - spawnPosition.Y;
                    float fallSpeed = 22f;
                    float scaleFactor = (float)Math.Sqrt((speedX * speedX + speedY * speedY));
                    scaleFactor = fallSpeed / scaleFactor;
                    speedX *= scaleFactor;
                    speedY *= scaleFactor;
                    int starDamage = (int)(projectile.damage * 0.8);
                    int starIndex = Projectile.NewProjectile(spawnX, spawnY, speedX, speedY, ProjectileID.HallowStar, starDamage, projectile.knockBack, projectile.owner);
                    Main.projectile[starIndex].ai[1] = projectile.position.Y;
                    // Only the star spawned on death gets ai[0] set to 1; the one spawned on hit
                    // leaves it unchanged.
                    Main.projectile[starIndex].ai[0] = 1;
                    return false;
                case ProjectileID.HallowStar:
                    return false;
            }
            return true;
        }

        public override void Kill(Projectile projectile, int timeLeft)
        {
            switch (projectile.type)
            {
                case ProjectileID.BoneArrow:
                    // One or two bones fly backward from the arrow's last velocity with some
                    // jitter, each with 40% of its damage.
                    var boneCount = Main.rand.Next(1, 3);
                    for (int i = 0; i < boneCount; i++)
                    {
                        float boneSpeedX = (0f - projectile.velocity.X) * Main.rand.Next(40, 70) * 0.01f + Main.rand.Next(-20, 21) * 0.1f;
                        float boneSpeedY = (0f - projectile.velocity.Y) * Main.rand.Next(40, 70) * 0.01f + Main.rand.Next(-20, 21) * 0.1f;
                        Projectile.NewProjectile(projectile.position.X, projectile.position.Y, boneSpeedX, boneSpeedY, ModContent.ProjectileType<MelviTro.Projectiles.Bone>(), (int)(projectile.damage * 0.4), 0f, projectile.owner);
                    }
                    break;
                case ProjectileID.ToxicFlask:
                    // The flask's scale is cubed and truncated to count the drops: 1 gives 1, 1.26
                    // gives 2, and a fully grown 1.5 gives 3. Each drop is enlarged by the same
                    // scale and gets 67% of the damage, so 30 becomes 20.
                    var dropCount = (int)Math.Pow(projectile.scale, 3);
                    for (int i = 0; i < dropCount; i++)
                    {
                        // Next(-2, 2) gives -2 to 1, used as both the sideways speed and the spawn
                        // offset; the downward speed is 10 to 20.
                        float dropSpeedX = Main.rand.Next(-2, 2);
                        float dropSpeedY = Main.rand.NextFloat(10, 20);
                        int dropIndex = Projectile.NewProjectile(projectile.position.X + dropSpeedX, projectile.position.Y, dropSpeedX, dropSpeedY, ModContent.ProjectileType<MelviTro.Projectiles.ToxicDrop>(), (int)(projectile.damage * 0.67), 0f, projectile.owner);
                        Main.projectile[dropIndex].scale *= projectile.scale;

                    }
                    break;
                case ProjectileID.GrenadeI:
                case ProjectileID.GrenadeII:
                    // Four or five pieces of shrapnel, each with a random speed from -20 to 20 on
                    // each axis and 25% of the grenade's damage.
                    var shrapnelCount = Main.rand.Next(4, 6);
                    for (int i = 0; i < shrapnelCount; i++)
                    {
                        float shrapnelSpeedX = Main.rand.NextFloat(-4, 4) * 5;
                        float shrapnelSpeedY = Main.rand.NextFloat(-4, 4) * 5;
                        Projectile.NewProjectile(projectile.position.X, projectile.position.Y, shrapnelSpeedX, shrapnelSpeedY, ModContent.ProjectileType<MelviTro.Projectiles.Shrapnel>(), (int)(projectile.damage * 0.25), 0f, projectile.owner);
                    }
                    break;
                case ProjectileID.GrenadeIII:
                case ProjectileID.GrenadeIV:
                    // The stronger grenades throw five or six pieces with the same speeds and
                    // damage share.
                    var largerShrapnelCount = Main.rand.Next(5, 7);
                    for (int i = 0; i < largerShrapnelCount; i++)
                    {
                        float shrapnelSpeedX = Main.rand.NextFloat(-4, 4) * 5;
                        float shrapnelSpeedY = Main.rand.NextFloat(-4, 4) * 5;
                        Projectile.NewProjectile(projectile.position.X, projectile.position.Y, shrapnelSpeedX, shrapnelSpeedY, ModContent.ProjectileType<MelviTro.Projectiles.Shrapnel>(), (int)(projectile.damage * 0.25), 0f, projectile.owner);
                    }
                    break;                
            }
        }
    }
    }
