/*
 * Spawns extra monsters in mine levels each time the player warps. The warp handler passes the new
 * location to spawn, which ignores anything but a mine shaft and then scans every tile of the Back
 * layer. For each clear tile, getMonsterToSpawn builds the monster types configured for the
 * current level. One of them is picked in turn and handed to tryToAddMonster, which places it only
 * if the tile is still free. The config loaded in Entry is read by every level lookup.
 */
using StardewModdingAPI;
using StardewModdingAPI.Events;
using StardewValley;
using StardewValley.Locations;
using StardewValley.Monsters;
using System.Collections.Generic;
using System;

namespace MobSpawner
{
    /// <summary>The mod entry class loaded by SMAPI.</summary>
    internal class ModEntry : Mod
    {
        /// <summary>
        /// Loaded in Entry before the warp handler is subscribed, so lookups never see it unset.
        /// </summary>
        private ModConfig config;

        public override void Entry(IModHelper helper)
        {
            config = Helper.ReadConfig<ModConfig>();
            PlayerEvents.Warped += warpedEventListener;
        }

        private void warpedEventListener(object sender, EventArgsPlayerWarped e)
        {
            spawn(e.NewLocation);
        }
        private List<Monster> getMonsterToSpawn(int level, Microsoft.Xna.Framework.Vector2 vector2)
        {
            // Levels are compared as strings, so config entries must be plain digits: level 8
            // matches "8" but not "08" or " 8".
            var mineLevel = level.ToString();
            List<Monster> monsters = new List<Monster>();
            // The checks run in this fixed order, and spawn cycles through the list in that order.
            // With the defaults, level 11 yields big slime, fly, ghost, mummy. Each call builds
            // fresh monsters, all at the given position.
            if (containsMineLevel(mineLevel, config.spawnBatLevel))
            {
                monsters.Add(new Bat(vector2));
            }
            if (containsMineLevel(mineLevel, config.spawnDuggyLevel))
            {
                monsters.Add(new Duggy(vector2));
            }
            if (containsMineLevel(mineLevel, config.spawnDustSpiritLevel))
            {
                monsters.Add(new DustSpirit(vector2));
            }
            if (containsMineLevel(mineLevel, config.spawnSkeletonLevel))
            {
                monsters.Add(new Skeleton(vector2));
            }
            if (containsMineLevel(mineLevel, config.spawnGreenSlimeLevel))
            {
                monsters.Add(new GreenSlime(vector2));
            }
            if (containsMineLevel(mineLevel, config.spawnShadowBruteLevel))
            {
                monsters.Add(new ShadowBrute(vector2));
            }
            if (containsMineLevel(mineLevel, config.spawnBigSlimeLevel))
            {
                monsters.Add(new BigSlime(vector2, 1));
            }
            if (containsMineLevel(mineLevel, config.spawnBugLevel))
            {
                monsters.Add(new Bug(vector2, 1));
            }
            if (containsMineLevel(mineLevel, config.spawnFlyLevel))
            {
                monsters.Add(new Fly(vector2));
            }
            if (containsMineLevel(mineLevel, config.spawnGhostLevel))
            {
                monsters.Add(new Ghost(vector2));
            }
            if (containsMineLevel(mineLevel, config.spawnRockGolemLevel))
            {
                monsters.Add(new RockGolem(vector2));
            }
            if (containsMineLevel(mineLevel, config.spawnSerpentLevel))
            {
                monsters.Add(new Serpent(vector2));
            }
            if (containsMineLevel(mineLevel, config.spawnShadowShamanLevel))
            {
                monsters.Add(new ShadowShaman(vector2));
            }
            if (containsMineLevel(mineLevel, config.spawnSquidKidLevel))
            {
                monsters.Add(new SquidKid(vector2));
            }
            if (containsMineLevel(mineLevel, config.spawnGrubLevel))
            {
                monsters.Add(new Grub(vector2));
            }
            if (containsMineLevel(mineLevel, config.spawnLavaCrabLevel))
            {
                monsters.Add(new LavaCrab(vector2));
            }
            if (containsMineLevel(mineLevel, config.spawnMetalHeadLevel))
            {
                monsters.Add(new MetalHead(vector2, 1));
            }
            if (containsMineLevel(mineLevel, config.spawnRockCrabLevel))
            {
                monsters.Add(new RockCrab(vector2));
            }
            if (containsMineLevel(mineLevel, config.spawnMummyLevel))
            {
                monsters.Add(new Mummy(vector2));
            }

            return monsters;
        }

