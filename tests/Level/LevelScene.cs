using System.Collections.Generic;
using Spine.Unity;
using showInfo;
using TMPro;
using tower;
using towerLand;
using UnityEngine;
using UnityEngine.Events;
using upgradeTowerInGame;
using Xunit;

namespace Game.Tests.Level
{
    /// <summary>
    /// The smallest "GamePlay" scene the in-level jobs read, built with the game's own classes as
    /// the scene holds them: cameras, effect pool, map with one road, the GamePlay object
    /// (GamePlay_Control and its parts), the tower ring menu, the pickers (GetObject, SelectTower)
    /// and the shared move markers. Prefabs and data assets that the level loads from Resources
    /// (enemies, wave data, towers, heroes, pets) are made and registered by the methods below.
    /// Shared with other test writers: derive from it, do not edit it.
    /// </summary>
    public abstract class LevelScene : LevelParts
    {
        // Road of the map, left to right (main camera space); the main camera looks at (0, 0).
        protected static readonly Vector3 RoadStart = new Vector3(-8, 0), RoadEnd = new Vector3(8, 0);
        // Points on the map stand at z = y (lower draws in front), as the game sets them.
        protected static readonly Vector3 HeroPoint = new Vector3(-2, -2, -2);
        // The UI camera looks at (0, 20): a UI point (x, 20 + y) is over the map point (x, y).
        protected static readonly Vector3 UiOffset = new Vector3(0, 20);

        protected static readonly int EnemyLayer = LayerMask.NameToLayer("Enemy");
        protected static readonly int ArmyLayer = LayerMask.NameToLayer("Army");
        // Buttons on the map (the ring menu's items) block taps from reaching the land below.
        protected static readonly int UiLayer = LayerMask.NameToLayer("UI");

        protected Camera MainCamera, UiCamera;
        protected GameObject GamePlay;
        protected GamePlay_Control Control;
        protected GamePlay_SpawnEnemy Spawn;
        protected GamePlay_EndGame EndGame;
        protected TextMeshPro HealthyText, MoneyText, WavesText;
        protected map.Map_Sub Map;
        protected GetObject Picker;
        protected SelectTower Selector;
        protected GameObject Circle;
        protected CircleUpgradeTower_HandleTower CircleHandle;
        protected ItemUpgradeTowerNormal[] CircleTowerItems;
        protected ItemSellTower CircleSell;
        protected ItemUpgradeTowerExtra[] CircleExtraItems;
        protected ShowInfoSell SellInfo;
        protected StaticObj Markers;

        /// <summary>
        /// Builds the level for GameSetup map/mode/level. With waves, GamePlay_SpawnEnemy is on
        /// the GamePlay object and reads the wave data and enemy kinds the test registered before
        /// (see Waves, EnemyKind). The scene's Awake runs here (after AddGamePlayParts); Start
        /// runs on the first Engine.Tick.
        /// </summary>
        protected void StartLevel(int map = 1, GameMode mode = GameMode.normal, int level = 1, bool waves = false)
        {
            GameSetup.map = map;
            GameSetup.gameMode = mode;
            GameSetup.level = level;

            MainCamera = LevelCamera("main", new Vector3(0, 0, -10), true);
            UiCamera = LevelCamera("ui", UiOffset + new Vector3(0, 0, -10), false);
            BuildEffects();
            BuildNextWaveSettings();
            BuildMap();
            BuildCircle();

            GameObject gamePlay = Inactive("GamePlay");
            gamePlay.AddComponent<GamePlay_Data>();
            GamePlay_Display display = Display(gamePlay);
            HealthyText = Get<TextMeshPro>(display, "textCountHealthy");
            MoneyText = Get<TextMeshPro>(display, "textCountMoney");
            WavesText = Get<TextMeshPro>(display, "textCountWaves");
            Set(gamePlay.AddComponent<GamePlay_GameState>(), "circleUpgradeTower_Setup", Circle.GetComponent<CircleUpgradeTower_Setup>());
            if (waves)
            {
                Spawn = gamePlay.AddComponent<GamePlay_SpawnEnemy>();
                Set(Spawn, "sosSource", SosSource());
                Set(Spawn, "nextWaveSource", NextWaveSource());
                GameObject line = Obj("line", null, false);
                line.AddComponent<LineRenderer>();
                line.AddComponent<CreateLine>();
                Set(Spawn, "line", line);
                ShowInfoEnemiesInRoad roadInfo = EnemiesInRoad();
                Set(Spawn, "showInfoEnemiesInRoad", roadInfo);
                // The road preview's enemy icons, loaded by the scene's RunCache: the enemy kinds
                // are registered before StartLevel.
                RunCache(roadInfo.LoadCache);
            }
            EndGame = gamePlay.AddComponent<GamePlay_EndGame>();
            GameObject infoHero = Obj("showInfoHero", gamePlay, false);
            ShowInfoHero showInfoHero = infoHero.AddComponent<ShowInfoHero>();
            Set(showInfoHero, "icon", infoHero.AddComponent<SpriteRenderer>());
            foreach (string text in new[] { "heroNameText", "describeHeroText", "hpText", "damageText", "rangerText", "speedAttackText" })
                Set(showInfoHero, text, Text(infoHero, text));
            Set(gamePlay.AddComponent<GamePlay_ShowInfo>(), "showInfoHero", showInfoHero);
            Control = gamePlay.AddComponent<GamePlay_Control>();
            GamePlay = gamePlay;
            AddGamePlayParts(gamePlay);

            BuildPickers(gamePlay.GetComponent<GamePlay_GameState>());
            BuildMarkers();
            gamePlay.SetActive(true);
        }

        /// <summary>
        /// Where a derived test adds the GamePlay object's other parts (boards, wiki, speed...)
        /// before its Awake, as GamePlay_Control finds them there once.
        /// </summary>
        protected virtual void AddGamePlayParts(GameObject gamePlay)
        {
        }

        /// <summary>Runs frames of 1/30 s until cond holds (at most maxSeconds).</summary>
        protected static bool RunUntil(System.Func<bool> cond, float maxSeconds = 30)
        {
            return Engine.RunUntil(cond, maxSeconds, 1 / 30f);
        }

