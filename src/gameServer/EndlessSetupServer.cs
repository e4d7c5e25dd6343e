/*
 * Holds the endless-rank season window and its map, read from JSON; map defaults to 1.
 */
using System;
using UnityEngine;

namespace gameServer
{
    [Serializable()]
    public class EndlessSetupServer
    {
        public DateTime start;
        public DateTime end;
        public int map = 1;
    }
}
