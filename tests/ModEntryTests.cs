/*
 * Every test gets a fresh object from xUnit, so each starts with an empty temporary folder and an
 * empty RecordingMonitor. A test may first write config.json there. warp then builds a ModEntry,
 * calls Entry and raises one warp. It returns the monsters left in the location as "Name at X,Y"
 * strings, in list order, and the asserts check those strings and the logged lines.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.Json;
using StardewModdingAPI;
using StardewModdingAPI.Events;
using StardewValley;
using StardewValley.Locations;
using Xunit;

namespace MobSpawner.Tests
{
    /// <summary>Drives ModEntry as the loader does: Helper and Monitor set, Entry called, warps raised.</summary>
    public class ModEntryTests
    {
        private class RecordingMonitor : IMonitor
        {
            public List<string> Lines = new List<string>();

            public void Log(string message)
            {
                Lines.Add(message);
            }
        }

        private readonly string folder = Directory.CreateTempSubdirectory().FullName;
        private readonly RecordingMonitor monitor = new RecordingMonitor();

        /// <summary>
        /// xUnit runs this constructor once per test, because it creates a new instance for every
        /// test.
        /// </summary>
        public ModEntryTests()
        {
            // Warped is static: drop the mods of earlier tests so that only this test's mod listens.
            typeof(PlayerEvents).GetField("Warped", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, null);
        }

        private List<string> warp(GameLocation location, string configJson = null)
        {
            if (configJson != null)
            {
                File.WriteAllText(Path.Combine(folder, "config.json"), configJson);
            }
            // Entry has to run before InvokeWarped, or no handler of this mod would be listening
            // when the warp is raised.
            ModEntry mod = new ModEntry { Helper = new ModHelper(folder), Monitor = monitor };
            mod.Entry(mod.Helper);
            PlayerEvents.InvokeWarped(location);
            return location.characters.Select(m => m.Name + " at " + m.Tile.X + "," + m.Tile.Y).ToList();
        }

        [Fact]
        public void EntryReadsConfigJsonAndListensForWarps()
        {
            List<string> spawned = warp(new MineShaft(4, "."), "{ \"spawnBatLevel\": \"2;4;\" }");

            Assert.Equal(new[] { "Bat at 0,0" }, spawned);
        }

        [Fact]
        public void MissingConfigJsonIsWrittenWithTheDefaults()
        {
            List<string> spawned = warp(new MineShaft(5, "."));

            string written = File.ReadAllText(Path.Combine(folder, "config.json"));
            // Both sides go through serialize, deserialize and serialize again, so only the values
            // are compared and the indented layout of the written file makes no difference.
            Assert.Equal(JsonSerializer.Serialize(new ModConfig()), JsonSerializer.Serialize(JsonSerializer.Deserialize<ModConfig>(written)));
            Assert.Equal(new[] { "Bat at 0,0" }, spawned);
        }

        [Fact]
        public void MineLevelGetsTheListedKindsInTurnColumnByColumnAroundStones()
        {
            List<string> spawned = warp(new MineShaft(6, "...", ".o."));

            // The rows give a 3-by-2 map with a stone at 1,1. Tiles are visited with x outer and y
            // inner: 0,0 Fly, 0,1 Ghost, 1,0 RockGolem, 1,1 skipped for the stone, 2,0 Fly, 2,1
            // Ghost, so the kinds repeat in turn.
            Assert.Equal(new[] { "Fly at 0,0", "Ghost at 0,1", "RockGolem at 1,0", "Fly at 2,0", "Ghost at 2,1" }, spawned);
            Assert.Equal(new[] { "3 eval", "spawn: 0 0 monster: Fly", "3 eval", "spawn: 0 1 monster: Ghost" }, monitor.Lines.Take(4));
            // Five spawns with two lines each make ten, and the stone tile adds no line.
            Assert.Equal(10, monitor.Lines.Count);
        }

        [Fact]
        public void UnlistedLevelAndOrdinaryLocationGetNothing()
        {
            Assert.Empty(warp(new MineShaft(3, "..")));
            Assert.Equal(new[] { "0 eval", "0 eval" }, monitor.Lines);
            // The monitor is not checked after this warp, only that no monster appears.
            Assert.Empty(warp(new GameLocation("..")));
        }

        [Theory]
        [InlineData("5", true)]
        [InlineData("3;5;", true)]
        [InlineData("3;7", false)]
        [InlineData("05", false)]
        public void LevelListsMatchWholeEntriesOnly(string batLevels, bool spawns)
        {
            List<string> spawned = warp(new MineShaft(5, "."), "{ \"spawnBatLevel\": \"" + batLevels + "\" }");

            // The one-tile map can hold at most one monster, so a count of one means the level
            // matched.
            Assert.Equal(spawns, spawned.Count == 1);
        }
    }
}
