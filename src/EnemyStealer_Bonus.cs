/*
 * Drops a reward when the Spine bonus event fires. It picks one reward prefab at random, takes it
 * from that prefab's own pool and places it slightly above the enemy. It then runs the reward's
 * BonusAction and plays the steal-gem sound. Start allocates one pool list per entry in
 * bonusObjsSource.
 */
using System.Collections.Generic;
using UnityEngine;
using Spine.Unity;

public class EnemyStealer_Bonus : MonoBehaviour {

    [SpineEvent][SerializeField] private string eventBonus;
    private Enemy_Control enemy_Control;

    [SerializeField] private GameObject[] bonusObjsSource;

    private List<GameObject>[] allListBonus;

    private void Awake() {
        enemy_Control = GetComponent<Enemy_Control>();
    }

    private void Start() {
        enemy_Control.AddEvent(OnEvent);

        allListBonus = new List<GameObject>[bonusObjsSource.Length];
        for(int i = 0; i < allListBonus.Length; i++) {
            allListBonus[i] = new List<GameObject>();
        }
    }

    void OnEvent(Spine.TrackEntry trackEntry, Spine.Event e)
    {
        // Only the event name is checked, so any animation carrying this event drops a reward.
        if (e.Data.Name == eventBonus) {
            Bonus();

            PlaySound();
        }
    }

    private void PlaySound() {
        AudioManager.PlaySoundStatic("Enemies_StealGemDie");
    }

    private void Bonus() {
        // Random.Range with int bounds excludes the maximum, so with three sources indexRadom is
        // 0, 1 or 2.
        int indexRadom = Random.Range(0, bonusObjsSource.Length);
        GameObject bonus = StaticFunc.PoolingObj(allListBonus[indexRadom], bonusObjsSource[indexRadom]);
        bonus.SetActive(true);

        bonus.transform.position = transform.position + new Vector3(0, 0.5f, -1f);

        bonus.GetComponent<IEnemyStealer_Gift>().BonusAction();
    }
}