        protected static void Run(float seconds)
        {
            Engine.Run(seconds, 1 / 30f);
        }

        #region scene objects

        protected static GameObject Inactive(string name, GameObject parent = null)
        {
            GameObject go = new GameObject(name);
            go.SetActive(false);
            if (parent != null) go.transform.SetParent(parent.transform, false);
            return go;
        }

        protected static GameObject Obj(string name, GameObject parent, bool active = true)
        {
            GameObject go = new GameObject(name);
            if (parent != null) go.transform.SetParent(parent.transform, false);
            go.SetActive(active);
            return go;
        }

        protected static TextMeshPro Text(GameObject parent, string name)
        {
            return Obj(name, parent).AddComponent<TextMeshPro>();
        }

        protected static SpriteRenderer Sprite(GameObject parent, string name, bool active = true)
        {
            return Obj(name, parent, active).AddComponent<SpriteRenderer>();
        }

        /// <summary>
        /// CallEffect's pool: the indices the code calls, each a blank effect (index 5 pops the
        /// gold text), then the effects called by name.
        /// </summary>
        void BuildEffects()
        {
            GameObject holder = Inactive("effects");
            List<GameObject> sources = new List<GameObject>();
            string[] named = { EffectName.EffectFire_3, EffectName.EffectFire_4, EffectName.EffectFreezedFly, EffectName.EffectFreezedGround,
                EffectName.EffectItemBomb_1, EffectName.EffectItemFreeze_1, EffectName.EffectLightingStrick_4, EffectName.EffectSoldier_3,
                EffectName.MovingFlag, InfoManager.Effect.healArcher, InfoManager.Effect.explosionHero };
            for (int i = 0; i < 60 + named.Length; i++)
            {
                GameObject effect = Obj(i < 60 ? "effect" + i : named[i - 60], holder, false);
                effect.AddComponent<Effect>();
                if (i == 5) Set(effect.AddComponent<PopGold>(), "countText", Text(effect, "count"));
                if (i == 40)
                {
                    effect.AddComponent<SpriteRenderer>();
                    Set(effect.AddComponent<PopText>(), "sprites", new[] { new Sprite(), new Sprite(), new Sprite() });
                }
                sources.Add(effect);
            }
            Set(holder.AddComponent<CallEffect>(), "allEffectSource", sources.ToArray());
            holder.SetActive(true);
        }

        void BuildNextWaveSettings()
        {
            GameObject go = Inactive("nextWaveSettings");
            buttonNextWave.NextWaveSettings settings = go.AddComponent<buttonNextWave.NextWaveSettings>();
            Set(settings, "width_height", new Vector2(1920, 1080));
            settings.bounds = new Bounds(UiOffset, new Vector3(16, 8));
            settings.cameraView = MainCamera;
            settings.cameraUI = UiCamera;
            settings.timeFilled = 10;
            settings.timeLife = 20;
            go.SetActive(true);
        }

        /// <summary>One run road from RoadStart to RoadEnd through (0, 0); the hero stands at HeroPoint.</summary>
        void BuildMap()
        {
            GameObject go = Inactive("map");
            GameObject roads = Obj("roads", go);
            GameObject road = Obj("road0", roads, false);
            road.AddComponent<road.Road_Data>().typeMove = TypeCharacterMove.run;
            road.AddComponent<road.Road_Control>();
            road.AddComponent<road.Road_Sub>();
            foreach (Vector3 p in new[] { RoadStart, Vector3.zero, RoadEnd })
                Obj("flag", road).transform.position = p;
            road.SetActive(true);
            GameObject heroPoint = Obj("posInitHero", go);
            heroPoint.transform.position = HeroPoint;
            map.Map_Data data = go.AddComponent<map.Map_Data>();
            Set(data, "allRoad", roads);
            Set(data, "posInitHero", heroPoint.transform);
            go.AddComponent<map.Map_Control>();
            Map = go.AddComponent<map.Map_Sub>();
            go.SetActive(true);
        }

        static UnityEvent Event() { return new UnityEvent(); }

        /// <summary>The scene's RunCache, which makes the loading calls in its Awake.</summary>
        protected static void RunCache(UnityAction call)
        {
            GameObject go = Inactive("runCache");
            UnityEvent calls = new UnityEvent();
            calls.AddListener(call);
            Set(go.AddComponent<global::RunCache>(), "unityEvent", calls);
            go.SetActive(true);
        }

        /// <summary>A ring item button on the UI layer, with its action, reset and lock (and, to confirm, its confirm look and event).</summary>
        protected static T Item<T>(GameObject parent, string name) where T : ItemUpgradeTower
        {
            GameObject go = Obj(name, parent);
            go.layer = UiLayer;
            go.AddComponent<BoxCollider2D>().size = new Vector2(0.5f, 0.5f);
            T item = go.AddComponent<T>();
            Set(item, "onAction", Event());
            Set(item, "onReset", Event());
            Set(item, "lockObj", Obj("lock", go, false));
            if (item is ItemUpgradeTower_Confirm)
            {
                GameObject confirm = Obj("confirm", go, false);
                confirm.AddComponent<SpriteRenderer>();
                Set(item, "confirmObj", confirm);
                Set(item, "onConfirm", Event());
            }
            return item;
        }

