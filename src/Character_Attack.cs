/*
 * Base attack state for characters: the current opponent, a hasOpponent flag whose setter notifies
 * subclasses, and a serialized list of move types this character may target.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Linq;

public class Character_Attack : MonoBehaviour
{
    [SerializeField] List<TypeCharacterMove> listCanAttack = new List<TypeCharacterMove>();

    bool _hasOpponent;
    public GameObject opponent { get; set; }
    public bool hasOpponent
    {
        set
        {
            // Called before storing, so an override still sees the previous value through
            // hasOpponent.
            OnChangeAttack(value);
            _hasOpponent = value;
        }
        get => _hasOpponent;
    }

    virtual protected void OnChangeAttack(bool isAttack)
    {

    }

    TypeCharacterMove GetTypeMove(GameObject opponent) => opponent.GetComponent<ICharacter_Data>().characterData.typeMove;

    /// <summary>
    /// The opponent needs ICharacter_Data, and an empty list accepts no opponent.
    /// </summary>
    public bool isInListCanAttack(GameObject opponent)
    {
        return listCanAttack.Contains(GetTypeMove(opponent));
    }

    virtual public void ResetParam()
    {
        hasOpponent = false;
        opponent = null;
    }
}
