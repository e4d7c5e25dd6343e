/*
 * Static accessors for saved player progress, each backed by a SavePrefs key; many keys are built
 * by appending an enum name or an index to a prefix. Progress in mapCurrent unlocks features:
 * runes, rank and pets open once it passes fixed maps, and pets can also be bought open early.
 * Hero and player levels are stored together with leftover exp, and the exp setters carry any
 * overflow into higher levels using fixed tables. When Application.companyName equals "Test",
 * several defaults change so that levels, maps, stars and crystals start high.
 */
using System.Collections.Generic;
using UnityEngine;

public class StaticData {
    public static int worldIndex {
        get {
            return SavePrefs.GetInt("WorldIndex", 0);
        }
        set {
            SavePrefs.SetInt("WorldIndex", value);
        }
    } 
    // datas pet
    public static pet.TypePet petUsed {
        get {
            return (pet.TypePet)SavePrefs.GetInt("PetUse", 0);
        }
        set {
            SavePrefs.SetInt("PetUse", (int)value);
        }
    }

    public static void UnlockPet(pet.TypePet typePet, bool unlock) {
        // The key is "UnlockPet" plus the enum member's name, so renaming a member leaves its
        // saved flag behind under the old key.
        SavePrefs.SetInt("UnlockPet" + (typePet.ToString()), unlock ? 1 : 0);
    }

    public static bool IsUnlockPet(pet.TypePet typePet) {
        // Until pets are open, every pet reads as locked, whatever its saved flag says.
        if (!openPet) return false;

        return SavePrefs.GetInt("UnlockPet" + (typePet.ToString()), 0) == 1;
    }

    public static void SetLevelPet(pet.TypePet typePet, int level) {
        SavePrefs.SetInt("LevelPet" + (typePet.ToString()), level);
    }

    public static int GetLevelPet(pet.TypePet typePet) {
        int levelDefault = 1;
        return SavePrefs.GetInt("LevelPet" + (typePet.ToString()), levelDefault);
    }

    // skill pet
    public static void SetLevelSkillPet(pet.TypePet typePet, int skillIndex, int level) {
        // The key joins the pet's name and the skill index, e.g. "LevelSkillPet" + name +
        // "TypeSkill2" for skill 2.
        SavePrefs.SetInt("LevelSkillPet" + (typePet.ToString()) + "TypeSkill" + skillIndex, level);
    }

    public static int GetLevelSkillPet(pet.TypePet typePet, int skillIndex) {
        return SavePrefs.GetInt("LevelSkillPet" + (typePet.ToString()) + "TypeSkill" + skillIndex, 0);
    }

    public static int GetPointUpgradeSkillPet(pet.TypePet typePet) {
        int skillOne = GetLevelSkillPet(typePet, 1);
        int skillTwo = GetLevelSkillPet(typePet, 2);
        int skillTheree = GetLevelSkillPet(typePet, 3);
        // Each pet level grants three points, and the levels of skills 1 to 3 count as spent. E.g.
        // level 2 with skill levels 1, 1 and 0 leaves 6 - 2 = 4.
        return (GetLevelPet(typePet) * 3 - skillOne - skillTwo - skillTheree);
    }

    // datas player
    public static hero.TypeHero heroUsed {
        get {
            return (hero.TypeHero)SavePrefs.GetInt("HeroUse", 0);
        }
        set {
            SavePrefs.SetInt("HeroUse", (int)value);
        }
    }

    public static bool IsUnlockHero(hero.TypeHero typeHero) {
        // Only the archer defaults to unlocked; any other hero needs a stored 1.
        int unlock = 0;
        if (typeHero == hero.TypeHero.heroArcher) {
            unlock = 1;
        }
        return SavePrefs.GetInt("UnlockHero" + (typeHero.ToString()), unlock) == 1;
    }

    public static void UnlockHero(hero.TypeHero typeHero) {
        SavePrefs.SetInt("UnlockHero" + (typeHero.ToString()), 1);
    }