        /// <summary>
        /// The ring menu around a selected tower land: one upgrade item per stacked tower, the
        /// sell item, the move-soldier item and the two branch items (levels 4 and 5).
        /// </summary>
        void BuildCircle()
        {
            Circle = Inactive("circleUpgradeTower");
            CircleTowerItems = new ItemUpgradeTowerNormal[3];
            Transform[] towerSlots = new Transform[3];
            for (int i = 0; i < 3; i++)
            {
                ItemUpgradeTowerNormal item = Item<ItemUpgradeTowerNormal>(Circle, "tower" + i);
                item.transform.localPosition = new Vector3(0, 0.5f + i * 0.5f);
                Set(item, "levelObjs", new[] { Obj("level1", item.gameObject), Obj("level2", item.gameObject), Obj("level3", item.gameObject) });
                Set(item, "spriteRenderer", Sprite(item.gameObject, "icon"));
                Set(item, "upHintExtra", Obj("upHintExtra", item.gameObject, false));
                Set(item, "maxBG", Obj("maxBG", item.gameObject, false));
                Set(item, "textCostUpgrade", Text(item.gameObject, "cost"));
                Set(item, "onExtraUpgrade", Event());
                CircleTowerItems[i] = item;
                towerSlots[i] = item.transform;
            }
            CircleSell = Item<ItemSellTower>(Circle, "sell");
            CircleSell.transform.localPosition = new Vector3(0, -0.8f);
            Set(CircleSell, "textCost", Text(CircleSell.gameObject, "cost"));
            ItemMoveSoldier moveSoldier = Item<ItemMoveSoldier>(Circle, "moveSoldier");
            moveSoldier.transform.localPosition = new Vector3(0.8f, -0.8f);

            GameObject extra = Obj("extraUpgrade", Circle, false);
            CircleExtraItems = new ItemUpgradeTowerExtra[2];
            for (int i = 0; i < 2; i++)
            {
                ItemUpgradeTowerExtra item = Item<ItemUpgradeTowerExtra>(extra, "extra" + (4 + i));
                item.transform.localPosition = new Vector3(i == 0 ? -0.6f : 0.6f, 0);
                Set(item, "levelUpgrade", 4 + i);
                Set(item, "spriteRenderer", Sprite(item.gameObject, "icon"));
                Set(item, "textCostUpgrade", Text(item.gameObject, "cost"));
                Set(item, "boardCost", Obj("boardCost", item.gameObject));
                Set(item, "levelObjs", new[] { Obj("level1", item.gameObject), Obj("level2", item.gameObject) });
                Set(item, "lockBranch", Obj("lockBranch", item.gameObject, false));
                CircleExtraItems[i] = item;
            }

            CircleUpgradeTower_Setup setup = Circle.AddComponent<CircleUpgradeTower_Setup>();
            Set(setup, "allItemUpgrade", new[] { CircleTowerItems[0].gameObject, CircleTowerItems[1].gameObject, CircleTowerItems[2].gameObject, CircleSell.gameObject, moveSoldier.gameObject });
            Set(setup, "itemMoveSoldier", moveSoldier.gameObject);
            Set(setup, "towers", new[] { CircleTowerItems[0].gameObject, CircleTowerItems[1].gameObject, CircleTowerItems[2].gameObject });
            Set(setup, "itemSellTower", CircleSell);
            Set(setup, "itemUpgradeTowers", new ItemUpgradeTower[] { CircleTowerItems[0], CircleTowerItems[1], CircleTowerItems[2], CircleExtraItems[0], CircleExtraItems[1] });
            Circle.AddComponent<CircleUpgradeTower_Handle>();
            CircleHandle = Circle.AddComponent<CircleUpgradeTower_HandleTower>();
            GameObject sellInfo = Obj("showInfoSell", Circle, false);
            SellInfo = sellInfo.AddComponent<ShowInfoSell>();
            Set(SellInfo, "textDescription", Text(sellInfo, "text"));
            Set(CircleHandle, "showInfoSell", SellInfo);
            Set(CircleHandle, "extraUpradeObj", extra);
            Set(CircleHandle, "itemsUpgradeTowerExtra", CircleExtraItems);
            Set(CircleHandle, "towersUpgradeObj", towerSlots);
            // The items' buttons, as the scene wires them.
            for (int i = 0; i < 3; i++)
            {
                int index = i;
                Get<UnityEvent>(CircleTowerItems[i], "onAction").AddListener(() => CircleHandle.UpgradeNormal(index));
                Get<UnityEvent>(CircleTowerItems[i], "onExtraUpgrade").AddListener(() => CircleHandle.ShowExtraUpgrade(index));
            }
            Get<UnityEvent>(CircleExtraItems[0], "onAction").AddListener(() => CircleHandle.UpgradeExtra(4));
            Get<UnityEvent>(CircleExtraItems[1], "onAction").AddListener(() => CircleHandle.UpgradeExtra(5));
            Get<UnityEvent>(CircleSell, "onConfirm").AddListener(CircleHandle.ConfirmSell);
            Get<UnityEvent>(CircleSell, "onAction").AddListener(CircleHandle.SellTower);
            Get<UnityEvent>(moveSoldier, "onAction").AddListener(CircleHandle.MoveSoldier);
            // The camera anchor box takes no taps.
            Circle.layer = 2;
            Circle.AddComponent<BoxCollider2D>().size = new Vector2(2, 3);
            Circle.AddComponent<CircleUpgradeTower_AnchorScreen>();
            Circle.AddComponent<CircleUpgradeTower_Control>();
            Circle.AddComponent<CircleUpgradeTower_Sub>();
            Circle.SetActive(true);
        }

        GameObject SosSource()
        {
            GameObject sos = Inactive("sos");
            sos.AddComponent<Rigidbody2D>();
            Set(sos.AddComponent<SosWave>(), "arrow", Obj("arrow", sos));
            return sos;
        }

        /// <summary>The next-wave marker the spawner places at a road's start.</summary>
        GameObject NextWaveSource()
        {
            GameObject go = Inactive("nextWave");
            go.AddComponent<CircleCollider2D>().radius = 0.5f;
            go.AddComponent<Rigidbody2D>();
            buttonNextWave.NextWave_Display display = go.AddComponent<buttonNextWave.NextWave_Display>();
            Set(display, "icon", Sprite(go, "icon"));
            Set(display, "selectedObj", Obj("selected", go));
            Set(display, "bonus", Obj("bonus", go));
            Set(display, "iconObj", Obj("iconObj", go));
            Set(display, "sprites", new[] { new Sprite(), new Sprite(), new Sprite(), new Sprite() });
            Set(display, "bonusText", Text(go, "bonusText"));
            buttonNextWave.NextWave_Follow follow = go.AddComponent<buttonNextWave.NextWave_Follow>();
            Set(follow, "arrow", Obj("arrow", go));
            Set(follow, "filledRenderer", Sprite(go, "filled"));
            go.AddComponent<NextWave_Handle>();
            go.AddComponent<buttonNextWave.NextWave_Control>();
            go.AddComponent<buttonNextWave.NextWave_Sub>();
            return go;
        }

