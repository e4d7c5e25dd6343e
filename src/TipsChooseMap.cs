/*
 * Places a tip bubble beside a locked map node and hides it on the next mouse press. Follow puts
 * it 6 units right, 0.5 up and one unit toward the camera from the target. If the target lies
 * within 12 units of the camera's right edge, the bubble goes to the left with its background
 * flipped.
 */
using UnityEngine;

public class TipsChooseMap : MonoBehaviour
{
    [SerializeField] private Camera cameraView;
    [SerializeField] private SpriteRenderer bg;

    private Vector3 offset = new Vector3(6f, 0.5f, -1);
    /// <summary>
    /// This is half the visible width: the orthographic size is half the view height, scaled by the
    /// screen's aspect ratio.
    /// </summary>
    private float camWidth => cameraView.orthographicSize * Screen.width / (float)Screen.height;
    private float camHeight => cameraView.orthographicSize;


    public void Follow(Transform target)
    {
        gameObject.SetActive(true);
        Vector3 offsetTarget = offset;
        if (target.position.x + 12 >
            cameraView.transform.position.x + camWidth) //Nếu map bên phải không đủ chỉ để tips
        {
            offsetTarget.x = -offset.x;
            bg.flipX = true;
        }
        else
        {
            bg.flipX = false;
        }

        transform.position = target.position + offsetTarget;
    }

    private void Update()
    {
        if (Input.GetMouseButtonDown(0)) gameObject.SetActive(false);
    }
}
