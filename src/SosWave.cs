/*
 * Places a marker where a world position appears on screen, clamped inside the UI bounds from the
 * shared settings, and aims an arrow at the target. `FollowTarget` stores the position and moves
 * the marker there at once. `Update` then moves it through the Rigidbody2D every frame, so it
 * tracks camera movement.
 */
using UnityEngine;
using buttonNextWave;

public class SosWave : MonoBehaviour
{
    private Vector3 posTarget;
    private Rigidbody2D rigid;
    [SerializeField] private GameObject arrow;

    private NextWaveSettings settings
    {
        get
        {
            return NextWaveSettings.Instance;
        }
    }

    private Bounds bounds
    {
        get
        {
            return settings.bounds;
        }
    }

    private Camera cameraView
    {
        get
        {
            return settings.cameraView;
        }
    }

    private Camera cameraUI
    {
        get
        {
            return settings.cameraUI;
        }
    }

    public void FollowTarget(Vector3 posTarget)
    {
        this.posTarget = posTarget;
        this.posTarget.z = 1;
        // The world point is projected through the view camera to screen space, then back into the
        // UI camera's world space, so it lines up with the UI.
        Vector3 posInView = cameraUI.ScreenToWorldPoint(cameraView.WorldToScreenPoint(posTarget));
        posInView.z = 1;
        Vector3 posInBound = GetPosInBound(posInView);
        transform.position = posInBound;
        SetFollow();
    }

    private void Awake()
    {
        rigid = GetComponent<Rigidbody2D>();
    }

    private void Update()
    {
        SetFollow();
    }

    private void SetFollow()
    {
        Vector3 posInView = cameraUI.ScreenToWorldPoint(cameraView.WorldToScreenPoint(posTarget));
        posInView.z = 1;
        // The arrow gets the unclamped point while the marker moves to the clamped one. When the
        // target is off screen, the marker stays on the edge and the arrow is given the real
        // direction.
        arrow.LookAt(posInView);
        Vector3 posInBound = GetPosInBound(posInView);
        rigid.MovePosition(posInBound);
    }

    /// <summary>
    /// Clamps x and y to the box separately and leaves z alone. With centre (0,0) and extents
    /// (4,2), the point (6,-3) becomes (4,-2).
    /// </summary>
    public Vector3 GetPosInBound(Vector3 position)
    {
        if (position.y > bounds.center.y + bounds.extents.y)
        {
            position.y = bounds.center.y + bounds.extents.y;
        }
        if (position.y < bounds.center.y - bounds.extents.y)
        {
            position.y = bounds.center.y - bounds.extents.y;
        }
        if (position.x > bounds.center.x + bounds.extents.x)
        {
            position.x = bounds.center.x + bounds.extents.x;
        }
        if (position.x < bounds.center.x - bounds.extents.x)
        {
            position.x = bounds.center.x - bounds.extents.x;
        }
        return position;
    }
}
