/*
 * Base for enemies that periodically spawn children. Init starts a loop that every ten seconds
 * waits until the enemy is alive and not attacking, sets isAction, plays idle once and queues the
 * spawn animation. The spawn animation's start plays a sound, its Spine spawn event calls the
 * SpawnEnemy hook that subclasses fill, and its completion clears isAction.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Spine.Unity;

public class Enemy_SpawnChild : MonoBehaviour
{
    [SerializeField, SpineAnimation] string stateSpawn;
    [SerializeField, SpineAnimation] string stateIdle;
    [SerializeField, SpineEvent] string eventSpawn;
    protected EnemySpawnChild_Control enemySpawnChild_Control;
    bool isAction;
    Coroutine spawnChildControl;
    [SerializeField] int countSpawn;
    [SerializeField] protected EnemyData enemyDataSpawn;
    /// <summary>
    /// Looks up the game play controller through the extension method on every access.
    /// </summary>
    protected GamePlay_Control gamePlay_Control => this.gamePlay_Control();

    void Awake()
    {
        enemySpawnChild_Control = GetComponent<EnemySpawnChild_Control>();
    }
    void Start()
    {
        enemySpawnChild_Control.AddEventComplete(OnComplete);
        enemySpawnChild_Control.AddEvent(OnEvent);
        enemySpawnChild_Control.AddEventStart(OnStart);
    }
    void OnStart(Spine.TrackEntry trackEntry)
    {
        if (trackEntry.Animation.Name == stateSpawn)
        {
            AudioManager.PlaySoundStatic("Enemy_SpawnChild");
        }
    }
    void OnEvent(Spine.TrackEntry trackEntry, Spine.Event e)
    {
        if (trackEntry.Animation.Name == stateSpawn&&e.Data.Name == eventSpawn)
        {
            SpawnEnemy();
        }
    }
    void OnComplete(Spine.TrackEntry trackEntry)
    {
        if (trackEntry.Animation.Name == stateSpawn)
        {
            isAction = false;
        }
    }
    public void Init()
    {
        spawnChildControl = StartCoroutine(SpawnChildControl());
    }
    float timeSpawn => 10;
    public bool IsAction => isAction;

    IEnumerator SpawnChildControl()
    {
        while (true)
        {
            // The ten seconds count from when the animations are queued, not from when the spawn
            // finishes.
            yield return new WaitForSeconds(timeSpawn);
            yield return new WaitUntil(() => !enemySpawnChild_Control.isAttacking && enemySpawnChild_Control.isLife());
            isAction = true;
            enemySpawnChild_Control.CallAnimation(stateIdle, false, 1, true);
            enemySpawnChild_Control.AddAnimation(stateSpawn, false, 1, true);
        }
    }
    protected virtual void SpawnEnemy() { }
    protected int CountSpawn => countSpawn;
    public virtual void ResetParam()
    {
        // The null check covers a reset before Init ever ran.
        if (spawnChildControl != null)
        {
            StopCoroutine(spawnChildControl);
        }
    }
}