    // player level
    public static int GetLevelHero(hero.TypeHero typeHero) {
        // Defaults to level 4 when the company name equals "Test" and to 1 otherwise. Reads are
        // capped at 21 even if a larger number is stored.
        int levelDefault = UnityEngine.Application.companyName == "Test" ? 4 : 1;
        return Mathf.Min(SavePrefs.GetInt("LevelHero" + (typeHero.ToString()), levelDefault), 21);
    }
    public static void SetLevelHero(hero.TypeHero typeHero, int level) {
        // Points are read before the new level is written, because their default depends on the
        // current level. Each level gained adds 2, e.g. 3 points at level 1 become 5 at level 2; a
        // lower level subtracts.
        int poinUpgrade = GetPointUpgradeSkillHero(typeHero);
        SetPointUpgradeSkillHero(typeHero, poinUpgrade + (level - GetLevelHero(typeHero)) * 2);
        int lastLevel = GetLevelHero(typeHero);
        // The stored level is at most 21.
        SavePrefs.SetInt("LevelHero" + (typeHero.ToString()), level > 21 ? 21 : level);
    }

    public static int GetExpForLevel(hero.TypeHero typeHero, int level) {
        // The table index is level - 1, so level must be at least 1; each hero has twelve steps.
        Dictionary<hero.TypeHero, int[]> dataLevel = new Dictionary<hero.TypeHero, int[]>();
        dataLevel.Add(hero.TypeHero.heroArcher, new int[12]{1000, 5000, 12000, 18000, 25000, 30000, 40000, 60000, 80000, 100000, 125000, 200000});
        dataLevel.Add(hero.TypeHero.heroWizart,          new int[12]{1000, 5000, 15000, 30000, 50000, 75000, 105000, 140000, 180000, 225000, 275000, 320000});
        dataLevel.Add(hero.TypeHero.heroFire,            new int[12]{1000, 5000, 15000, 30000, 50000, 75000, 105000, 140000, 180000, 225000, 275000, 320000});
        dataLevel.Add(hero.TypeHero.heroDevil,           new int[12]{1000, 5000, 15000, 30000, 50000, 75000, 105000, 140000, 180000, 225000, 275000, 320000});
        dataLevel.Add(hero.TypeHero.heroKnight,          new int[12]{1000, 5000, 15000, 30000, 50000, 75000, 105000, 140000, 180000, 225000, 275000, 320000});
        dataLevel.Add(hero.TypeHero.heroGolem,           new int[12]{1000, 5000, 15000, 30000, 50000, 75000, 105000, 140000, 180000, 225000, 275000, 320000});

        // Every level past 12 needs the last step plus 20000, e.g. 220000 for the archer and
        // 340000 for the other heroes.
        if (level > 12) {
            return dataLevel[typeHero][11] + 20000;
        }
        return dataLevel[typeHero][level - 1];
    }
    

    public static int GetExpExtra(hero.TypeHero typeHero) {
        // At level 21 the stored extra is ignored and the full requirement for level 21 is
        // returned.
        if (GetLevelHero(typeHero) == 21) {
            return GetExpForLevel(typeHero, 21);
        }
        
        return SavePrefs.GetInt("ExpExtra" + (typeHero.ToString()), 0);
    }
    public static void SetExpExtra(hero.TypeHero typeHero, int value) {
        // value is the exp earned past the start of the current level. E.g. an archer at level 1
        // given 2500: 2500 > 1000 leaves 1500 at level 2, which does not exceed 5000, so the
        // result is level 2 with 1500 extra.
        int lvl = GetLevelHero(typeHero);
        int maxExpToLevel = GetExpForLevel(typeHero, lvl);
        // Carries overflow exp into further levels, each level taking its own exp from the
        // table.
        while(value > maxExpToLevel) {
            value -= maxExpToLevel;
            lvl++;
            maxExpToLevel = GetExpForLevel(typeHero, lvl);
        }
        // Going past 21 pins the level at the top and drops the leftover exp.
        if(lvl > 21) {
            lvl = 21;
            value = 0;
        }
        // SetLevelHero also grants the skill points for the levels gained.
        SetLevelHero(typeHero, lvl);
        SavePrefs.SetInt("ExpExtra" + (typeHero.ToString()), value);
    }

