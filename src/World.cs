/*
 * Holds one world's index, first map and title for the world map, and plays its mask's "Open"
 * animation on request.
 */
using UnityEngine;

public class World : MonoBehaviour
{
    [SerializeField] int worldIndex, mapStart;
    [SerializeField] Animator maskWorldAnim;
    [SerializeField] string titleMap;
    [SerializeField] bool open;

    public int MapStart
    { get { return mapStart; } }
    public int WorldIndex
    {
        get
        {
            return worldIndex;
        }
    }
    public string TitleMap
    {
        get { return titleMap; }
    }
    public bool Open
    {
        get
        {
            // A world counts as open only if it is flagged open and the current map has reached
            // its first map; e.g. mapStart 10 with mapCurrent 9 stays closed.
            return open && !(StaticData.mapCurrent < mapStart);
        }
    }

    public void OpenWorld(bool open)
    {
        maskWorldAnim.SetBool("Open", open);
    }
}
