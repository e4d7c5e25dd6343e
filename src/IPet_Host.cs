/*
 * Contract for assigning a pet's host object.
 */
using UnityEngine;

public interface IPet_Host
{
    void Sethost(GameObject value);
}