    public static int GetLevelSkillHero(hero.TypeHero typeHero, int skillIndex) {
        // The hero's name and the skill index are joined with no separator.
        return SavePrefs.GetInt("LevelSkillHero" + (typeHero.ToString()) + (skillIndex.ToString()), 0);
    }

    public static void SetLevelSkillHero(hero.TypeHero typeHero, int skillIndex, int level) {
        SavePrefs.SetInt("LevelSkillHero" + (typeHero.ToString()) + (skillIndex.ToString()), level);
    }

    public static int GetPointUpgradeSkillHero(hero.TypeHero typeHero) {
        // If no value is stored, the points default to two per current level.
        return SavePrefs.GetInt("PointUpgradeSkillHero" + typeHero.ToString(), GetLevelHero(typeHero) * 2);
    }

    public static void SetPointUpgradeSkillHero(hero.TypeHero typeHero, int count) {
        SavePrefs.SetInt("PointUpgradeSkillHero" + typeHero.ToString(), count);
    }

    public static string playerID {
        get {
            return ServiceManager.GetUser().id;
        }
    }

    public static string playerNameService {
        get {
            // Without a service sign-in, a fixed placeholder name is returned and the service user
            // is never read.
            if(!ServiceManager.IsSignInService()) return "Player Name";
            return ServiceManager.GetUser().userName;
        }
    }

    public static string pathRankEndlessDatabase {
        get {
            return "Rank/RankEndless/PlayerData/";
        }
    }

    public static string linkFB {
        get {
            return "fb://page/100000000000000";
        }
    }

    public static string linkFBWeb {
        get {
            return "https://www.facebook.com/ExampleGamePage/";
        }
    }

    public static string linkGame {
        get {
            return "https://play.google.com/store/apps/details?id=com.example.game";
        }
    }

    public static string linkMoreGame {
        get {
            return "https://play.google.com/store/apps/dev?id=0000000000000000000";
        }
    }

    public static string dateTimeBackup {
        get {
            return SavePrefs.GetString("datebackup", "no data");
        }
        set {
            SavePrefs.SetString("datebackup", value);
        }
    }


    public static int iconIndex {
        get {
            return SavePrefs.GetInt("IconNational", -1);
        }
        set {
            SavePrefs.SetInt("IconNational", value);
        }
    }

    public static int score {
        get {
            return SavePrefs.GetInt("ScoreRank", 0);
        }
        set {
            SavePrefs.SetInt("ScoreRank", value);
        }
    }

    public static int maxMap {
        get {
            // The number of maps; GetStars sums over maps 1 to this.
            return 37;
        }
    }

    public static int mapCurrent {
        get {
            // Defaults to the last map when the company name equals "Test" and to map 1 otherwise.
            int valueDeault = UnityEngine.Application.companyName == "Test" ? maxMap : 1;
            return SavePrefs.GetInt("MapCurrent", valueDeault);
        }
        set {
            // Reaching map 6 or map 15 reports the matching achievement as complete before the
            // value is saved.
            if(value == 6) {
                ServiceManager.ReportProgresschivement("ACHIEVEMENT_ID_REPUTABLE", 100, null);
            }
            if(value == 15) {
                ServiceManager.ReportProgresschivement("ACHIEVEMENT_ID_GENERAL", 100, null);
            }
            SavePrefs.SetInt("MapCurrent", value);
        }
    }

