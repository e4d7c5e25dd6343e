/*
 * Runs a level's waves from a DataSpawnEnemy asset chosen by game mode and map. For each wave,
 * SpawnControl assigns every enemy a road, puts a next-wave marker on each distinct road start and
 * tallies enemies per road for the info panel. It then waits until NextWave sets canCallWave, from
 * a marker's second click or the next-wave button. Enemies are then drawn from per-type pools in
 * group order and sent down their roads. countAllEnemiesInMap rises on spawn and falls on death or
 * road end, and it gates both the next wave and the win. Enemies near a road's end raise an SOS
 * marker there.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Random = UnityEngine.Random;

public class GamePlay_SpawnEnemy : MonoBehaviour
{
    /// <summary>
    /// SpawnControl waits on this flag before preparing each wave, so clearing it holds the next
    /// wave back.
    /// </summary>
    [HideInInspector] public bool canCallEnemies = true;

    private GameObject[] enemySources;

    /// <summary>
    /// One pool per enemy prefab, indexed like enemySources.
    /// </summary>
    private List<GameObject>[] allListEnemy;

    DataSpawnEnemy data_Spawn_Enemy;

    GamePlay_Control gamePlay_Control;
    int c;

    /// <summary>
    /// Index into listRoadOfEnemies of the next enemy to spawn in the current wave.
    /// </summary>
    private int countEnemiesSpawnInWave
    {
        get { return c; }
        set { c = value; }
    }

    private int maxEnemiesSpawnInWave;

    public int Waves
    {
        get { return waves; }
    }

    int waves;

    int countKillEnemies;

    private System.Action<int> onKillEnemies;

    /// <summary>
    /// Road of every enemy in the current wave, in the same group-then-count order used when
    /// spawning.
    /// </summary>
    List<RoadEnemy> listRoadOfEnemies = new List<RoadEnemy>();

    public Action<int> onCallWave { get; set; }
    public Action onCallAllEnemies { get; set; }
    public Action<EnemyData> onCallEnemy { get; set; }

    public bool canCallWave { get; set; }

    public int MaxWave { get; private set; }

    IEnumerator SpawnControl()
    {
        // Read once per level. When this is set, groups of enemy index 15 are not spawned.
        var openHeroSatan = SavePrefs.GetInt("Open" + hero.TypeHero.heroDevil.ToString(), 0) == 1;

        yield return new WaitForSeconds(1);
        // The first wave is prepared only after the game has entered the playing state.
        yield return new WaitUntil(() => gamePlay_Control.gameState == GamePlay_GameState.GameState.playing);
        yield return new WaitForSeconds(0.5f);
        int maxWaves = data_Spawn_Enemy.waves.Length;
        MaxWave = maxWaves;
        int waves = 0;
        while (waves < maxWaves)
        {
            canCallWave = false;

            yield return new WaitUntil(() => canCallEnemies);
            // Stores the wave as 1-based; NextWave reads this value.
            this.waves = waves + 1;

            DataSpawnEnemy.Wave.InfoEnemySpawn[] info_Enemy_InWave = data_Spawn_Enemy.waves[waves].infoEnemySpawnsInWave;

            List<RoadEnemy> listRoadIncomingEnemy = new List<RoadEnemy>();
            // Markers from the previous wave are forgotten here, so OffAllNextWaves only reaches
            // this wave's markers.
            listINextWaves.Clear();
            listRoadOfEnemies.Clear();
            listRoadIncomingEnemy.Clear();

            Dictionary<TypeCharacterMove, int> dicRoadFirst = new Dictionary<TypeCharacterMove, int>();

            // Picks one random road per move type, shared by every enemy of that type in the early
            // waves.
            for (int i = 0; i < info_Enemy_InWave.Length; i++)
            {
                var info_Enemy_Spawn = info_Enemy_InWave[i];
                var move = GetTypeMove(info_Enemy_Spawn.enemyIndex);

                if (!dicRoadFirst.ContainsKey(move))
                {
                    var roadIndex = Random.Range(0, transform.map_Sub().maxRoad(move));
                    dicRoadFirst.Add(move, roadIndex);
                }
            }

            listInfoEnemies.Clear();

            for (int i = 0; i < info_Enemy_InWave.Length; i++)
            {
                var info_Enemy_Spawn = info_Enemy_InWave[i];
                for (int j = 0; j < info_Enemy_Spawn.countEnemy; j++)
                {
                    var road_Enemy = new RoadEnemy();
                    road_Enemy.typeRoad = GetTypeMove(info_Enemy_Spawn.enemyIndex);
                    // With 8 waves, 3 * 8 / 4 = 6, so waves 0..5 use the shared road and waves 6
                    // and 7 pick a random road for each enemy.
                    road_Enemy.indexRoad = waves < 3 * maxWaves / 4
                        ? dicRoadFirst[road_Enemy.typeRoad]
                        : Random.Range(0, transform.map_Sub().maxRoad(road_Enemy.typeRoad));
                    listRoadOfEnemies.Add(road_Enemy);

                    // One marker per distinct road. The first wave passes fill = false; later
                    // waves pass true.
                    if (listRoadIncomingEnemy.FindIndex(x =>
                        x.indexRoad == road_Enemy.indexRoad && x.typeRoad == road_Enemy.typeRoad) == -1)
                    {
                        CallNextWave(road_Enemy.typeRoad, road_Enemy.indexRoad, waves != 0);
                        listRoadIncomingEnemy.Add(road_Enemy);
                    }

                    // Builds type → road → per-enemy counts, which ShowInfoWave displays for a
                    // marker's road.
                    if (!listInfoEnemies.ContainsKey(road_Enemy.typeRoad))
                    {
                        listInfoEnemies.Add(road_Enemy.typeRoad,
                            new Dictionary<int, List<CountEnemy>>());
                    }

                    if (!listInfoEnemies[road_Enemy.typeRoad].ContainsKey(road_Enemy.indexRoad))
                    {
                        listInfoEnemies[road_Enemy.typeRoad].Add(road_Enemy.indexRoad, new List<CountEnemy>());
                    }

                    var list = listInfoEnemies[road_Enemy.typeRoad][road_Enemy.indexRoad];
                    var indexQuantity = list.FindIndex(x => x.enemyIndex == info_Enemy_Spawn.enemyIndex);

                    if (indexQuantity == -1)
                    {
                        list.Add(new CountEnemy() { enemyIndex = info_Enemy_Spawn.enemyIndex, count = 1 });
                    }
                    else
                    {
                        list[indexQuantity].count++;
                    }
                }
            }

            // Set by NextWave; until then the wave stays previewed but not spawned.
            yield return new WaitUntil(() => canCallWave);

            gamePlay_Control.DisplayWave(waves + 1, maxWaves);

            if (onCallWave != null)
                onCallWave(waves + 1);

            // Skipped groups also count here, because their road entries are stepped over below.
            maxEnemiesSpawnInWave = listRoadOfEnemies.Count;
            countEnemiesSpawnInWave = 0;

            if (waves + 1 == maxWaves)
            {
                AudioManager.PlaySoundStatic("LastWave");
            }

            int groupEnemies = 0;
            while (groupEnemies < info_Enemy_InWave.Length)
            {
                var info_Enemy_Spawn = info_Enemy_InWave[groupEnemies];

                // The first group starts after half a second; later groups wait their own
                // timeSpawnGroup.
                if (groupEnemies != 0)
                {
                    yield return new WaitForSeconds(info_Enemy_Spawn.timeSpawnGroup);
                }
                else
                {
                    yield return new WaitForSeconds(0.5f);
                }

                // Enemy 15 is skipped once its hero is unlocked; its road entries in
                // listRoadOfEnemies are passed over.
                if (info_Enemy_Spawn.enemyIndex != 15 || !openHeroSatan)
                {
                    int countEnemies = 0;

                    while (countEnemies < info_Enemy_Spawn.countEnemy)
                    {
                        if (countEnemies != 0)
                        {
                            yield return new WaitForSeconds(info_Enemy_Spawn.timeSpawn);
                        }


                        GameObject enemy = CreateEnemy(info_Enemy_Spawn.enemyIndex);
                        // Enemies are consumed in the same order the roads were assigned, so each
                        // enemy gets the road planned for it.
                        RoadEnemy road_enemy = listRoadOfEnemies[countEnemiesSpawnInWave];
                        countEnemiesSpawnInWave++;
                        enemy.transform.position = transform.map_Sub().GetPointsInRoad(road_enemy.typeRoad,
                            road_enemy.indexRoad, 0)[0];
                        IEnemy iEnemy = enemy.GetComponent<IEnemy>();
                        iEnemy.Init();
                        iEnemy.Move(road_enemy.typeRoad, road_enemy.indexRoad,
                            info_Enemy_Spawn.countEnemy == 1 ? 0 : 2 - countEnemies % 3, 0,
                            () =>
                            {
                                iEnemy.DestroyCharacter();
                                gamePlay_Control.Healthy -= 1;
                                countAllEnemiesInMap--;
                            }
                        );

                        iEnemy.AddEventOnDie(() => { gamePlay_Control.Money += iEnemy.enemyData.costDie; });
                        // Spawn effect centred on the body and sized to twice sizeBody, drawn
                        // slightly in front on z.
                        var po = CallEffect.Call(45);
                        po.SetActive(true);
                        po.transform.position = iEnemy.center.position + new Vector3(0, 0, -0.1f);
                        po.transform.localScale = Vector3.one * iEnemy.sizeBody * 2f;

                        if (onCallEnemy != null)
                            onCallEnemy(iEnemy.enemyData);
                        countEnemies++;
                    }
                }
                else countEnemiesSpawnInWave += info_Enemy_Spawn.countEnemy;

                groupEnemies++;
            }

            float time = 0;
            // The next wave starts once at most one enemy remains or after about 80 one-second
            // checks, whichever comes first.
            while (countAllEnemiesInMap >1 && time < 80)
            {
                time++;
                yield return new WaitForSeconds(1);
            }

            waves++;
        }

        if (onCallAllEnemies != null)
            onCallAllEnemies();

        // After the last wave, the win waits for every enemy to be gone and for the game to leave
        // pause.
        yield return new WaitUntil(() => countAllEnemiesInMap == 0);
        yield return new WaitUntil(() => gamePlay_Control.gameState != GamePlay_GameState.GameState.pause);

        gamePlay_Control.gameState = GamePlay_GameState.GameState.free;
        yield return new WaitForSeconds(2.0f);

        gamePlay_Control.WinGame();
    }

    private TypeCharacterMove GetTypeMove(int enemyIndex)
    {
        var typeRoad = enemySources[enemyIndex].GetComponent<Enemy_Data>().enemyData.typeRoad;
        // Land enemies share roads with runners, so inLand is folded into run for road lookup.
        return typeRoad == TypeCharacterMove.inLand ? TypeCharacterMove.run : typeRoad;
    }

    
    #region INIT

    [SerializeField] GameObject sosSource;
    [SerializeField] GameObject nextWaveSource;

    void Init()
    {
        // Sorting by data index makes an enemy's index equal to its slot in enemySources and
        // allListEnemy.
        enemySources = Resources.LoadAll<GameObject>("Enemies");
        var list = new List<GameObject>(enemySources);
        list.Sort((x, y) =>
            x.GetComponent<Enemy_Data>().enemyData.index.CompareTo(y.GetComponent<Enemy_Data>().enemyData.index));
        enemySources = list.ToArray();
        allListEnemy = new List<GameObject>[enemySources.Length];

        for (int i = 0; i < allListEnemy.Length; i++)
        {
            allListEnemy[i] = new List<GameObject>();
        }

        if (GameSetup.gameMode == GameMode.normal)
        {
            // The asset path combines game mode and map number.
            data_Spawn_Enemy = Resources.Load<DataSpawnEnemy>("Level1/Data Spawn Enemy " + " Map " + GameSetup.map);
        }
        else if (GameSetup.gameMode == GameMode.rankEndless)
        {
            data_Spawn_Enemy = Resources.Load<DataSpawnEnemy>("RankEndless/Data Spawn Enemy " + " Map " + GameSetup.map);
        }
        else if (GameSetup.gameMode == GameMode.questKillEnemies)
        {
            data_Spawn_Enemy = Resources.Load<DataSpawnEnemy>("QuestKillEnemies/Data Spawn Enemy " + " Map " + GameSetup.map);
        }


        // The next-wave button calls the same NextWave as a marker's second click.
        buttonNextWave.NextWaveSettings.Instance.onOff = NextWave;
    }

    #endregion


    private void Awake()
    {
        gamePlay_Control = GetComponent<GamePlay_Control>();

        Init();
    }

    private void Start()
    {
        // Awake has already run Init, so sources, pools and spawn data are ready here.
        StartCoroutine(SpawnControl());
        StartCoroutine(RandomEnemiesSound());
        StartCoroutine(RandomEnemiesSoundDie());
    }

    #region ENEMY

    Dictionary<TypeCharacterMove, Dictionary<int, List<CountEnemy>>> listInfoEnemies =
        new Dictionary<TypeCharacterMove, Dictionary<int, List<CountEnemy>>>();

    public void AddEventKillEnemies(Action<int> action)
    {
        // A new listener is called at once with the current count, so it can show it right away.
        onKillEnemies += action;
        onKillEnemies(countKillEnemies);
    }

    public int CountKillEnemies
    {
        get { return countKillEnemies; }
    }

    public int countAllEnemiesInMap { get; set; }

    public GameObject CreateEnemy(int enemyIndex)
    {
        GameObject enemy =
            StaticFunc.PoolingObj<GameObject>(allListEnemy[enemyIndex], enemySources[enemyIndex]);
        enemy.SetActive(true);
        // Counted on creation, before Move, so enemies on the way are included in the win and wave
        // checks.
        countAllEnemiesInMap++;
        IEnemy iEnemy = enemy.GetComponent<IEnemy>();
        iEnemy.AddEventOnDie(() =>

        {
            countAllEnemiesInMap--;
            callDie = true;
            StaticData.countKillEnemies++;
            countKillEnemies++;
            // The local count is capped at the quest target, but the StaticData counter keeps
            // rising.
            countKillEnemies = Mathf.Min(countKillEnemies, GameSetup.countKillEnemies);
            if(iEnemy.enemyData.enemyType == EnemyType.boss)
                StaticData.countKillBoss++;
            if (onKillEnemies != null)
                onKillEnemies(countKillEnemies);

            if (StaticData.countKillEnemies == 69)
                ServiceManager.ReportProgresschivement("ACHIEVEMENT_ID_KILL_69", 100, null);

            if (StaticData.countKillEnemies == 96)
                ServiceManager.ReportProgresschivement("ACHIEVEMENT_ID_KILL_96", 100, null);

            if (iEnemy.enemyData.enemyType == EnemyType.boss)
                ServiceManager.ReportProgresschivement("ACHIEVEMENT_ID_KILL_BOSS", 100, null);

            if (GameSetup.gameMode == GameMode.questKillEnemies)
            {
                // Equality with the capped count means this runs when the target is reached and
                // again for each later kill.
                if (countKillEnemies == GameSetup.countKillEnemies)
                {
                    gamePlay_Control.CallStatisticsQuestKillEnemies();
                }
            }

            // Killing index 15 stores the unlock that SpawnControl checks at the start of later
            // levels.
            if (iEnemy.enemyData.index == 15)
            {
                SavePrefs.SetInt("Open"+hero.TypeHero.heroDevil.ToString(),1);
                gamePlay_Control.CallNoticeNewHero(hero.TypeHero.heroDevil);
            }
        });

        iEnemy.OnMove = EnemyMoveOn;

        return enemy;
    }

    void EnemyMoveOn(IEnemy iEnemy)
    {
        var end = iEnemy.end;

        // Called on every move step; only enemies within 2 units of their road's end count.
        if (iEnemy.distanceToEnd < 2)
        {
            var currentRoad = iEnemy.roadEnemy;
            // RoadEnemy compares by field values, so each road has at most one entry. It belongs
            // to the first enemy to get close.
            if (!listRoadSos.Contains(currentRoad))
            {
                if (listRoadSos.FindIndex(x =>
                    x.typeRoad == iEnemy.roadEnemy.typeRoad && x.indexRoad == iEnemy.roadEnemy.indexRoad) == -1)
                {
                    GameObject sos = StaticFunc.PoolingObj<GameObject>(listSos, sosSource);
                    sos.SetActive(true);
                    sos.GetComponent<SosWave>().FollowTarget(end);
                    dicSOS.Add(currentRoad, sos);
                }

                listRoadSos.Add(currentRoad);

                // When that enemy goes off, its road entry is removed and the SOS is hidden.
                // Another close enemy on the road adds it again on its next step.
                iEnemy.AddEventOnOff(() =>
                {
                    listRoadSos.Remove(iEnemy.roadEnemy);
                    if (listRoadSos.FindIndex(x =>
                        x.typeRoad == iEnemy.roadEnemy.typeRoad && x.indexRoad == iEnemy.roadEnemy.indexRoad) == -1)
                    {
                        if (dicSOS.ContainsKey(iEnemy.roadEnemy))
                        {
                            dicSOS[iEnemy.roadEnemy].SetActive(false);
                            dicSOS.Remove(iEnemy.roadEnemy);
                        }
                    }
                });
            }
        }
    }

    #endregion


    #region Next Wave

    public GameObject fistNextWave{ get; set; }

    void CallNextWave(TypeCharacterMove typeRoad, int indexRoad, bool fill)
    {
        GameObject nextWave = StaticFunc.PoolingObj<GameObject>(listNextWave, nextWaveSource);
        nextWave.SetActive(true);
        fistNextWave=nextWave;
        INextWave iNextWave = nextWave.GetComponent<INextWave>();

        listINextWaves.Add(iNextWave);

        List<Vector3> listPoint = transform.map_Sub().GetPointsInRoad(typeRoad, indexRoad, 0);

        iNextWave.Follow(listPoint[0], typeRoad, indexRoad, fill);

        nextWave.GetComponent<NextWave_Handle>().onClickNextWave = () =>
        {
            if (!iNextWave.isSelected)
            {
                ShowInfo(listPoint, iNextWave);
            }
            else
            {
                if (iNextWave.Bonus > 0)
                {
                    var po = CallEffect.Call(5);
                    po.SetActive(true);
                    po.transform.position= nextWave.transform.position + new Vector3(0,0,-0.1f);
                    po.GetComponent<PopGold>().SetBonus(iNextWave.Bonus);
                    gamePlay_Control.Money += iNextWave.Bonus;
                    AudioManager.PlaySoundStatic("CallNextWave");
                }

                NextWave();
            }
        };
    }

    void ShowInfo(List<Vector3> listPoint, INextWave iNextWave)
    {
        // The previous selection is cleared before iNextWaveOld changes, so only one marker stays
        // selected.
        SelectNextWave(false);
        iNextWaveOld = iNextWave;
        SelectNextWave(true);
        ShowRoad(listPoint);
        ShowInfoWave(iNextWave.typeRoad, iNextWave.indexRoad, iNextWave.transform);
    }

    void ShowRoad(List<Vector3> listPoint)
    {
        line.SetActive(true);
        line.GetComponent<CreateLine>().CreateLineRenderer(listPoint);
    }

    void ShowInfoWave(TypeCharacterMove typeRoad, int roadIndex, Transform target)
    {
        // The keys exist because markers are made only for roads tallied in the same wave loop.
        var list = listInfoEnemies[typeRoad][roadIndex];
        showInfoEnemiesInRoad.active = true;
        showInfoEnemiesInRoad.Setup(list, target);
    }

    void OffRoad()
    {
        showInfoEnemiesInRoad.active = false;
        line.GetComponent<CreateLine>().Off();
    }

    #endregion

    #region NEXT WAVE

    public System.Action onNextWave { get; set; }

    void NextWave()
    {
        if (onNextWave != null)
            onNextWave();
        SelectNextWave(false);
        OffAllNextWaves();
        OffRoad();
        // Releases SpawnControl from its wait on canCallWave.
        canCallWave = true;
        gamePlay_Control.HintNextWave();
        // waves is 1-based at this point, so this matches the call of the first wave.
        if (waves == 1)
        {
            AudioManager.PlaySoundStatic("FirstCallWave");
        }
    }

    #endregion

    #region NEXT WAVE SELECTED

    void SelectNextWave(bool selected)
    {
        if (iNextWaveOld != null)
            iNextWaveOld.OnSelected(selected);
    }

    void OffAllNextWaves()
    {
        for (int i = 0; i < listINextWaves.Count; i++)
        {
            listINextWaves[i].Off();
        }
    }

    #endregion

    #region SOUND

    Vector2 mousePos
    {
        get { return CameraManager.GetCamera("ui").ScreenToWorldPoint(Input.mousePosition); }
    }

    IEnumerator RandomEnemiesSound()
    {
        while (gamePlay_Control.gameState != GamePlay_GameState.GameState.endGame)
        {
            // Random.Range with ints excludes the upper bound, so the delay is 2..19 seconds and
            // the clip number is 1..37.
            yield return new WaitForSeconds(Random.Range(2, 20));
            yield return new WaitUntil(() => countAllEnemiesInMap > 3);
            AudioManager.PlaySoundStatic("Enemies_SoundRandom" + Random.Range(1, 38));
        }
    }
    bool callDie = false;
    IEnumerator RandomEnemiesSoundDie()
    {
        while (gamePlay_Control.gameState != GamePlay_GameState.GameState.endGame)
        {
            yield return new WaitForSeconds(Random.Range(2,20));
            // Reset before waiting, so only a death after the random delay plays a sound, through
            // the flag set in CreateEnemy's death handler.
            callDie = false;
            yield return new WaitUntil(()=>callDie);
            AudioManager.PlaySoundStatic("Enemies_Die" + Random.Range(1, 10));
        }
    }

    #endregion

    

    List<GameObject> listSos = new List<GameObject>();
    List<RoadEnemy> listRoadSos = new List<RoadEnemy>();
    Dictionary<RoadEnemy, GameObject> dicSOS = new Dictionary<RoadEnemy, GameObject>();

    List<GameObject> listNextWave = new List<GameObject>();

    List<INextWave> listINextWaves = new List<INextWave>();
    INextWave iNextWaveOld;

    [SerializeField] GameObject line;
    [SerializeField] ShowInfoEnemiesInRoad showInfoEnemiesInRoad;

    void Update()
    {
        if (iNextWaveOld != null)
        {
            if (iNextWaveOld.isSelected)
            {
                if (Input.GetMouseButtonUp(0))
                {
                    // Releasing the mouse anywhere except on a next-wave marker clears the
                    // selection and hides the road preview.
                    if (StaticFunc.GetObjAtPosition<INextWave>(mousePos) == null)
                    {
                        SelectNextWave(false);
                        OffRoad();
                    }
                }
            }
        }
    }

    /// <summary>
    /// Number of enemies of one index planned for one road, shown in the road info panel.
    /// </summary>
    public class CountEnemy
    {
        public int enemyIndex;
        public int count;
    }

    /// <summary>
    /// Used as a dictionary key and compared with Contains; a struct's default equality compares
    /// both fields.
    /// </summary>
    public struct RoadEnemy
    {
        public TypeCharacterMove typeRoad;
        public int indexRoad;
    }
}