        ShowInfoEnemiesInRoad EnemiesInRoad()
        {
            GameObject go = Inactive("showInfoEnemiesInRoad");
            ShowInfoEnemiesInRoad info = go.AddComponent<ShowInfoEnemiesInRoad>();
            Set(info, "all", Obj("all", go));
            GameObject item = Inactive("item");
            Set(item.AddComponent<ShowInfoEnemiesInRoad_Item>(), "icon", item.AddComponent<SpriteRenderer>());
            Set(item.GetComponent<ShowInfoEnemiesInRoad_Item>(), "countText", Text(item, "count"));
            Set(info, "itemSource", item);
            Set(info, "camTrans", MainCamera.transform);
            return info;
        }

        void BuildPickers(GamePlay_GameState state)
        {
            GameObject go = Inactive("getObject");
            Picker = go.AddComponent<GetObject>();
            Set(Picker, "allCameraView", new[] { UiCamera, MainCamera });
            Set(Picker, "layerMask", (LayerMask)Physics2D.AllLayers);
            Set(Picker, "gamePlay_GameState", state);
            go.SetActive(true);

            go = Inactive("selectTower");
            Selector = go.AddComponent<SelectTower>();
            Set(Selector, "circleUpgradeTower", Circle.GetComponent<CircleUpgradeTower_Sub>());
            Set(Selector, "gamePlay_GameState", state);
            Set(Selector, "layerBlock", (LayerMask)(1 << UiLayer));
            go.SetActive(true);
        }

        /// <summary>StaticObj's markers: 0 hero, 1 soldier, 2 girl-defense soldier, 3 pet, 4 air balloon, 5 army in map.</summary>
        void BuildMarkers()
        {
            GameObject go = Inactive("staticObj");
            Markers = go.AddComponent<StaticObj>();
            GameObject hero = Obj("moveHero", go, false);
            Set(hero.AddComponent<MoveHeroObj>(), "line", Sprite(hero, "line"));
            GameObject soldier = Obj("moveSoldier", go, false);
            soldier.AddComponent<MoveSoldierObj>();
            GameObject girl = Obj("moveSoldierGirl", go, false);
            GameObject pet = Obj("movePet", go, false);
            Set(pet.AddComponent<MovePetObj>(), "line", Sprite(pet, "line"));
            GameObject balloon = Obj("moveAirBalloon", go, false);
            balloon.AddComponent<MoveAirBalloonObj>();
            GameObject army = Obj("moveArmy", go, false);
            Set(army.AddComponent<MoveArmyObj>(), "line", Sprite(army, "line"));
            Markers.listObj = new List<GameObject> { hero, soldier, girl, pet, balloon, army };
            go.SetActive(true);
        }

        #endregion

        #region input

        /// <summary>A tap (press, then release a frame later) at a world point seen by the camera.</summary>
        protected static void Tap(Camera camera, Vector3 world)
        {
            Input.SetMouse(camera.WorldToScreenPoint(world));
            Input.PressMouse(0);
            Engine.Tick(1 / 30f);
            Input.ReleaseMouse(0);
            Engine.Tick(1 / 30f);
        }

        /// <summary>Presses at a point seen by one camera, drags to a point seen by another and releases there.</summary>
        protected static void Drag(Camera fromCamera, Vector3 from, Camera toCamera, Vector3 to)
        {
            Input.SetMouse(fromCamera.WorldToScreenPoint(from));
            Input.PressMouse(0);
            Engine.Tick(1 / 30f);
            Input.SetMouse(toCamera.WorldToScreenPoint(to));
            Engine.Tick(1 / 30f);
            Engine.Tick(1 / 30f);
            Input.ReleaseMouse(0);
            Engine.Tick(1 / 30f);
        }

        #endregion

        #region waves and enemies

        /// <summary>
        /// The normal mode's wave data of the map, as GamePlay_SpawnEnemy loads it (note the two
        /// spaces before "Map"): each wave is a list of (enemy index, count).
        /// </summary>
        protected static DataSpawnEnemy Waves(int map, params (int enemy, int count)[][] waves)
        {
            DataSpawnEnemy data = ScriptableObject.CreateInstance<DataSpawnEnemy>();
            data.waves = new DataSpawnEnemy.Wave[waves.Length];
            for (int w = 0; w < waves.Length; w++)
            {
                data.waves[w] = new DataSpawnEnemy.Wave { infoEnemySpawnsInWave = new DataSpawnEnemy.Wave.InfoEnemySpawn[waves[w].Length] };
                for (int g = 0; g < waves[w].Length; g++)
                {
                    data.waves[w].infoEnemySpawnsInWave[g] = new DataSpawnEnemy.Wave.InfoEnemySpawn
                    {
                        enemyIndex = waves[w][g].enemy, countEnemy = waves[w][g].count, timeSpawn = 0.2f, timeSpawnGroup = 0.5f,
                    };
                }
            }
            Resources.Register("Level1/Data Spawn Enemy  Map " + map, data);
            return data;
        }

        /// <summary>Waits for the first wave's marker and taps it twice (preview, then call); returns the marker.</summary>
        protected NextWave_Handle CallFirstWave()
        {
            Assert.True(RunUntil(() => Spawn.fistNextWave != null && Spawn.fistNextWave.activeSelf));
            NextWave_Handle marker = Spawn.fistNextWave.GetComponent<NextWave_Handle>();
            marker.OnClickNextWave();
            marker.OnClickNextWave();
            return marker;
        }

        /// <summary>An enemy of kind 0 made by the level and set going at the point.</summary>
        protected GameObject EnemyAt(Vector3 position)
        {
            GameObject enemy = Control.CreateEnemy(0);
            enemy.transform.position = position;
            enemy.GetComponent<IEnemy>().Init();
            return enemy;
        }

