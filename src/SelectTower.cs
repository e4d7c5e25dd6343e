/*
 * Opens the tower upgrade circle when the player taps a tower land. A press counts as a tap only
 * if neither the pointer nor the main camera moved more than 0.2 units before release and
 * selection stayed allowed. A press on a blocking collider is not a tap and sets hasBlock, which
 * stops screen dragging. Selection is off while GetObject holds an addition manager, and isAction
 * reports whether the circle is visible.
 */
using UnityEngine;

public class SelectTower : MonoBehaviour
{
    [SerializeField]
    private upgradeTowerInGame.CircleUpgradeTower_Sub circleUpgradeTower;

    [SerializeField]
    private LayerMask layerBlock;

    [SerializeField]
    private GamePlay_GameState gamePlay_GameState;

    public static SelectTower Instance;

    private bool active = true;

    Camera cameraView => CameraManager.GetCamera("main");

    bool hasBlock;

    public bool Active
    {
        // Selection works only in the playing and free states.
        get => (gamePlay_GameState.gameState == GamePlay_GameState.GameState.playing || gamePlay_GameState.gameState == GamePlay_GameState.GameState.free) && active;
        set => active = value;
        
    }

    /// <summary>
    /// Tower selection yields to GetObject while an addition manager is held.
    /// </summary>
    bool canSelect => !GetObject.isAction && Active;

    Vector2 pushCam, pushPos;

    public static bool isAction
    {
        get => Instance.circleUpgradeTower.gameObject.activeSelf;
    }

    void Awake()
    {
        Instance = this;
    }
    void Start()
    {
        // Screen dragging is allowed only while the last press was not on a blocking collider.
        mainCamera.Camera_Sub.Instance.AddEventDragScreen(() =>
        {
            return !hasBlock;
        }
        );
    }

    void Update()
    {
        Control();
    }

    Vector2 mousePos
    {
        get => cameraView.ScreenToWorldPoint(Input.mousePosition);
    }

    public void UnSelect()
    {
        circleUpgradeTower.Setup(null);
    }

    public ITowerLand iTowerLand
    {
        get;
        set; 
    }

    void Control()
    {
        // A press on open space closes the circle; a press on a blocker leaves it open and sets
        // hasBlock.
        if (Active && Down())
            if (!mousePos.HasCollider(layerBlock))
                circleUpgradeTower.Setup(null);
            else
                hasBlock = true;

        if (canSelect)
        {
            // hasBlock is cleared on release only while selection is allowed.
            if (Up())
                hasBlock = false;

            if (UpOver() && !mousePos.HasCollider(layerBlock))
            {
                iTowerLand = mousePos.GetObjAtPosition<ITowerLand>();

                if (iTowerLand == null)
                {
                    // A tower hit directly selects the land it stands on.
                    ITower iT = mousePos.GetObjAtPosition<ITower>();

                    if (iT != null)
                        iTowerLand = iT.iTowerLand;
                }

                if (iTowerLand != null)
                {
                    // Lands with no towers, and inactive lands, do not open the circle.
                    if (iTowerLand != null && iTowerLand.listTower.Count == 0)
                        iTowerLand = null;

                    if (iTowerLand != null && iTowerLand.Active)
                    {
                        circleUpgradeTower.gameObject.SetActive(true);

                        circleUpgradeTower.Setup(iTowerLand);
                    }
                }
            }
        }
    }

    /// <summary>
    /// A press records pointer and camera positions, any frame that moves either past the threshold
    /// or loses canSelect voids the tap, and the release reports it. Example: a press at (0, 0)
    /// released at (0.15, 0.1) moved about 0.18 and counts; at (0.2, 0.15) it moved 0.25 and does
    /// not.
    /// </summary>
    bool UpOver()
    {
        if (Down())
        {
            pushPos = mousePos;

            pushCam = cameraView.transform.position;

            isUpOver = true;
        }

        if (Vector2.Distance(pushCam, cameraView.transform.position) > 0.2f || Vector2.Distance(pushPos, mousePos) > 0.2f || !canSelect)
            isUpOver = false;

        return Up() && isUpOver;
    }

    bool isUpOver;

    bool Down()
    {
        return Input.GetMouseButtonDown(0);
    }

    bool Up()
    {
        return Input.GetMouseButtonUp(0);
    }
}
