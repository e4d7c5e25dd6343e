/*
 * Leg part attack for the dragon boss, with two modes chosen when an attack is called. An opponent
 * within 1.5 units of the leg gets a stomp through the boss animation. Otherwise a hint marks the
 * opponent's spot and a rocket follows two seconds later. The rocket lands there, spawns a pooled
 * child dragon unit and hits opponents within 0.5 units for half damage. Rockets and children are
 * reused from the two pool lists.
 */
using System.Collections.Generic;
using UnityEngine;

public class DragonBossBodyPartLeg_Attack : DragonBossBodyPart_Attack
{
    [SerializeField]
    private GameObject rocketSource;
    [SerializeField]
    private GameObject childSource;
    [SerializeField]
    private Transform posFire;

    private List<GameObject> listRocket = new List<GameObject>();
    List<GameObject> listChild = new List<GameObject>();

    protected override void CallAttackOpponent()
    {
        base.CallAttackOpponent();

        // Example: an opponent 1.2 units away gets the stomp, while one 3 units away gets the
        // rocket.
        if (Vector3.Distance(opponent.transform.position, posCheckAttack) < 1.5f)
        {
            dragonBoss_Control.CallAttackOpponent(stateAttack);

            AudioManager.PlaySoundStatic("BossDragon_LegAttack");
        }
        else
        {
            HintFireRocket();
        }
    }

    private void HintFireRocket()
    {
        // The target point is fixed now, so the rocket lands where the opponent stood, not where
        // it moves during the two seconds.
        posFireRocket = opponent.transform.position;

        GameObject hint = CallEffect.Call(39);

        hint.SetActive(true);

        hint.transform.position = posFireRocket + new Vector3(0, 0, 5);

        Invoke("FireRocket", 2f);
    }

    Vector3 posFireRocket = Vector3.zero;
    private void FireRocket()
    {
        // Example: damage 40 gives 20 per rocket hit.
        float dam = damage / 2;

        GameObject rocket = StaticFunc.PoolingObj(listRocket, rocketSource);

        rocket.SetActive(true);

        rocket.transform.position = posFire.position;

        rocket.GetComponent<RocketTowerMain_Bomb>().Fire(posFireRocket, () => {
            GameObject child = StaticFunc.PoolingObj(listChild, childSource);

            child.SetActive(true);

            child.transform.position = rocket.transform.position;

            child.GetComponent<ChildDragon_Init>().Init(rocket.transform.position);

            Collider2D[] contactColliders = Physics2D.OverlapCircleAll(rocket.transform.position, 0.5f, layerOpponent);

            for (int i = 0; i < contactColliders.Length; i++)
            {
                // The overlap already uses radius 0.5; this check keeps only colliders whose own
                // position lies inside that radius.
                if (Vector3.Distance(contactColliders[i].transform.position, rocket.transform.position) < 0.5f)
                {
                    contactColliders[i].GetComponent<ICharacter_Receive>()?.Hit(dam, gameObject, 0f);
                }
            }
        });

        GameObject fireEff = CallEffect.Call(35);

        fireEff.SetActive(true);

        fireEff.transform.position = posFire.position + new Vector3(0, 0, -0.1f);

        AudioManager.PlaySoundStatic("BossDragon_FireRocket");
    }

    public override void AttackOpponent()
    {
        base.AttackOpponent();

        // The stomp uses a fixed 2 unit radius rather than ranger, but each target must still pass
        // the range check in AcceptMultiOpponent.
        Collider2D[] contactColliders = Physics2D.OverlapCircleAll(posCheckAttack, 2f, layerOpponent);

        for (int i = 0; i < contactColliders.Length; i++)
        {
            if (AcceptMultiOpponent(contactColliders[i].gameObject))
            {
                ICharacter_Receive characterReceice = contactColliders[i].GetComponent<ICharacter_Receive>();

                if (characterReceice != null)
                {
                    characterReceice.Hit(damage, gameObject, 0f);
                }
            }
        }

        mainCamera.Camera_Sub.Instance.Vibrate(0.5f);
    }
}