        /// <summary>
        /// A walking enemy kind, registered as the prefab "Enemies/Enemy&lt;index&gt;" (the spawner loads
        /// the folder) and its data as "EnemyData/Enemy&lt;index&gt;". With melee it attacks army units
        /// in range with the animation "attack", whose event "hit" lands the blow.
        /// </summary>
        protected static EnemyData EnemyKind(int index, float maxHp = 100, int costDie = 10, float speed = 8, bool melee = false,
            float damage = 10, float ranger = 0.5f, SkeletonDataAsset skeleton = null)
        {
            EnemyData data = ScriptableObject.CreateInstance<EnemyData>();
            data.index = index;
            data.maxHp = maxHp;
            data.costDie = costDie;
            data.damage = damage;
            data.ranger = ranger;
            data.timeAttack = 1;
            data.typeMove = TypeCharacterMove.run;
            data.typeRoad = TypeCharacterMove.run;
            data.icon = new Sprite();
            Resources.Register("EnemyData/Enemy" + index, data);

            GameObject go = Character("Enemy" + index, EnemyLayer, skeleton);
            go.AddComponent<Character_Receive>();
            go.AddComponent<Character_Die>();
            Set(go.AddComponent<Enemy_Data>(), "data", data);
            Enemy_Init init = go.AddComponent<Enemy_Init>();
            Set(init, "stateInit", "init");
            Set(init, "stateIdle", "idle");
            Enemy_Movement movement = go.AddComponent<Enemy_Movement>();
            Set(movement, "stateMove", "run");
            Set(movement, "speedMove", speed);
            Set(go.AddComponent<Enemy_WaitAttack>(), "stateIdle", "idle");
            Enemy_Attack attack = melee ? go.AddComponent<enemy.EnemyMelee_Attack>() : go.AddComponent<Enemy_Attack>();
            Set(attack, "layerOpp", (LayerMask)(1 << ArmyLayer));
            Set(attack, "listCanAttack", new List<TypeCharacterMove> { TypeCharacterMove.run });
            if (melee)
            {
                Set(attack, "stateAttacks", new[] { "attack" });
                Set(attack, "stateIdle", "idle");
                Set(attack, "eventAttack", "hit");
            }
            go.AddComponent<Enemy_Control>();
            go.AddComponent<Enemy_Sub>();
            Resources.Register("Enemies/Enemy" + index, go);
            return data;
        }

        /// <summary>
        /// The parts every character has: Spine skeleton, body, health, health bar and a collider
        /// on the given layer. The object stays inactive until its other parts are added.
        /// </summary>
        protected static GameObject Character(string name, int layer, SkeletonDataAsset skeleton = null)
        {
            GameObject go = Inactive(name);
            go.layer = layer;
            go.AddComponent<CircleCollider2D>().radius = 0.3f;
            GameObject body = Obj("body", go);
            SkeletonAnimation skeletonAnimation = body.AddComponent<SkeletonAnimation>();
            skeletonAnimation.skeletonDataAsset = skeleton;
            Set(go.AddComponent<Character_Animation>(), "skeletonAnimation", skeletonAnimation);
            Character_Body characterBody = go.AddComponent<Character_Body>();
            Set(characterBody, "body", body.transform);
            Set(characterBody, "centerTrans", Obj("center", go).transform);
            Set(characterBody, "size", 0.6f);
            go.AddComponent<Character_Healthy>();
            Character_Display display = go.AddComponent<Character_Display>();
            Set(display, "bloodBar", Obj("bloodBar", go));
            Set(display, "blood", Obj("blood", go));
            return go;
        }

        /// <summary>A Spine skeleton whose animation has the given duration and named events.</summary>
        protected static SkeletonDataAsset Skeleton(string animation, float duration, params (string name, float time)[] events)
        {
            SkeletonDataAsset asset = ScriptableObject.CreateInstance<SkeletonDataAsset>();
            asset.GetSkeletonData(false).Define(animation, duration, events);
            return asset;
        }

        #endregion

        #region towers

        /// <summary>
        /// An empty tower land at the point, with its build progress bar, range display, soldier
        /// flag, hell-fire and hints; it is tapped through its collider.
        /// </summary>
        protected static TowerLand Land(Vector3 position)
        {
            GameObject go = Inactive("towerLand");
            go.transform.position = position;
            go.AddComponent<CircleCollider2D>().radius = 0.5f;
            GameObject towers = Obj("towers", go);
            GameObject progress = Obj("progress", go, false);
            BuildTowerProgress bar = progress.AddComponent<BuildTowerProgress>();
            Set(bar, "progressBar", Obj("bar", progress));
            TowerLand_BuildTower build = go.AddComponent<TowerLand_BuildTower>();
            Set(build, "parent", towers.transform);
            build.towerProgress = bar;
            go.AddComponent<TowerLand_Data>();
            TowerLand_Display display = go.AddComponent<TowerLand_Display>();
            Set(display, "rangerRenderer", Sprite(go, "ranger"));
            Set(display, "scaleRangerRenderer", Sprite(go, "scaleRanger"));
            Set(display, "icon", Sprite(go, "icon"));
            GameObject next = Obj("nextRanger", go);
            Set(next.AddComponent<Ranger>(), "lineRenderer", next.AddComponent<LineRenderer>());
            Set(display, "nextRangerObj", next.GetComponent<Ranger>());
            Set(display, "iconSprs", new[] { new Sprite(), new Sprite() });
            GameObject flag = Obj("posInitSoldier", go);
            flag.transform.localPosition = new Vector3(0, -1);
            Set(go.AddComponent<TowerLand_SoldierData>(), "posInitSoldier", flag.transform);
            go.AddComponent<TowerLand_HellFire>();
            TowerLand_Hint hint = go.AddComponent<TowerLand_Hint>();
            Set(hint, "hintBuildObj", Obj("hintBuild", go, false));
            Set(hint, "hintHellFireObj", Obj("hintHellFire", go, false));
            Set(hint, "hintUpgrade", Obj("hintUpgrade", go, false));
            TowerLand land = go.AddComponent<TowerLand>();
            go.SetActive(true);
            return land;
        }