    public static int Gems {
        get {
            return SavePrefs.GetInt("Gems", 0);
        }
        set {
            SavePrefs.SetInt("Gems", value);
        }
    }

    public static int Crystals {
        get {
            int valueDefault = UnityEngine.Application.companyName == "Test" ? 100000 : 0;
            return SavePrefs.GetInt("Crystals", valueDefault);
        }
        set {
            SavePrefs.SetInt("Crystals", value);
        }
    }

    public static int GetStars(int level) {
        // Total stars for one difficulty, summed over maps 1 to 37.
        int total = 0;
        for(int i = 0; i < maxMap; i++) {
            int map = i + 1;
            total += GetStarOfMap(map, level);
        }
        return total;
    }

    public static Vector2Int GetParamDisplay(float damage) {
        // Splits the damage into steps of 200 and returns a range two steps either side, with the
        // low end at least 1. E.g. 1000 gives 5, so (3, 7); 100 gives 0, so (1, 2).
        int cofficient = 2;
        int count = ((int)damage) / 200;
        return new Vector2Int(Mathf.Max(count - cofficient, 1), count + cofficient);
    }

    public static int GetStarOfMap(int map, int level) {
        int valueDefault = 0;
        // With the "Test" company name, every map before mapCurrent shows three stars on
        // difficulties 1 to 3.
        if(UnityEngine.Application.companyName == "Test" && level < 4 && map < mapCurrent) {
            valueDefault = 3;
        }
        return SavePrefs.GetInt("StarsOfMap" + map + "Level" + level, valueDefault);
    }

    public static void SetStarOfMap(int map, int level, int value) {
        // Reads the old value before writing so the difference can be applied to the star count
        // for that difficulty. E.g. raising difficulty 2 from 1 to 3 stars adds 2 to the hard
        // count; lowering the stars subtracts.
        int oldValue = GetStarOfMap(map, level);
        SavePrefs.SetInt("StarsOfMap" + map + "Level" + level, value);
        if(level == 1) {
            countStarNormalUpgradeTower += value - oldValue;
        }
        if(level == 2) {
            countStarHardUpgradeTower += value - oldValue;
        }
        if(level == 3) {
            countStarVeryHardUpgradeTower += value - oldValue;
        }
    }

    public static int GetLevelMap(int map) {
        return SavePrefs.GetInt("LevelMap" + map, 1);
    }

    public static void SetLevelMap(int map, int level) {
        SavePrefs.SetInt("LevelMap" + map, level);
    }

    public static void SetLevelTower(tower.TypeTower typeTower, int level) {
        // The tower type's enum name is appended to the key.
        SavePrefs.SetInt("LevelTower" + typeTower, level);
    }

    public static int GetLevelTower(tower.TypeTower typeTower) {
        return SavePrefs.GetInt("LevelTower" + typeTower, 0);
    }

    public static int countStarNormalUpgradeTower {
        get {
            // Running star count for difficulty 1, changed by SetStarOfMap on every star change;
            // the hard and very hard counts below work the same way.
            return SavePrefs.GetInt("CountStarNormalUpgradeTower", 0);
        }
        set {
            SavePrefs.SetInt("CountStarNormalUpgradeTower", value);
        }
    }

    public static int countStarHardUpgradeTower {
        get {
            return SavePrefs.GetInt("CountStarHardUpgradeTower", 0);
        }
        set {
            SavePrefs.SetInt("CountStarHardUpgradeTower", value);
        }
    }

    public static int countStarVeryHardUpgradeTower {
        get {
            return SavePrefs.GetInt("CountStarVeryHardUpgradeTower", 0);
        }
        set {
            SavePrefs.SetInt("CountStarVeryHardUpgradeTower", value);
        }
    }

