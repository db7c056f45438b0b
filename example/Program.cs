// Does the mod loader's part: loads the mod in this program's folder as SMAPI would, then warps
// the player into mine level N (`dotnet run --project example -- N`) or, for any other argument,
// into an ordinary location, and prints the monsters that are there afterwards.
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.Json;
using StardewModdingAPI;
using StardewModdingAPI.Events;
using StardewValley;
using StardewValley.Locations;
using StardewValley.Monsters;

namespace MobSpawner.Example
{
    internal class Program
    {
        private static void Main(string[] args)
        {
            string folder = AppContext.BaseDirectory;
            JsonElement manifest = JsonDocument.Parse(File.ReadAllText(Path.Combine(folder, "manifest.json"))).RootElement;
            Assembly assembly = Assembly.LoadFrom(Path.Combine(folder, manifest.GetProperty("EntryDll").GetString()));
            Mod mod = (Mod)Activator.CreateInstance(assembly.GetTypes().Single(t => t.IsSubclassOf(typeof(Mod))));
            mod.Helper = new ModHelper(folder);
            mod.Monitor = new ConsoleMonitor();
            mod.Entry(mod.Helper);

            string[] rows = { "..o...", "......", ".o..o.", "......" };
            GameLocation location = args.Length > 0 && int.TryParse(args[0], out int level) ? new MineShaft(level, rows) : new GameLocation(rows);
            PlayerEvents.InvokeWarped(location);
            foreach (Monster m in location.characters)
            {
                Console.WriteLine(m.Name + " at " + m.Tile.X + "," + m.Tile.Y);
            }
        }
    }
}
