/*
 * Runs the dragon boss encounter. The boss starts hidden with its legs and center inactive, and
 * rises 30 s after wave 2 is called. Once all other enemies are gone it starts a timed phase that
 * spawns waves of minions. It reacts to Spine animation events and completions: finishing the rise
 * activates the parts, and finishing the descent loses the game unless the boss has died.
 */
using System.Collections;
using System.Collections.Generic;
using Spine;
using Spine.Unity;
using UnityEngine;
using Event = Spine.Event;

public class DragonBoss_Action : MonoBehaviour
{
    DragonBoss_Control dragonBoss_Control;
    [SerializeField] GameObject killBossObj;
    [SerializeField] EnemyData[] enemyDataSpawns;
    [SerializeField] GameObject effUp;

    [SerializeField] DragonBossBodyPart_Control[] legs;
    [SerializeField] DragonBossBodyPart_Control center;

    [SpineAnimation] [SerializeField] string stateHide;
    [SpineAnimation] [SerializeField] string stateUp;
    [SpineAnimation] [SerializeField] string stateIdle;
    [SpineAnimation] [SerializeField] string stateDown;
    [SpineAnimation] [SerializeField] string stateCallChild;

    [SpineEvent] [SerializeField] string eventUp;

    GamePlay_Control gamePlay => this.gamePlay_Control();

    void Awake()
    {
        dragonBoss_Control = GetComponent<DragonBoss_Control>();
    }

    private void Start()
    {
        InVisible();
        dragonBoss_Control.AddComplete(OnComplete);
        dragonBoss_Control.AddEvent(OnEvent);

        this.gamePlay_Control().onCallWave += (wave) =>
        {
            if (wave == 2)
            {
                Invoke(nameof(Visible), 30);
            }
        };

        // The boss counts itself as one enemy on the map, so the kill wait below treats a count of
        // 1 as only the boss left.
        this.gamePlay_Control().countAllEnemiesInMap++;
        this.gamePlay_Control().onCallAllEnemies += OnCallAllEnemies;
    }

    void OnCallAllEnemies()
    {
        StartCoroutine(WaitKillAllEnemies());
    }

    /// <summary>
    /// Once only the boss remains, this starts a countdown of timeEnd seconds (120) that ends in
    /// CallLoseGame, shows killBossObj and begins spawning minions.
    /// </summary>
    IEnumerator WaitKillAllEnemies()
    {
        yield return new WaitUntil(() => gamePlay.countAllEnemiesInMap == 1);
        gamePlay.CountTime(System.TimeSpan.FromSeconds(timeEnd), CallLoseGame);
        killBossObj.SetActive(true);
        StartCoroutine(CallChild());
    }

    float timeEnd = 120;

    /// <summary>
    /// Plays the descent and deactivates the parts. The loss itself happens in OnComplete when the
    /// descent finishes.
    /// </summary>
    void CallLoseGame()
    {
        dragonBoss_Control.CallAnimation(stateDown, false);

        legs[0].Active = false;
        legs[1].Active = false;
        center.Active = false;
        AudioManager.PlaySoundStatic("BossDragon_Apear");
    }

    /// <summary>
    /// Runs 30 rounds, 6 s apart. Each round picks one random enemy type and spawns one per road of
    /// that move type, each in a random lane 0–2 (the integer Random.Range excludes its maximum).
    /// </summary>
    IEnumerator CallChild()
    {
        dragonBoss_Control.ForceAnimation(stateCallChild, false);

        int maxLane = 3;
        for (int i = 0; i < 30; i++)
        {
            var enemyData = enemyDataSpawns[Random.Range(0, enemyDataSpawns.Length)];
            var caller = this.map_Sub().maxRoad(enemyData.typeMove);
            for (int j = 0; j < caller; j++)
            {
                GameObject enemy = gamePlay.CreateEnemy(enemyData.index);
                var iEnemy = enemy.GetComponent<IEnemy>();
                iEnemy.Init();

                // When an enemy reaches the end of its path it is destroyed, the player loses 1
                // health, and the map's enemy count drops by one.
                iEnemy.Move(enemyData.typeMove, j, Random.Range(0, maxLane), 0, () =>
                {
                    iEnemy.DestroyCharacter();
                    gamePlay.Healthy -= 1;
                    gamePlay.countAllEnemiesInMap--;
                });

                iEnemy.AddEventOnDie(() => { gamePlay.Money += iEnemy.enemyData.costDie; });
            }

            yield return new WaitForSeconds(6);
        }
    }

    void OnEvent(TrackEntry trackEntry, Spine.Event e)
    {
        if (e.Data.Name == eventUp)
        {
            // Turning the effect off and on again restarts it each time the rise event fires.
            effUp.SetActive(false);
            effUp.SetActive(true);
        }
    }

    void OnComplete(TrackEntry trackEntry)
    {
        if (trackEntry.Animation.Name == stateUp)
        {
            legs[0].Active = true;
            legs[1].Active = true;
            center.Active = true;
        }

        if (trackEntry.Animation.Name == stateDown)
        {
            // If the boss is already dead when the descent finishes, the game is not lost.
            if (!dragonBoss_Control.isDie)
            {
                gamePlay.LoseGame();
            }
        }
    }

    void InVisible()
    {
        dragonBoss_Control.CallAnimation(stateHide, true);
        legs[0].Active = false;
        legs[1].Active = false;
        center.Active = false;
    }

    void Visible()
    {
        dragonBoss_Control.CallAnimation(stateUp, false);
        dragonBoss_Control.AddAnimation(stateIdle, true);
        AudioManager.PlaySoundStatic("BossDragon_Apear");
    }
}