    public static List<tower.TypeTower> allTowers {
        get {
            // Builds a new list on every read, so changes a caller makes do not carry over to the
            // next read.
            return new List<tower.TypeTower>() {
                tower.TypeTower.towerSoldier, 
                tower.TypeTower.towerArcher, 
                tower.TypeTower.towerWizart,
                tower.TypeTower.towerCannon
            };
        }
    }
    public static int GetStarToUpgradeTower(tower.TypeTower typeTower, int level) {
        // level is 1 to 3 and indexes the tower's cost array; any other tower type costs 0. E.g.
        // the cannon at level 3 needs 30 stars.
        if(typeTower == tower.TypeTower.towerSoldier) {
            int[] values = {10, 15, 20};
            return values[level - 1];
        }
        if(typeTower == tower.TypeTower.towerArcher) {
            int[] values = {10, 15, 20};
            return values[level - 1];
        }
        if(typeTower == tower.TypeTower.towerWizart) {
            int[] values = {15, 20, 25};
            return values[level - 1];
        }
        if(typeTower == tower.TypeTower.towerCannon) {
            int[] values = {15, 20, 30};
            return values[level - 1];
        }
        return 0;
    }

    public static void SetOwnItem(TypeItem typeItem, int count) {
        // A positive change goes to the earned counter and a negative one to the used counter;
        // then the new count is saved.
        int changeInt = count  - GetOwnItem(typeItem);
        if(changeInt < 0) {
            int currentUse = SavePrefs.GetInt("UsedItem" + typeItem, 0);
            SavePrefs.SetInt("UsedItem" + typeItem, currentUse - changeInt);
        }
        else if(changeInt > 0) {
            // The first time, the earned counter starts from the current owned count. E.g. 5 owned
            // set to 8 saves 8 earned; later, setting 8 to 6 adds 2 used.
            int currentEarn = SavePrefs.GetInt("EarnItem" + typeItem, GetOwnItem(typeItem));
            SavePrefs.SetInt("EarnItem" + typeItem, currentEarn + changeInt);
        }
        SavePrefs.SetInt("OwnItem" + typeItem, count);
    }

    public static int GetOwnItem(TypeItem typeItem) {
        return SavePrefs.GetInt("OwnItem" + typeItem, 0);
    }

    public static string playerName {
        get {
            // The default is computed on each read: the signed-in service name, or else the
            // localized "yourName" text.
            return SavePrefs.GetString("PlayerName", ServiceManager.IsSignInService() ? playerNameService : language.LanguageManager.GetText("yourName"));
        }
        set {
            SavePrefs.SetString("PlayerName", value);
        }
    }

    public static int countKillEnemies {
        get {
            return SavePrefs.GetInt("CountKillEnemies", 0);
        }
        set {
            SavePrefs.SetInt("CountKillEnemies", value);
        }
    }

    public static int countKillEnemiesWithTowerArcher {
        get {
            return SavePrefs.GetInt("CountKillEnemiesWithTowerArcher", 0);
        }
        set {
            SavePrefs.SetInt("CountKillEnemiesWithTowerArcher", value);
        }
    }
    public static int countKillEnemiesWithTowerSoldier {
        get {
            return SavePrefs.GetInt("CountKillEnemiesWithTowerSoldier", 0);
        }
        set {
            SavePrefs.SetInt("CountKillEnemiesWithTowerSoldier", value);
        }
    }

    public static int countKillEnemiesWithTowerWizart {
        get {
            return SavePrefs.GetInt("CountKillEnemiesWithTowerWizart", 0);
        }
        set {
            SavePrefs.SetInt("CountKillEnemiesWithTowerWizart", value);
        }
    }

    public static int countKillEnemiesWithTowerCannon {
        get {
            return SavePrefs.GetInt("CountKillEnemiesWithTowerCannon", 0);
        }
        set {
            SavePrefs.SetInt("CountKillEnemiesWithTowerCannon", value);
        }
    }

    public static int countKillBoss {
        get {
            return SavePrefs.GetInt("CountKillBoss", 0);
        }
        set {
            SavePrefs.SetInt("CountKillBoss", value);
        }
    }

