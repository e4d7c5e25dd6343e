/*
 * Routes pointer input for the addition buttons. Each frame while Active, Control raycasts through
 * the view cameras for a collider carrying an IAdditionManager and feeds each change through the
 * iAdditionManager setter. That setter either selects a manager, deselects it, or asks the held
 * one to CreateItem. A created object follows the pointer in MoveObject, and DropAction on release
 * calls Action or Cancel. While inactive or after a focus change, any dragged object is dropped at
 * once. SelectTower reads isAction to block tower selection while a manager is held.
 */
using System;
using UnityEngine;

public class GetObject : MonoBehaviour
{
    [SerializeField]
    private Camera[] allCameraView;

    private Camera cameraView;

    private Camera cameraMoveObj;

    [SerializeField]
    private LayerMask layerMask;

    public static GetObject Instance;

    [SerializeField]
    private GamePlay_GameState gamePlay_GameState;

    private bool active = true;

    public bool Active
    {
        get
        {
            // False at end of game, during pause, while SelectTower's upgrade circle is open, or
            // when switched off through the setter.
            return gamePlay_GameState.gameState != GamePlay_GameState.GameState.endGame && gamePlay_GameState.gameState != GamePlay_GameState.GameState.pause && !SelectTower.isAction && active;
        }
        set => active = value;
    }

    void Awake()
    {
        Instance = this;
    }

    void Start()
    {
        // Registers a condition with Camera_Sub that is true only while no manager is held here.
        camera_Sub.AddEventDragScreen(() =>
        {
            return iAdditionManager == null;
        }
        );
    }

    void Update()
    {
        if (Active)
        {
            Control();

            MoveObject();
        }
        else
        {
            // Inactive frames still finish a drag in progress instead of leaving the object
            // attached.
            DropAction();
        }
    }

    private IAdditionManager iA;

    /// <summary>
    /// One-slot buffer, so only the first hit is kept.
    /// </summary>
    RaycastHit2D[] hits = new RaycastHit2D[1];

	Collider2D colSelected;

	Vector3 downPos;

	/// <summary>
	/// Collider under the latest press; copied to colSelected when a manager gets selected, so the
	/// drop can tell whether it came back to its source.
	/// </summary>
	Collider2D colSave;

	/// <summary>
	/// False right after a press selects a new manager, so that press's own release does not toggle
	/// it straight off.
	/// </summary>
	bool canUp;

	GameObject objectMove;

	IAddition iAObjectMove;

    /// <summary>
    /// Depth at which the dragged object is held, taken from the selected manager.
    /// </summary>
    float z;

	public static bool isAction
	{
		get => Instance.iAdditionManager != null;
	}

    public IAdditionManager iAdditionManager
    {
        get => iA;

        // Assigning the held manager again deselects it. Assigning a different one resets the old
        // one, then selects the new one if its camera depth is not lower and CanGet passes.
        // Assigning null, or a manager on a lower-depth camera, while one is held asks the held
        // manager for its item and starts the drag.
        set
        {
            if (iA != null && value != null)
                iA.ResetParam();

            if (iA == value)
            {
                value = null;

                iA = null;
            }

            if (value != null)
            {
                // A null camera on either side skips the depth test. Example: with the held
                // manager on a depth 1 camera and the tapped one on depth 0, the test fails and
                // the held item is spawned instead.
                if (iA == null || value.cameraMoveObj == null || iA.cameraMoveObj == null || value.cameraMoveObj.depth >= iA.cameraMoveObj.depth)
                {
                    colSelected = colSave;

                    if (value.CanGet())
                    {
                        value.Select();

                        iA = value;

                        z = value.zItemMove;

                        // Selection ends here; the item is only created by a later assignment.
                        return;
                    }
                    else
                        iA = null;
                }
            }


            if (iA != null)
            {
                objectMove = iA.CreateItem();

                if (objectMove)
                {
                    cameraMoveObj = iA.cameraMoveObj;

                    iAObjectMove = objectMove.GetComponent<IAddition>();

                    Vector3 v = mouseObjPosition;

                    v.z = iA.zItemMove;

                    objectMove.transform.position = v;
                }
                else
                {
                    // A manager with nothing to drag is reset and released.
                    iA.ResetParam();

                    iA = null;
                }
            }
        }
    }

    void Control()
    {
        // A press on empty space assigns null, which spawns the held manager's item at the
        // pointer.
        if (Input.GetMouseButtonDown(0))
        {
            // GetCol also records which camera was hit, and mousePosition depends on that.
            colSave = GetCol();

            if (colSave)
            {
                if (colSave.GetComponent<IAdditionManager>() != null)
                {
                    IAdditionManager iam = colSave.GetComponent<IAdditionManager>();

                    if (iAdditionManager != iam)
                    {
                        iAdditionManager = iam;

                        canUp = false;
                    }
                }

                // Start point for the drag threshold below.
                downPos = mousePosition;
            }
            else
                iAdditionManager = null;
        }

        if (Input.GetMouseButtonUp(0))
        {
            // Releasing over the collider that made the selection, with no item out, reassigns the
            // manager to itself and so deselects it; the first release after a new selection only
            // arms canUp.
            if (canUp)
            {
                if (GetCol() == colSelected)
                    if (!objectMove)
                        iAdditionManager = iAdditionManager;
            }
            else
                canUp = true;
        }

        // Holding and moving more than 0.3 world units from the press turns the selection into a
        // drag by assigning null.
        if (!objectMove && Input.GetMouseButton(0))
            if (iAdditionManager != null && Vector3.Distance(mousePosition, downPos) > 0.3f)
                iAdditionManager = null;
    }

    Collider2D GetCol()
    {
        // Cameras are tried in array order, and the first one with a hit within 100 units on
        // layerMask wins.
        for (int i = 0; i < allCameraView.Length; i++)
        {
            Ray r = allCameraView[i].ScreenPointToRay(Input.mousePosition);

            if (Physics2D.RaycastNonAlloc(r.origin, r.direction, hits, 100, layerMask) > 0)
            {
                cameraView = allCameraView[i];

                return hits[0].collider;
            }
        }

        return null;
    }

    Vector3 mousePosition
    {
        get => cameraView.ScreenToWorldPoint(Input.mousePosition);
    }

    Vector3 mouseObjPosition
    {
        get => cameraMoveObj.ScreenToWorldPoint(Input.mousePosition);
    }

    mainCamera.Camera_Sub camera_Sub => mainCamera.Camera_Sub.Instance;

    void MoveObject()
    {
        if (objectMove != null)
        {
            Vector3 v = mouseObjPosition;

            v.z = z;

            objectMove.transform.position = v;

            iAObjectMove.OnDrag();

            camera_Sub.MoveScreenToMouse();

            // A release ends the drag in the same frame it is detected.
            if (Input.GetMouseButtonUp(0))
            {
                DropAction();
            }
        }
    }

    private void DropAction()
    {
        if (objectMove)
        {
            // Dropping back on the collider that started the selection cancels; anywhere else, or
            // with no recorded collider, the item acts.
            if (!colSelected || colSelected != GetCol())
            {
                iAObjectMove.Action();
            }
            else
                iAObjectMove.Cancel();

            objectMove = null;

            if (iA != null)
            {
                // A countTimes of 1 or less ends the selection after one drop.
                if (iA.countTimes <= 1)
                {
                    iA.ResetParam();

                    iA = null;
                }
            }
        }
    }

    /// <summary>
    /// Any focus change drops the dragged object.
    /// </summary>
    void OnApplicationFocus()
    {
        DropAction();
    }
}
