/*
 * Uses Character_Healthy unchanged, giving the fort a component type of its own.
 */
using UnityEngine;

public class Fort_Healthy : Character_Healthy
{
}