        /// <summary>
        /// The tray button (slot towerIndex, at a point of the UI camera's view) that builds the
        /// tower kind: drag from it onto a land.
        /// </summary>
        protected getTower.AdditionTowerManager TowerTray(TypeTower type, int towerIndex, Vector3 atScreenPoint)
        {
            GameObject slot = Slot("tray " + type, atScreenPoint);
            getTower.AdditionTowerManager tray = slot.AddComponent<getTower.AdditionTowerManager>();
            Set(tray, "towerIndex", towerIndex);
            Set(tray, "cameraView", UiCamera);
            Set(tray, "selectedObj", Obj("selected", slot, false));
            Set(tray, "costText", Text(slot, "cost"));
            Set(tray, "icon", Sprite(slot, "icon"));
            Set(tray, "lockObj", Obj("lock", slot, false));
            Set(tray, "TypeTower", type);
            slot.SetActive(true);
            return tray;
        }

        /// <summary>
        /// A tray slot the player presses or drags from: a collider at a point of the UI camera's
        /// view, inactive until the tray's parts are set.
        /// </summary>
        protected static GameObject Slot(string name, Vector3 atScreenPoint)
        {
            GameObject slot = Inactive(name);
            slot.transform.position = UiOffset + atScreenPoint;
            slot.AddComponent<BoxCollider2D>().size = Vector2.one;
            return slot;
        }

        /// <summary>Tower data of one level: price, range, damage, attack time.</summary>
        protected static TowerData TowerLevel(int cost, float ranger = 2, float damage = 10, float timeAttack = 1)
        {
            TowerData data = ScriptableObject.CreateInstance<TowerData>();
            data.cost = cost;
            data.ranger = ranger;
            data.damage = damage;
            data.timeAttack = timeAttack;
            return data;
        }

        /// <summary>
        /// A tower kind with its levels 1-3 and two branches (levels 4 and 5, two steps each),
        /// registered as the TowerDatabase and TowerUpgradeInGame the build and ring menus load by
        /// the type's name. Returns the prefab.
        /// </summary>
        protected static GameObject TowerKind(TypeTower type, TowerData[] levels, TowerData[] branch4, TowerData[] branch5)
        {
            return TowerKind<Tower_Action, Tower_Control, Tower_Sub>(type, levels, branch4, branch5);
        }

        /// <summary>
        /// TowerKind for a kind whose action (A), control (C) and sub (S) parts are its own; the
        /// caller sets their fields and adds the kind's other parts. Its looks are the children
        /// "level0" (none) to "level5".
        /// </summary>
        protected static GameObject TowerKind<A, C, S>(TypeTower type, TowerData[] levels, TowerData[] branch4, TowerData[] branch5)
            where A : Component where C : Component where S : Component
        {
            GameObject go = Inactive(type.ToString());
            Tower_Data data = go.AddComponent<Tower_Data>();
            Set(data, "typeTower", type);
            Set(data, "datas", levels);
            Set(data, "datasExtra1", branch4);
            Set(data, "datasExtra2", branch5);
            go.AddComponent<A>();
            GameObject[] looks = new GameObject[6];
            for (int i = 0; i < looks.Length; i++) looks[i] = Obj("level" + i, go, false);
            Set(go.AddComponent<Tower_Display>(), "towerWithLevels", looks);
            go.AddComponent<Tower_HellFire>();
            go.AddComponent<Tower_Activation>();
            go.AddComponent<C>();
            go.AddComponent<S>();
            go.AddComponent<TowerAddition>();
            Resources.Register("Towers/" + type, go);

            TowerDatabase database = ScriptableObject.CreateInstance<TowerDatabase>();
            database.dataInit = levels[0];
            database.towerSource = go;
            database.voice = type + "_Voice";
            Resources.Register(type.ToString(), database);
            TowerUpgradeInGame upgrade = ScriptableObject.CreateInstance<TowerUpgradeInGame>();
            upgrade.showInfObj = Inactive(type + " info");
            Resources.Register(type.ToString(), upgrade);
            return go;
        }

        /// <summary>
        /// The soldier tower (levels 1-3 cost 70, 110, 160, range 2, soldiers back 10 s after
        /// falling) with its melee soldier (200 hp, speed 2), which the move-soldier item moves.
        /// </summary>
        protected static GameObject SoldierTowerKind()
        {
            SoldierData[] levels = new SoldierData[5];
            for (int i = 0; i < levels.Length; i++)
            {
                levels[i] = ScriptableObject.CreateInstance<SoldierData>();
                levels[i].maxHp = 200 + 100 * i;
                levels[i].damage = 10;
                levels[i].ranger = 0.5f;
                levels[i].distanceCheckAttack = 1;
                levels[i].speedMove = 2;
                levels[i].typeMove = TypeCharacterMove.run;
            }
            GameObject unit = ArmyUnit<Character_Receive>("soldier");
            Attack<Army_Attack>(unit);
            unit.AddComponent<Army_AutoHeal>();
            IdleAction<Army_ActionIdle>(unit);
            soldier.Soldier_Display display = unit.AddComponent<soldier.Soldier_Display>();
            Set(display, "skeletonAnimation", unit.GetComponentInChildren<SkeletonAnimation>(true));
            Set(display, "skins", new[] { "lv1", "lv2", "lv3", "lv4", "lv5" });
            Set(display, "selectedObj", Obj("selected", unit, false));
            Set(unit.AddComponent<soldier.Soldier_Data>(), "data", levels);
            unit.AddComponent<soldier.Soldier_Control>();
            unit.AddComponent<soldier.Soldier_Sub>();
            unit.AddComponent<AdditionMoveSoldier>();
            Resources.Register("Soldiers/soldier", unit);

            GameObject go = TowerKind<TowerSoldier_Action, TowerSoldier_Control, TowerSoldier_Sub>(TypeTower.towerSoldier,
                new[] { TowerLevel(70, 2, 0, 10), TowerLevel(110, 2, 0, 10), TowerLevel(160, 2, 0, 10) },
                new[] { TowerLevel(250, 2, 0, 10) }, new[] { TowerLevel(250, 2, 0, 10) });
            Set(go.GetComponent<TowerSoldier_Action>(), "soldierSource", unit);
            TowerSoldier_DataSoldier soldierData = go.AddComponent<TowerSoldier_DataSoldier>();
            Set(soldierData, "datas", new[] { levels[0], levels[1], levels[2] });
            Set(soldierData, "datasExtra1", new[] { levels[3] });
            Set(soldierData, "datasExtra2", new[] { levels[4] });
            return go;
        }

