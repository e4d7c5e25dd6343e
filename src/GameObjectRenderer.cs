using UnityEngine;

/// <summary>
/// Shows one instance of the assigned prefab as its child, in place of the previous one.
/// </summary>
public class GameObjectRenderer : MonoBehaviour
{
    private GameObject prefab;
    private GameObject objectShow;

    public GameObject prefabs
    {
        get => prefab;
        set
        {
            prefab = value;
            if (objectShow != null)
            {
                Destroy(objectShow);
            }
            objectShow = null;
            // Assigning no prefab leaves the place empty.
            if (prefab != null)
            {
                objectShow = Instantiate(prefab, transform);
            }
        }
    }
}
