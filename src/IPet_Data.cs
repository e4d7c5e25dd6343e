/*
 * Exposes a pet's voice name and its settable UI controller.
 */
using UnityEngine;

public interface IPet_Data
{
    string voice { get; }
    PetUI_Control petUI_Control { get; set; }
}
