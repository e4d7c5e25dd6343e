/*
 * Sends this object's BoxCollider2D bounds to the camera as its anchor area.
 */
using UnityEngine;
public class CircleUpgradeTower_AnchorScreen : MonoBehaviour
{
    BoxCollider2D box;
    private void Awake()
    {
        box = GetComponent<BoxCollider2D>();
    }
    public void SetAnchor()
    {
        mainCamera.Camera_Sub.Instance.SetPositionAnchorBounds(box.bounds);
    }
}