        #endregion

        #region units

        /// <summary>
        /// An army unit (soldier, hero, pet): a character that walks with PolyNav ("run", then
        /// "idle"), attacks enemies, heals itself and bobs while idle. R is its receiver part.
        /// </summary>
        protected static GameObject ArmyUnit<R>(string name, SkeletonDataAsset skeleton = null) where R : Character_Receive
        {
            GameObject go = Character(name, ArmyLayer, skeleton);
            Set(go.AddComponent<R>(), "stateIdle", "idle");
            go.AddComponent<Character_Die>();
            go.AddComponent<PolyNavAgent>();
            Army_Movement movement = go.AddComponent<Army_Movement>();
            Set(movement, "stateIdle", "idle");
            Set(movement, "stateRun", "run");
            return go;
        }

        protected static void Attack<A>(GameObject go) where A : Army_Attack
        {
            A attack = go.AddComponent<A>();
            Set(attack, "layerOpp", (LayerMask)(1 << EnemyLayer));
            Set(attack, "listCanAttack", new List<TypeCharacterMove> { TypeCharacterMove.run });
        }

        protected static void IdleAction<I>(GameObject go) where I : Army_ActionIdle
        {
            Set(go.AddComponent<I>(), "body", go.transform.Find("body"));
        }

        protected static void ShowRanger(GameObject go)
        {
            Set(go.AddComponent<Character_ShowRanger>(), "rangerRenderer", Sprite(go, "ranger"));
        }

        /// <summary>A hero's data at level 1: 1000 hp, speed 2, reborn 10 s, skill 1 lasts 5 s and reloads in 8 s.</summary>
        protected static HeroData HeroStats()
        {
            HeroData data = ScriptableObject.CreateInstance<HeroData>();
            data.maxHp = 1000;
            data.damage = 50;
            data.ranger = 1;
            data.distanceCheckAttack = 1;
            data.speedMove = 2;
            data.timeAttack = 1;
            data.typeMove = TypeCharacterMove.run;
            data.timeReborn = 10;
            data.timeSkill1 = 5;
            data.timeReloadSkill1 = 8;
            data.timeSkill2 = 3;
            data.timeReloadSkill2 = 10;
            return data;
        }

        /// <summary>
        /// The knight, chosen as the player's hero: its skill 1 ("skill", 1 s, event "skillHit" at
        /// 0.5 s) shields and heals; skill 2 is a plain skill dropped on the map as an object.
        /// Registers the HeroDatabase "heroKnight" (the hero UI loads it) and "heroKnight/Level1".
        /// </summary>
        protected static HeroDatabase Knight(HeroData data)
        {
            StaticData.heroUsed = hero.TypeHero.heroKnight;
            SkeletonDataAsset skeleton = Skeleton("skill", 1, ("skillHit", 0.5f));
            GameObject go = ArmyUnit<hero.Hero_Receive>("heroKnight", skeleton);
            Attack<hero.Hero_Attack>(go);
            go.AddComponent<hero.Hero_AutoHeal>();
            IdleAction<hero.Hero_IdleAction>(go);
            ShowRanger(go);
            hero.HeroKnight_Skill1 skill1 = go.AddComponent<hero.HeroKnight_Skill1>();
            Set(skill1, "stateSkill", "skill");
            Set(skill1, "eventSkill", "skillHit");
            Set(skill1, "effObj", Obj("shield", go, false));
            GameObject effSkill1 = Obj("effSkill1", go, false);
            effSkill1.AddComponent<Effect>();
            Set(skill1, "effSkill", effSkill1);
            hero.Hero_Skill skill2 = go.AddComponent<hero.Hero_Skill>();
            GameObject effSkill2 = Obj("effSkill2", go, false);
            effSkill2.AddComponent<Effect>();
            Set(skill2, "effSkill", effSkill2);
            hero.Hero_Data heroData = go.AddComponent<hero.Hero_Data>();
            Set(heroData, "data", new ArmyData[] { data });
            Set(heroData, "stateIdle", "idle");
            Set(heroData, "skillHero", new SkillHero { hero_Skill1 = skill1, hero_Skill2 = skill2 });
            Set(heroData, "typeHero", hero.TypeHero.heroKnight);
            Set(heroData, "voice", new[] { "HeroKnight_Voice" });
            go.AddComponent<hero.HeroKnight_Control>();
            go.AddComponent<hero.Hero_Sub>();
            go.AddComponent<AdditionMoveHero>();
            Resources.Register("Heroes/heroKnight", go);

            GameObject objSkill2 = Inactive("objSkill2");
            objSkill2.AddComponent<ObjectSkillHero>();
            Resources.Register("Heroes/objSkill2", objSkill2);

            HeroDatabase database = ScriptableObject.CreateInstance<HeroDatabase>();
            database.typeHero = hero.TypeHero.heroKnight;
            database.heroSource = go;
            database.objSkill2 = objSkill2;
            database.iconHero = new Sprite();
            database.voice = "HeroKnight_Voice";
            Resources.Register("heroKnight", database);
            Resources.Register("heroKnight/Level1", data);
            return database;
        }

        protected HeroUI_Instantiate HeroUi;
        protected AdditionMoveHero HeroMoveTray;
        protected AdditionSkillHero[] HeroSkillTrays;