    public static void SetShowInfoEnemy(int enemyIndex, bool show) {
        SavePrefs.SetInt("ShowInfoEnemy" + enemyIndex, show ? 1 : 0);
    }

    public static bool GetShowInfoEnemy(int enemyIndex) {
        // Stored as 1 for shown and 0 otherwise; an unset key reads as hidden.
        return SavePrefs.GetInt("ShowInfoEnemy" + enemyIndex, 0) == 1;
    }

    // rune
    public static  int countBoardRune {
        get {
            return 1;
        }
    }
    public static int mapRequestOpenRune {
        get {
            return 5;
        }
    }

    public static bool openRune {
        get {
            // Maps count from 1, so runes open once mapCurrent reaches 6.
            return mapCurrent > mapRequestOpenRune;
        }
    }

    // rank
    public static int mapRequestOpenRank {
        get {
            return 7;
        }
    }

    public static bool openRank {
        get {
            // Rank opens from map 8.
            return mapCurrent > mapRequestOpenRank;
        }
    }

    // pet
    public static int mapRequestOpenPet {
        get {
            return 18;
        }
    }

    public static bool openPet {
        get {
            // Pets open from map 19, or earlier once they have been bought.
            return mapCurrent > mapRequestOpenPet || buyOpenPet;
        }
    }

    public static bool canBuyOpenPet {
        get {
            // The early pet purchase is offered from map 8.
            return mapCurrent > 7;
        }
    }

    public static bool buyOpenPet {
        get {
            return SavePrefs.GetInt("BuyOpenPet", 0) == 1;
        }
        set {
            SavePrefs.SetInt("BuyOpenPet", value ? 1 : 0);
        }
    }

    // player level
    public static int GetLevelPlayer() {
        int levelDefault = 0;
        // The player level starts at 0, unlike hero levels, which start at 1.
        return SavePrefs.GetInt("LevelPlayer", levelDefault);
    }
    public static void SetLevelPlayer(int level) {
        SavePrefs.SetInt("LevelPlayer", level);
    }

    public static int GetExpForLevelPlayer(int level) {
        // Levels 0 to 11 have their own step; the top level, 12, reads level 11's.
        return new int[]{300, 1000, 2500, 5000, 10000, 20000, 40000, 80000, 100000, 100000, 1000000, 1000000}[Mathf.Min(level, 11)];
    }

    public static int GetExpExtraPlayer() {
        return SavePrefs.GetInt("ExpExtraPlayer", 0);
    }
    public static void SetExpExtraPlayer(int value) {
        // E.g. level 0 given 1500: 1500 > 300 leaves 1200 at level 1, 1200 > 1000 leaves 200 at
        // level 2, and 200 does not exceed 2500, so the result is level 2 with 200 extra.
        int lvl = GetLevelPlayer();
        int maxExpCorresspondLevel = GetExpForLevelPlayer(lvl);
        // Levels stop at 12, the top VIP level; exp past it stays as extra.
        while(lvl < 12 && value > maxExpCorresspondLevel) {
            value -= maxExpCorresspondLevel;
            lvl++;
            maxExpCorresspondLevel = GetExpForLevelPlayer(lvl);
        }
        SetLevelPlayer(lvl);
        SavePrefs.SetInt("ExpExtraPlayer", value);
    }

    public static int MoneyPurchasePlayer {
        get {
            // Running total of price counts, which MenuManager adds to for each restored product.
            return SavePrefs.GetInt("MoneyPurchasePlayer", 0);
        }
        set {
            SavePrefs.SetInt("MoneyPurchasePlayer", value);
        }
    }

    public static string PriceCurrency {
        get {
            // The currency of the most recently restored product; empty when none has been
            // restored.
            return SavePrefs.GetString("PriceCurrency", "");
        }
        set {
            SavePrefs.SetString("PriceCurrency", value);
        }
    }
}
