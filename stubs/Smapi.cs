// Stand-in for the SMAPI mod loader: only the members that MobSpawner calls, plus what a host
// needs to load a mod and raise a warp.
using System;
using System.IO;
using System.Text.Json;
using StardewValley;

namespace StardewModdingAPI
{
    /// <summary>The base class of a mod's entry class; the host sets Helper and Monitor, then calls Entry.</summary>
    public abstract class Mod
    {
        public IModHelper Helper { get; set; }
        public IMonitor Monitor { get; set; }

        public abstract void Entry(IModHelper helper);
    }

    public interface IModHelper
    {
        T ReadConfig<T>() where T : class, new();
    }

    public interface IMonitor
    {
        void Log(string message);
    }

    /// <summary>The helper for one mod's folder.</summary>
    public class ModHelper : IModHelper
    {
        private readonly string directoryPath;

        public ModHelper(string directoryPath)
        {
            this.directoryPath = directoryPath;
        }

        /// <summary>Reads config.json in the mod's folder; where there is none, writes T's defaults there.</summary>
        public T ReadConfig<T>() where T : class, new()
        {
            string path = Path.Combine(directoryPath, "config.json");
            if (File.Exists(path))
            {
                return JsonSerializer.Deserialize<T>(File.ReadAllText(path));
            }
            T config = new T();
            File.WriteAllText(path, JsonSerializer.Serialize(config, new JsonSerializerOptions { WriteIndented = true }));
            return config;
        }
    }

    public class ConsoleMonitor : IMonitor
    {
        public void Log(string message)
        {
            Console.WriteLine(message);
        }
    }
}

namespace StardewModdingAPI.Events
{
    public class EventArgsPlayerWarped : EventArgs
    {
        public GameLocation NewLocation { get; }

        public EventArgsPlayerWarped(GameLocation newLocation)
        {
            NewLocation = newLocation;
        }
    }

    public static class PlayerEvents
    {
        public static event EventHandler<EventArgsPlayerWarped> Warped;

        /// <summary>Called by the host when the player has warped into a location.</summary>
        public static void InvokeWarped(GameLocation newLocation)
        {
            Warped?.Invoke(null, new EventArgsPlayerWarped(newLocation));
        }
    }
}
