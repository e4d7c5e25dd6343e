/*
 * On Start, initializes every body part listed in the inspector; the public Init loops over the
 * same list.
 */
using UnityEngine;

public class DragonBoss_Init : MonoBehaviour
{
    [SerializeField]
    private DragonBossBodyPart_Control[] bodyParts;

    private void Start()
    {
        Init();
    }

    public void Init()
    {
        for (int i = 0; i < bodyParts.Length; i++)
        {
            bodyParts[i].Init();
        }
    }
}
