/*
 * Runs once at Start to keep a UI object anchored to a chosen camera edge when the screen's shape
 * differs from the design. It measures the object's offset from that edge at the camera's initial
 * size and aspect. It then reapplies the same offset to the current orthographic size and the
 * current screen aspect.
 */
using UnityEngine;

public class MutiScreenUI : MonoBehaviour
{
    [SerializeField]
    private MultiScreenCamera cameraMul;
    [SerializeField]
    private AnchorType anchorTypeVertical;
    [SerializeField]
    private AnchorType anchorTypeHorizoltal;

    void Start()
    {
        Anchor();
    }

    private void Anchor()
    {
        float subtract = 0;
        Vector3 pos = transform.position;

        if(anchorTypeVertical == AnchorType.top)
        {
            // Example: camera y 0, sizeInit 5 and pos.y 4 give subtract 1. With orthographicSize
            // 6, pos.y becomes 6 - 1 = 5, so the gap to the top stays 1.
            subtract = cameraMul.transform.position.y + cameraMul.sizeInit - pos.y;
            pos.y = cameraMul.transform.position.y + cameraMul.cam.orthographicSize - subtract;
            transform.position = pos;
        }
        else if (anchorTypeVertical == AnchorType.bot)
        {
            subtract = cameraMul.transform.position.y - cameraMul.sizeInit - pos.y;
            pos.y = cameraMul.transform.position.y - cameraMul.cam.orthographicSize - subtract;
            transform.position = pos;
        }

        // Horizontal half-width is the aspect ratio times the orthographic size. The designed edge
        // uses width_height, and the new edge uses the real screen ratio.
        float screenRatio = (Screen.width * 1f) / Screen.height;
        float camMulRatio = cameraMul.width_height.x / cameraMul.width_height.y;

        if(anchorTypeHorizoltal == AnchorType.right)
        {
            subtract = cameraMul.transform.position.x + camMulRatio * cameraMul.sizeInit - pos.x;
            pos.x = cameraMul.transform.position.x + screenRatio * cameraMul.cam.orthographicSize - subtract;
            transform.position = pos;
        }
        else if(anchorTypeHorizoltal == AnchorType.left)
        {
            subtract = cameraMul.transform.position.x - camMulRatio * cameraMul.sizeInit - pos.x;
            pos.x = cameraMul.transform.position.x - screenRatio * cameraMul.cam.orthographicSize - subtract;
            transform.position = pos;
        }
    }


    public enum AnchorType
    {
        top, bot, left, right
    }
}
