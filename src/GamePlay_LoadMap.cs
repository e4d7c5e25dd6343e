/*
 * On Awake, spawns the map prefab at the origin from a Resources path built from the current game
 * mode and map number.
 */
using UnityEngine;

public class GamePlay_LoadMap : MonoBehaviour
{
    private void Awake()
    {
        LoadMap();
    }

    private void LoadMap()
    {
        Instantiate(Resources.Load("MapGame/" + GameSetup.gameMode + "/Map"+GameSetup.map), Vector3.zero, Quaternion.identity);
    }
}
