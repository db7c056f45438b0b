/*
 * Holds, for each monster type, the mine levels on which ModEntry spawns it. Each value is a
 * string of level numbers. A monster spawns on a level only when that level's number appears in
 * its string, either alone or as one entry of a semicolon-separated list.
 */
using System;

namespace MobSpawner
{
    class ModConfig
    {
        public String spawnBatLevel { get; set; } = "5";
        public String spawnDuggyLevel { get; set; } = "15";
        public String spawnDustSpiritLevel { get; set; } = "25";
        public String spawnSkeletonLevel { get; set; } = "35";
        public String spawnGreenSlimeLevel { get; set; } = "45";
        public String spawnShadowBruteLevel { get; set; } = "55";
        /// <summary>
        /// A semicolon list names several levels: with this default a big slime is added on levels
        /// 1, 11, 21 and so on up to 81.
        /// </summary>
        public String spawnBigSlimeLevel { get; set; } = "1;11;21;31;41;51;61;71;81";
        /// <summary>
        /// The trailing semicolon adds an empty final entry, which no level number ever matches.
        /// </summary>
        public String spawnBugLevel { get; set; } = "9;19;29;39;49;59;69;79;89;";
        public String spawnFlyLevel { get; set; } = "6;8;11;";
        public String spawnGhostLevel { get; set; } = "6;8;11;";
        public String spawnRockGolemLevel { get; set; } = "6";
        public String spawnGrubLevel { get; set; } = "7";
        public String spawnLavaCrabLevel { get; set; } = "8";
        public String spawnMetalHeadLevel { get; set; } = "15";
        public String spawnMummyLevel { get; set; } = "11";
        public String spawnRockCrabLevel { get; set; } = "17;29;34;";
        public String spawnSerpentLevel { get; set; } = "13";
        public String spawnShadowShamanLevel { get; set; } = "14";
        public String spawnSquidKidLevel { get; set; } = "16";
    }
}
