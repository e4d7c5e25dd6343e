/*
 * Holds the link from a fort part to the Fort_Control that owns it.
 */
using UnityEngine;

public class FortPart_Control : MonoBehaviour
{
    public Fort_Control fort_Control;
}
