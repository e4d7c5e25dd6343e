/*
 * Initializes the character and starts its looping idle at Start.
 */
using UnityEngine;

public class Bird_Init : CharacterInMap_Init
{
    void Start()
    {
        Init();
    }
}
