/*
 * Extends the fireball attack with a skill. The skill animation's start plays a sound, and its
 * Spine skill event launches a fireball whose collision also burns the target. Plain attack events
 * still fire the base fireball and also play an attack sound here.
 */
using System.Collections.Generic;
using UnityEngine;
using Spine.Unity;

public class BossFire_Attack : EnemyOrangeDragon_Attack
{
    [SerializeField, SpineEvent, Space(20)] private string eventSkill;
    [SerializeField, SpineAnimation] string stateSkill;
    [SerializeField] GameObject skillSource;
    [SerializeField] Transform posFireSkill;
    List<GameObject> listSkill = new List<GameObject>();
    protected override void Start()
    {
        base.Start();
        enemy_Control.AddEventStart(OnStart);
    }
    private void OnStart(Spine.TrackEntry trackEntry)
    {
        if (trackEntry.Animation.Name == stateSkill)
        {
            AudioManager.PlaySoundStatic("BossFire_Skill1");
        }
    }
    protected override void OnEvent(Spine.TrackEntry trackEntry, Spine.Event e)
    {
        base.OnEvent(trackEntry, e);
        if (e.Data.Name == eventSkill)
        {
            OnEventSkill();
        }
    }
    protected override void OnEventAttack()
    {
        base.OnEventAttack();
        // Random.Range with int bounds excludes the upper bound, so the clip is BossFire_Attack1
        // or BossFire_Attack2.
        AudioManager.PlaySoundStatic("BossFire_Attack" + Random.Range(1, 3).ToString());
    }

    void OnEventSkill()
    {
        // The opponent is captured now, so the burn lands on this target even if the field changes
        // during the flight.
        GameObject target = opponent;
        GameObject skill = StaticFunc.PoolingObj(listSkill, skillSource);
        skill.SetActive(true);
        skill.transform.position = posFireSkill.position;
        skill.GetComponent<FireBall>().Fire(gameObject, opponent, damage);
        // Setting this after Fire works because FireBall only invokes the callback from Update.
        skill.GetComponent<FireBall>().onCollision = () =>
        {
            target.GetComponent<ICharacter_Receive>().Burn(damage, 5, gameObject);
        };
    }
}
