/*
 * Center body part attack for the dragon boss. When the shared loop picks a target, it asks the
 * boss to play this part's attack state and plays a fire sound. AttackOpponent then restarts the
 * fire effect and acts on every collider of the opponent layer within range that also overlaps the
 * area layer. Tower lands are disabled and characters are burned.
 */
using UnityEngine;

public class DragonBossBodyPartCenter_Attack : DragonBossBodyPart_Attack
{
    [SerializeField]
    private GameObject effFire;

    protected override void CallAttackOpponent()
    {
        base.CallAttackOpponent();

        dragonBoss_Control.CallAttackOpponent(stateAttack);

        AudioManager.PlaySoundStatic("BossDragon_Fire");
    }

    [SerializeField]
    private LayerMask layerColArea;

    public override void AttackOpponent()
    {
        base.AttackOpponent();

        // Turning the effect off first restarts it even if it is still active from the last
        // attack.
        effFire.SetActive(false);

        effFire.SetActive(true);

        Collider2D[] contactColliders = Physics2D.OverlapCircleAll(posCheckAttack, ranger, layerOpponent);

        for (int i = 0; i < contactColliders.Length; i++)
        {
            if (StaticFunc.HasCollider(contactColliders[i].transform.position, layerColArea))
            {
                ITowerLand landOpp = contactColliders[i].GetComponent<ITowerLand>();

                if (landOpp != null)
                {
                    ((ITowerLand_Data)landOpp).DisableTower(5f, 38);
                }
                else
                {
                    ICharacter character = contactColliders[i].GetComponent<ICharacter>();

                    if (character != null)
                    {
                        character.Burn(damage, 2f, gameObject);
                    }
                }
            }
        }
    }
}