        /// <summary>
        /// The hero's panel (UI camera, bottom left): health, respawn mask, the move button and the
        /// two skill buttons with their reload displays. The scene's RunCache loads the hero
        /// (LoadCache); the hero spawns from Start.
        /// </summary>
        protected void BuildHeroUi()
        {
            GameObject go = Inactive("heroUI");
            go.transform.position = UiOffset + new Vector3(-7, -4);
            HeroUI_Display display = go.AddComponent<HeroUI_Display>();
            Set(display, "rendererBlood", Sprite(go, "blood"));
            Set(display, "iconRenderer", Sprite(go, "icon"));
            Set(display, "iconSkill1Renderer", Sprite(go, "iconSkill1"));
            Set(display, "iconSkill2Renderer", Sprite(go, "iconSkill2"));
            Set(display, "hitSos", Obj("hitSos", go, false));
            Set(display, "iconHero", Sprite(go, "iconHero"));
            Set(go.AddComponent<HeroUI_RebornHero>(), "maskReborn", Sprite(go, "mask"));

            GameObject move = Obj("moveHero", go);
            move.AddComponent<BoxCollider2D>().size = Vector2.one;
            HeroMoveTray = move.AddComponent<AdditionMoveHero>();
            Set(HeroMoveTray, "selected", Obj("selected", move, false));
            HeroSkillTrays = new AdditionSkillHero[2];
            for (int i = 0; i < 2; i++)
            {
                GameObject tray = Obj("skill" + (i + 1), go, false);
                tray.transform.localPosition = new Vector3(1.5f + i * 1.5f, 0);
                tray.AddComponent<BoxCollider2D>().size = Vector2.one;
                HeroUI_ReloadSkill reload = tray.AddComponent<HeroUI_ReloadSkill>();
                Set(reload, "iconRenderer", Sprite(tray, "icon"));
                Set(reload, "renderCountTimeSkill", Sprite(tray, "timeSkill"));
                Set(reload, "renderCountTimeReload", Sprite(tray, "timeReload"));
                Set(reload, "countText", Text(tray, "count"));
                Set(reload, "loadedSkill", Obj("loaded", tray, false));
                AdditionSkillHero skill = tray.AddComponent<AdditionSkillHero>();
                Set(skill, "skillIndex", i + 1);
                Set(skill, "selected", Obj("selected", tray, false));
                Set(skill, "heroUI_ReloadSkill", reload);
                Set(skill, "cameraView", UiCamera);
                tray.SetActive(true);
                HeroSkillTrays[i] = skill;
            }
            go.AddComponent<HeroUI_Control>();
            HeroUi = go.AddComponent<HeroUI_Instantiate>();
            Set(HeroUi, "additionMoveHero", HeroMoveTray);
            Set(HeroUi, "additionSkillHeros", HeroSkillTrays);
            go.SetActive(true);
            RunCache(HeroUi.LoadCache);
        }

        /// <summary>Builds the hero's panel and waits for the hero to stand on the map.</summary>
        protected GameObject SpawnHero()
        {
            BuildHeroUi();
            Assert.True(RunUntil(() => HeroUi.hero != null && HeroUi.hero.activeSelf, 3));
            return HeroUi.hero;
        }

        /// <summary>
        /// The dog, chosen, unlocked and open as the player's pet (1500 hp, speed 2); registers the
        /// PetDatabase "petDog" that the pet UI loads.
        /// </summary>
        protected static PetDatabase Dog()
        {
            StaticData.petUsed = pet.TypePet.petDog;
            StaticData.UnlockPet(pet.TypePet.petDog, true);
            StaticData.buyOpenPet = true;
            ArmyData data = ScriptableObject.CreateInstance<ArmyData>();
            data.maxHp = 1500;
            data.damage = 30;
            data.ranger = 1;
            data.distanceCheckAttack = 1;
            data.speedMove = 2;
            data.typeMove = TypeCharacterMove.run;

            GameObject go = ArmyUnit<Character_Receive>("petDog");
            Attack<Army_Attack>(go);
            go.AddComponent<Army_AutoHeal>();
            IdleAction<Army_ActionIdle>(go);
            ShowRanger(go);
            Set(go.AddComponent<pet.Pet_OnInit>(), "stateIdle", "idle");
            pet.Pet_Data petData = go.AddComponent<pet.Pet_Data>();
            Set(petData, "data", new[] { data });
            Set(petData, "voices", new[] { "PetDog_Voice" });
            Set(petData, "typePet", pet.TypePet.petDog);
            go.AddComponent<pet.Pet_Control>();
            go.AddComponent<pet.Pet_Sub>();
            go.AddComponent<AdditionMovePet>();
            Resources.Register("Pets/petDog", go);

            PetDatabase database = ScriptableObject.CreateInstance<PetDatabase>();
            database.typePet = pet.TypePet.petDog;
            database.petSource = go;
            database.icon = new Sprite();
            Resources.Register("petDog", database);
            return database;
        }

        protected PetUI_Instantiate PetUi;
        protected AdditionMovePet PetMoveTray;

        /// <summary>
        /// The pet's button (UI camera, above the hero's panel) with its respawn mask; the scene's
        /// RunCache loads the pet (LoadData). Needs the hero's panel (the pet waits for the hero).
        /// </summary>
        protected void BuildPetUi()
        {
            GameObject go = Inactive("petUI");
            go.transform.position = UiOffset + new Vector3(-7, -2.5f);
            go.AddComponent<BoxCollider2D>().size = Vector2.one;
            PetUI_Display display = go.AddComponent<PetUI_Display>();
            Set(display, "icon", Sprite(go, "icon"));
            Set(display, "selectedObj", Sprite(go, "selected"));
            Set(go.AddComponent<PetUI_Reborn>(), "maskReborn", Sprite(go, "mask"));
            PetMoveTray = go.AddComponent<AdditionMovePet>();
            go.AddComponent<PetUI_Control>();
            PetUi = go.AddComponent<PetUI_Instantiate>();
            Set(PetUi, "additionMovePet", PetMoveTray);
            Set(PetUi, "heroUI_Instantiate", HeroUi);
            Set(PetUi, "petIcon", Sprite(go, "petIcon"));
            go.SetActive(true);
            RunCache(PetUi.LoadData);
        }

        #endregion
    }
}
