/*
 * Forwards its own initialisation to the endless ranking board it holds.
 */
using UnityEngine;
using Firebase.Database;

public class BoardRank : MonoBehaviour
{
    [SerializeField]RankEndLess rankEndLess;

    internal void Init()
    {
        rankEndLess.Init();
    }
}
