/*
 * Reports a fixed body size of 1, with this transform as the center.
 */
using UnityEngine;

public class FortPart_Body : MonoBehaviour, ICharacter_Body
{
    public float sizeBody => 1;

    public Transform center => transform;
}
