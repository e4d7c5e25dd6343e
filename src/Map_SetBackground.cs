/*
 * Sets the sub camera's color to startColor when the map starts.
 */
using UnityEngine;

public class Map_SetBackground : MonoBehaviour
{
    [SerializeField]
    private Color startColor = Color.white;
    private void Start()
    {
        SetBackground();
    }
    void SetBackground()
    {
        mainCamera.Camera_Sub.Instance.SetColor(startColor);
    }
}
