/*
 * Initializes a map character and then plays its idle animation looping with mixing; Init runs
 * only when a caller invokes it.
 */
using Spine;
using Spine.Unity;
using UnityEngine;

public class CharacterInMap_Init : MonoBehaviour
{
    [SerializeField, SpineAnimation] string stateIdle;
    Character_Control character_Control;
    virtual protected void Awake()
    {
        character_Control = GetComponent<Character_Control>();
    }
    virtual public void Init()
    {
        character_Control.Init();
        character_Control.CallAnimation(stateIdle, true, 1, true);
    }
}
