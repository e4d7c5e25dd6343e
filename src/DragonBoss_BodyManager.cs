/*
 * Tracks which dragon boss body parts have died and changes the boss to match. SetDieBody records
 * each death: a center death kills the boss, and a leg death plays the leg loss animation followed
 * by idle. When that animation completes, OnComplete swaps the skin for the legs lost, spawns an
 * effect at the lost leg, shakes the camera and sets every listed part Active again. ResetParam
 * clears the record.
 */
using Spine.Unity;
using System.Collections.Generic;
using UnityEngine;

public class DragonBoss_BodyManager : MonoBehaviour
{
    public enum BodyType
    {
        legLeft,
        legRight,
        center
    }

    [SerializeField]
    [SpineSkin] private string skinNormal;
    [SerializeField]
    [SpineSkin] private string skinDieLeftLeg;
    [SerializeField]
    [SpineSkin] private string skinDieRightLeg;
    [SerializeField]
    [SpineSkin] private string skinDieBothLeg;
    [SerializeField]
    [SpineAnimation] private string stateLossLeg;
    [SerializeField]
    [SpineAnimation] private string stateIdle;
    [SerializeField]
    private Transform posLeftLeg;
    [SerializeField]
    private Transform posRightLeg;

    [SerializeField]
    private DragonBossBodyPart_Control[] parts;

    DragonBoss_Control dragonBoss_Control;

    private void Awake()
    {
        dragonBoss_Control = GetComponent<DragonBoss_Control>();  
    }

    private void Start()
    {
        dragonBoss_Control.AddComplete(OnComplete);
    }

    private void OnComplete(Spine.TrackEntry trackEntry)
    {
        if (trackEntry.Animation.Name == stateLossLeg)
        {
            // When both legs are down, the effect goes to whichever leg was recorded last.
            if (listBodyDieIndex.Contains(BodyType.legLeft) && listBodyDieIndex.Contains(BodyType.legRight))
            {
                dragonBoss_Control.SetSkill(skinDieBothLeg);

                GameObject spawnEffDie = CallEffect.Call(37);

                spawnEffDie.SetActive(true);
                if (listBodyDieIndex[listBodyDieIndex.Count - 1] == BodyType.legLeft)
                {
                    spawnEffDie.transform.position = posLeftLeg.position + new Vector3(0, 0, -0.1f);
                }
                else if (listBodyDieIndex[listBodyDieIndex.Count - 1] == BodyType.legRight)
                {
                    spawnEffDie.transform.position = posRightLeg.position + new Vector3(0, 0, -0.1f);
                }

                mainCamera.Camera_Sub.Instance.Vibrate(0.5f);
            }
            else
            {
                // Only one leg is down; the left leg is checked first.
                if (listBodyDieIndex.Contains(BodyType.legLeft))
                {
                    GameObject spawnEffDie = CallEffect.Call(37);

                    spawnEffDie.SetActive(true);

                    spawnEffDie.transform.position = posLeftLeg.position + new Vector3(0, 0, -0.1f);

                    dragonBoss_Control.SetSkill(skinDieLeftLeg);

                    mainCamera.Camera_Sub.Instance.Vibrate(0.5f);
                }
                else if (listBodyDieIndex.Contains(BodyType.legRight))
                {
                    GameObject spawnEffDie = CallEffect.Call(37);

                    spawnEffDie.SetActive(true);

                    spawnEffDie.transform.position = posRightLeg.position + new Vector3(0, 0, -0.1f);

                    dragonBoss_Control.SetSkill(skinDieRightLeg);

                    mainCamera.Camera_Sub.Instance.Vibrate(0.5f);
                }
            }

            // This runs after every leg loss animation, whichever skin branch was taken.
            for (int i = 0; i < parts.Length; i++)
            {
                parts[i].Active = true;
            }
        }
    }

    public void Init()
    {
        dragonBoss_Control.SetSkill(skinNormal);
    }

    /// <summary>
    /// Kept in order of death, so the last entry is the most recently lost part; duplicates are not
    /// filtered.
    /// </summary>
    List<BodyType> listBodyDieIndex = new List<BodyType>();

    public void SetDieBody(BodyType bodyType)
    {
        // Deaths reported after the boss has died are ignored.
        if (!dragonBoss_Control.isDie)
        {
            listBodyDieIndex.Add(bodyType);

            // The whole list is checked, so a center death anywhere in it takes this branch.
            if (listBodyDieIndex.Contains(BodyType.center))
            {
                dragonBoss_Control.Die();

                AudioManager.PlaySoundStatic("BossDragon_Die");
            }
            else
            {
                // Plays once, so its completion reaches OnComplete.
                dragonBoss_Control.CallAnimation(stateLossLeg, false);

                // Queued to loop after the loss animation ends.
                dragonBoss_Control.AddAnimation(stateIdle, true, true);

                AudioManager.PlaySoundStatic("BossDragon_LossLeg");
            }
        }
    }

    public void ResetParam()
    {
        listBodyDieIndex.Clear();
    }
}
