/*
 * Describes one endless-ranking entry as read from JSON, and can save itself to and restore itself
 * from saved prefs under fixed PlayerRankEndless keys.
 */
using System;
using UnityEngine;

namespace rank
{
    [System.Serializable()]
    public class PlayerRank_Endless
    {
        public string id;
        public string playerName;
        public int iconIndex;
        public int waveCurrent;
        public int typeHero;
        /// <summary>
        /// -1 means no pet; DisplayRank then passes no pet sprite to the row.
        /// </summary>
        public int typePet = -1;
        public int levelPlayer = 1;
        public float timeCurrent;
        public int gems;
        public int startMoney;

        /// <summary>
        /// Writes eight fields; gems and startMoney are neither saved nor restored by Load.
        /// </summary>
        public void Save()
        {
            SavePrefs.SetString("PlayerRankEndlessId", id);
            SavePrefs.SetString("PlayerRankEndlessPlayerName", playerName);
            SavePrefs.SetInt("PlayerRankEndlessIconIndex", iconIndex);
            SavePrefs.SetInt("PlayerRankEndlessWaveCurrent", waveCurrent);
            SavePrefs.SetInt("PlayerRankEndlessTypeHero", typeHero);
            SavePrefs.SetInt("PlayerRankEndlessTypePet", typePet);
            SavePrefs.SetInt("PlayerRankEndlessLevelPlayer", levelPlayer);
            SavePrefs.SetFloat("PlayerRankEndlessTimeCurrent", timeCurrent);
        }
        /// <summary>
        /// Builds a fresh entry from saved prefs; absent keys give a null id and name, 0 for the
        /// numeric fields, and level 1.
        /// </summary>
        public static PlayerRank_Endless Load()
        {
            return new PlayerRank_Endless
            {
                id = SavePrefs.GetString("PlayerRankEndlessId", null),
                playerName = SavePrefs.GetString("PlayerRankEndlessPlayerName", null),
                iconIndex = SavePrefs.GetInt("PlayerRankEndlessIconIndex", 0),
                waveCurrent = SavePrefs.GetInt("PlayerRankEndlessWaveCurrent", 0),
                typeHero = SavePrefs.GetInt("PlayerRankEndlessTypeHero", 0),
                typePet = SavePrefs.GetInt("PlayerRankEndlessTypePet", 0),
                levelPlayer = SavePrefs.GetInt("PlayerRankEndlessLevelPlayer", 1),
                timeCurrent = SavePrefs.GetFloat("PlayerRankEndlessTimeCurrent", 0),
            };
        }
    }
}
