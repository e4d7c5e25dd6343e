/*
 * Static match settings read when a game starts. Level, map and mode decide the starting lives and
 * money, which features and towers are open, the hero and pet used, and the quest kill target.
 * Each property is computed on every read from the current fields, so changing map or mode changes
 * later results.
 */
using UnityEngine;
using reward;
using hero;
using pet;

public class GameSetup
{
    static public int level = 1;
    static public int map = 24;
    static public GameMode gameMode = GameMode.normal;

    static public int Healthy
    {
        get
        {
            if (gameMode == GameMode.normal) return 20;
            if (gameMode == GameMode.rankEndless) return 1;
            if (gameMode == GameMode.questKillEnemies) return 5;

            // Any mode not listed falls back to the normal 20 lives.
            return 20;
        }
    }

    static public int Money
    {
        get
        {
            if (gameMode == GameMode.normal)
            {

                // Normal-mode money depends on the map: maps up to 19 give 800, maps 20 to 25 give
                // 1200, later maps give 1600. For example, the default map 24 gives 1200.
                if (map <= 19) return 800;
                if (map <= 25) return 1200;

                return 1600;
            }

            if (gameMode == GameMode.rankEndless) return 1500;
            if (gameMode == GameMode.questKillEnemies) return 800;

            // Any other mode starts with no money.
            return 0;
        }
    }

    static public bool openHellFire
    {
        get
        {
            // In normal mode this opens from map 4; rank endless and kill quests have it on
            // whatever the map.
            return (map > 3 || gameMode == GameMode.rankEndless || gameMode == GameMode.questKillEnemies);
        }
    }

    static public bool openItem
    {
        get
        {
            return (map > 3 || gameMode == GameMode.rankEndless || gameMode == GameMode.questKillEnemies);
        }
    }

    static public bool openHero
    {
        get
        {
            return (map > 2 || gameMode == GameMode.rankEndless || gameMode == GameMode.questKillEnemies);
        }
    }

    static public bool[] openTowers
    {
        get
        {
            if (gameMode == GameMode.normal)
            {
                // Each flag is a tower slot. Normal map 1 opens two, map 2 opens three, and later
                // maps and the other modes open all four.
                if (map == 1) return new bool[] { true, true, false, false };
                if (map == 2) return new bool[] { true, true, true, false };

                return new bool[] { true, true, true, true };
            }
            if (gameMode == GameMode.rankEndless) return new bool[] { true, true, true, true };
            if (gameMode == GameMode.questKillEnemies) return new bool[] { true, true, true, true };

            return new bool[] { true, true, true, true };
        }
    }

    static public bool openUpgrade
    {
        get
        {
            return (map > 1 || gameMode == GameMode.rankEndless || gameMode == GameMode.questKillEnemies);
        }
    }

    static public TypeHero heroUsed
    {
        get
        {
            // Normal map 2 forces the archer hero whatever the player chose.
            if (gameMode == GameMode.normal && map == 2) return TypeHero.heroArcher;

            return StaticData.heroUsed;
        }
    }

    static public int boardRuneIndex
    {
        get
        {
            // The saved index is capped at the number of rune boards, and it reads 1 when nothing
            // is saved.
            return Mathf.Min(SavePrefs.GetInt("BoardRuneIndexUsed", 1), StaticData.countBoardRune);
        }
        set
        {
            SavePrefs.SetInt("BoardRuneIndexUsed", value);
        }
    }

    static public bool fastGame
    {
        get
        {
            if (gameMode == GameMode.rankEndless) return false;
            return true;
        }
    }

    static public int countKillEnemies
    {
        get
        {
            if (gameMode == GameMode.questKillEnemies)
            {
                // Every map has the same base of 50, so map 3 at level 2 needs 50 + 2 * 50 = 150
                // kills. map must be from 1 to 6 to index this array.
                int[] ranges = new int[] { 50, 50, 50, 50, 50, 50 };

                return ranges[map - 1] + level * 50;
            }

            return 0;
        }
    }

    static public TypePet petUsed => StaticData.petUsed;
    /// <summary>
    /// Needs map 4 or later in normal mode, or any other mode, plus the chosen pet unlocked and
    /// pets opened.
    /// </summary>
    static public bool canUsePet => (map > 3 || gameMode != GameMode.normal) && StaticData.IsUnlockPet(petUsed) && StaticData.openPet;
}
