/*
 * Sets the background colour of the camera assigned in the inspector.
 */
using UnityEngine;

namespace mainCamera
{
    public class Camera_SetColor : MonoBehaviour
    {
        [SerializeField] Camera cameraView;
        public void SetColor(Color color)
        {
            cameraView.backgroundColor = color;
        }
    }
}
