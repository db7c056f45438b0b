// Stand-in for the game that SMAPI loads mods into, and for its framework's Vector2 and
// SpriteBatch: only the members that MobSpawner calls. Nothing is drawn; there is no renderer.
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using StardewValley.Monsters;
using xTile;

namespace Microsoft.Xna.Framework
{
    public record struct Vector2(float X, float Y);
}

namespace Microsoft.Xna.Framework.Graphics
{
    public class SpriteBatch
    {
        private bool open;

        public void Begin()
        {
            if (open)
            {
                throw new InvalidOperationException("Begin cannot be called again until End has been called.");
            }
            open = true;
        }

        public void End()
        {
            // End does not check that Begin came first. The framework's SpriteBatch throws
            // InvalidOperationException when End is called without Begin.
            open = false;
        }
    }
}

namespace xTile
{
    public class Layer
    {
        public int LayerWidth { get; init; }
        public int LayerHeight { get; init; }
    }

    /// <summary>A map whose only layer is Back.</summary>
    public class Map
    {
        private readonly Layer back;

        public Map(int width, int height)
        {
            back = new Layer { LayerWidth = width, LayerHeight = height };
        }

        public Layer GetLayer(string layerId)
        {
            return layerId == "Back" ? back : null;
        }
    }
}

namespace StardewValley
{
    public static class Game1
    {
        public static SpriteBatch spriteBatch = new SpriteBatch();
    }

    public class Object
    {
        public string Name { get; set; }
    }

    /// <summary>A location laid out from rows of text: '.' open floor, 'o' a stone.</summary>
    public class GameLocation
    {
        public Map map;
        public List<Monster> characters = new List<Monster>();
        public Dictionary<Vector2, Object> objects = new Dictionary<Vector2, Object>();

        public GameLocation(params string[] rows)
        {
            map = new Map(rows[0].Length, rows.Length);
            for (int y = 0; y < rows.Length; y++)
            {
                for (int x = 0; x < rows[y].Length; x++)
                {
                    if (rows[y][x] == 'o')
                    {
                        objects[new Vector2(x, y)] = new Object { Name = "Stone" };
                    }
                }
            }
        }

        public bool isTileOnMap(Vector2 tile)
        {
            Layer back = map.GetLayer("Back");
            return tile.X >= 0 && tile.Y >= 0 && tile.X < back.LayerWidth && tile.Y < back.LayerHeight;
        }

        public bool isTileOccupied(Vector2 tile, string characterToIgnore)
        {
            return objects.ContainsKey(tile) || characters.Any(c => c.Tile == tile && c.Name != characterToIgnore);
        }

        public bool isTileLocationTotallyClearAndPlaceable(Vector2 tile)
        {
            return isTileOnMap(tile) && !isTileOccupied(tile, "");
        }

        public Object getObjectAtTile(int x, int y)
        {
            return objects.GetValueOrDefault(new Vector2(x, y));
        }
    }
}

namespace StardewValley.Locations
{
    public class MineShaft : GameLocation
    {
        public int mineLevel;

        public MineShaft(int mineLevel, params string[] rows) : base(rows)
        {
            this.mineLevel = mineLevel;
        }

        public bool isTileClearForMineObjects(int x, int y)
        {
            return isTileLocationTotallyClearAndPlaceable(new Vector2(x, y));
        }
    }
}

namespace StardewValley.Monsters
{
    /// <summary>A monster at a tile; its name is its kind's.</summary>
    public abstract class Monster
    {
        public Vector2 Tile { get; private set; }
        public string Name => GetType().Name;

        protected Monster(Vector2 tile)
        {
            Tile = tile;
        }

        public void setTilePosition(int x, int y)
        {
            Tile = new Vector2(x, y);
        }

        /// <summary>
        /// Draws nothing in this stub, unlike the game, which draws the monster.
        /// </summary>
        public void drawAboveAllLayers(SpriteBatch b)
        {
        }
    }

    public class Bat : Monster
    {
        public Bat(Vector2 tile) : base(tile) { }
    }

    public class Duggy : Monster
    {
        public Duggy(Vector2 tile) : base(tile) { }
    }

    public class DustSpirit : Monster
    {
        public DustSpirit(Vector2 tile) : base(tile) { }
    }

    public class Skeleton : Monster
    {
        public Skeleton(Vector2 tile) : base(tile) { }
    }

    public class GreenSlime : Monster
    {
        public GreenSlime(Vector2 tile) : base(tile) { }
    }

    public class ShadowBrute : Monster
    {
        public ShadowBrute(Vector2 tile) : base(tile) { }
    }

    public class BigSlime : Monster
    {
        /// <summary>
        /// mineArea is ignored in this stub, unlike the game's constructor, which uses it.
        /// </summary>
        public BigSlime(Vector2 tile, int mineArea) : base(tile) { }
    }

    public class Bug : Monster
    {
        /// <summary>
        /// facingDirection is ignored in this stub, unlike the game's constructor, which sets the
        /// bug's facing from it.
        /// </summary>
        public Bug(Vector2 tile, int facingDirection) : base(tile) { }
    }

    public class Fly : Monster
    {
        public Fly(Vector2 tile) : base(tile) { }
    }

    public class Ghost : Monster
    {
        public Ghost(Vector2 tile) : base(tile) { }
    }

    public class RockGolem : Monster
    {
        public RockGolem(Vector2 tile) : base(tile) { }
    }

    public class Serpent : Monster
    {
        public Serpent(Vector2 tile) : base(tile) { }
    }

    public class ShadowShaman : Monster
    {
        public ShadowShaman(Vector2 tile) : base(tile) { }
    }

    public class SquidKid : Monster
    {
        public SquidKid(Vector2 tile) : base(tile) { }
    }

    public class Grub : Monster
    {
        public Grub(Vector2 tile) : base(tile) { }
    }

    public class LavaCrab : Monster
    {
        public LavaCrab(Vector2 tile) : base(tile) { }
    }

    public class MetalHead : Monster
    {
        /// <summary>
        /// mineArea is ignored in this stub, unlike the game's constructor, which uses it.
        /// </summary>
        public MetalHead(Vector2 tile, int mineArea) : base(tile) { }
    }

    public class RockCrab : Monster
    {
        public RockCrab(Vector2 tile) : base(tile) { }
    }

    public class Mummy : Monster
    {
        public Mummy(Vector2 tile) : base(tile) { }
    }
}