        private bool containsMineLevel(string mineLevel, string configLevelStr)
        {
            // Without a semicolon, the whole string must equal the level. With one, the method
            // returns true as soon as any split entry matches.
            if (configLevelStr.Contains(";"))
            {
                String[] levels = configLevelStr.Split(';');
                bool result = false;
                foreach (string level in levels)
                {
                    result = level.Equals(mineLevel);
                    if (result) { return result; }
                }
                return result;
            }
            else
            {
                return configLevelStr.Equals(mineLevel);
            }
        }

        public void tryToAddMonster(GameLocation gameLocation, Monster m, int tileX, int tileY)
        {
            // The cast throws unless the location is a MineShaft; spawn calls this only after its
            // own type check.
            MineShaft mineShaft = (MineShaft)gameLocation;
            // The monster is added only if the tile is clear for mine objects and nothing occupies
            // it; otherwise m is simply not placed.
            if ((mineShaft.isTileClearForMineObjects(tileX, tileY) && 
                !gameLocation.isTileOccupied(new Microsoft.Xna.Framework.Vector2(tileX, tileY), "")))
            {
                m.setTilePosition(tileX, tileY);
                gameLocation.characters.Add(m);
            }
        }

        public void spawn(GameLocation gameLocation)
        {
            
            // Any location that is not a mine shaft returns here without spawning anything.
            if (!(gameLocation is MineShaft mineShaft))
            {
                return;
            }
            xTile.Map map = gameLocation.map;
            int count = 0;
            // Tiles are visited column by column, with x outer and y inner, across the Back
            // layer's full size, so the rotation below runs down each column.
            for (int i = 0; i < map.GetLayer("Back").LayerWidth; i++)
            {
                for (int j = 0; j < map.GetLayer("Back").LayerHeight; j++)
                {
                    Microsoft.Xna.Framework.Vector2 tileVector2 = new Microsoft.Xna.Framework.Vector2(i, j);
                    if (mineShaft.isTileOnMap(tileVector2)
                        && mineShaft.isTileLocationTotallyClearAndPlaceable(tileVector2))
                    {
                        // The list is rebuilt for every tile, so each monster placed is a separate
                        // instance.
                        List<Monster> monsters = getMonsterToSpawn(mineShaft.mineLevel, tileVector2);
                        Monitor.Log(monsters.Count + " eval");
                        if (monsters != null && monsters.Count > 0)
                        {
                            // count rotates through the list: with four types, successive clear
                            // tiles get types 0, 1, 2, 3, 0 and so on. It advances even when
                            // tryToAddMonster declines the tile.
                            if (count >= monsters.Count)
                            {
                                count = 0;
                            }
                            Monster m = monsters[count];
                            Game1.spriteBatch.Begin();
                            m.drawAboveAllLayers(Game1.spriteBatch);
                            Game1.spriteBatch.End();
                            Monitor.Log("spawn: "+ i +" " + j +" monster: " + m.Name);
                            tryToAddMonster(mineShaft, m, i, j);
                            count++;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Deletes the object at (x, y) only when one exists and its name is exactly "Stone"; empty
        /// tiles and other objects are left alone.
        /// </summary>
        private void removeStone(MineShaft mineshaft, int x, int y)
        {
            StardewValley.Object tmpObject = mineshaft.getObjectAtTile(x, y);
            if (tmpObject != null)
            {
                if (tmpObject.Name.Equals("Stone"))
                {
                    mineshaft.objects.Remove(new Microsoft.Xna.Framework.Vector2(x, y));
                }
            }
        }
    }
}
