using UnityEngine;
[CreateAssetMenu(menuName ="Army/Data army")]
[System.Serializable]
public class ArmyData : CharacterData
{
    //the maximun range soldier attack
    public float distanceCheckAttack;
    //the speed to move soldier
    public float speedMove;
    //
    //time between two attacks
    public float timeAttack = 1;
}
