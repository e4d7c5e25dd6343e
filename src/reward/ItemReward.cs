/*
 * Serializable pair of an item type and how many of that item are given.
 */
using UnityEngine;

namespace reward
{
    [System.Serializable]
    public class ItemReward
    {
        public TypeItem typeItem;
        public int countItem;
    }
}
