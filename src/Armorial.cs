using UnityEngine;

/// <summary>
/// The VIP badge: setting level shows badge prefab number level (0 = no VIP) through the
/// GameObjectRenderer.
/// </summary>
public class Armorial : MonoBehaviour
{
    [SerializeField] private GameObjectRenderer gameObjectRenderer;
    [SerializeField] private GameObject[] badges;

    public GameObjectRenderer objectRenderer
    {
        get => gameObjectRenderer;
    }

    public int level
    {
        set
        {
            gameObjectRenderer.prefabs = badges[value];
        }
    }
}
