/*
 * Turns left-mouse input into button events for every IButtonEvent on the collider under the
 * pointer. On press it raycasts through the registered cameras, remembers the collider hit and
 * sends down. While the button is held it sends exit once when the pointer leaves that collider.
 * On release over the same collider it sends upOver, plus upOverStay if the pointer never strayed
 * more than 0.5 world units, and then always sends up to the pressed collider. Instance is set in
 * Awake, and AddCamera registers cameras through it.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
namespace UIButton
{
    public class ButtonEventSystem : MonoBehaviour
    {
        /// <summary>
        /// Set by the last ButtonEventSystem to run Awake.
        /// </summary>
        public static ButtonEventSystem Instance;
        private Collider2D colSave;
        private Vector3 downPos;
        /// <summary>
        /// isHold runs from press to release. isExit stays true until exit has been sent for this
        /// press. isUpStay stays true until the pointer drags past 0.5 units.
        /// </summary>
        private bool isHold;
        private bool isExit;
        private bool isUpStay;
        void Awake()
        {
            Instance = this;
        }
        void Update()
        {
            GetEvent();
        }
        [SerializeField] private List<Camera> listCamera = new List<Camera>();
        public static void AddCamera(Camera camera)
        {
            if (Instance)
                Instance.AddCameraToList(camera);
        }
        public void AddCameraToList(Camera camera)
        {
            if (!listCamera.Contains(camera))
            {
                listCamera.Add(camera);
            }
            listCamera.Sort(delegate (Camera x, Camera y)
            {
                // The negated comparison sorts by depth, highest first, e.g. a depth 1 camera ends
                // up before a depth 0 one.
                return -x.depth.CompareTo(y.depth);
            });
        }
        private Vector3 mousePos
        {
            get
            {
                // Uses the highest-depth camera. At least one camera must be registered before a
                // press, or indexing listCamera[0] throws.
                return listCamera[0].ScreenToWorldPoint(Input.mousePosition);
            }
        }
        private void GetEvent()
        {
            // Down, Up and Hold are checked in that order each frame, so a press and release in
            // one frame get down, then upOver and up.
            if (Down())
            {
                isHold = true;
                isExit = true;
                isUpStay = true;
                downPos = mousePos;
                Collider2D hit = GetCol();
                colSave = hit;
                // The press is recorded even when the collider has no IButtonEvent, and in that
                // case nothing is sent.
                if (hit && hit.GetComponent<IButtonEvent>() != null)
                {
                    IButtonEvent[] list = hit.GetComponents<IButtonEvent>();
                    foreach (IButtonEvent e in list)
                    {
                        e.OnEvent(TypeEvent.down);
                    }
                }
            }
            if (Up())
            {
                isHold = false;
                // colSave is null when the press hit nothing, and then the release sends nothing.
                if (colSave != null)
                {
                    Collider2D hit = GetCol();

                    // colSave == hit also means hit is not null. Only a release over the pressed
                    // collider counts as upOver.
                    if (colSave == hit && hit.GetComponent<IButtonEvent>() != null)
                    {
                        IButtonEvent[] list = colSave.GetComponents<IButtonEvent>();
                        foreach (IButtonEvent e in list)
                        {
                            e.OnEvent(TypeEvent.upOver);
                        }
                        if (isUpStay)
                        {
                            list = colSave.GetComponents<IButtonEvent>();
                            foreach (IButtonEvent e in list)
                            {
                                e.OnEvent(TypeEvent.upOverStay);
                            }
                        }
                    }

                    // up goes to the pressed collider wherever the pointer is released, after any
                    // upOver and upOverStay.
                    if (colSave.GetComponent<IButtonEvent>() != null)
                    {
                        IButtonEvent[] list = colSave.GetComponents<IButtonEvent>();
                        foreach (IButtonEvent e in list)
                        {
                            e.OnEvent(TypeEvent.up);
                        }
                    }
                    // Clearing colSave ends the press, so a later Hold pass sends no exit.
                    colSave = null;

                }
            }

            // Up has already cleared isHold on the release frame, so this block is skipped then.
            if (Hold())
            {
                if (colSave != null)
                {
                    Collider2D colHold = GetCol();
                    // isExit limits exit to once per press, even if the pointer returns and leaves
                    // again.
                    if (isExit && colHold != colSave)
                    {
                        IButtonEvent[] list = colSave.GetComponents<IButtonEvent>();
                        foreach (IButtonEvent e in list)
                        {
                            e.OnEvent(TypeEvent.exit);
                        }
                        isExit = false;
                    }
                }

                // Measured through the top camera. Drifting past 0.5 units cancels upOverStay for
                // this press, even if the pointer comes back.
                if (Vector3.Distance(downPos, mousePos) > 0.5f)
                {
                    isUpStay = false;
                }
            }
        }
        private Collider2D GetCol()
        {

            // Cameras are tried highest depth first, and the first hit wins, so a collider seen by
            // a higher camera hides those behind it.
            for (int i = 0; i < listCamera.Count; i++)
            {
                Ray ray = listCamera[i].ScreenPointToRay(Input.mousePosition);
                RaycastHit2D hit2D = Physics2D.Raycast(ray.origin, ray.direction);
                if (hit2D.collider)
                {
                    return hit2D.collider;
                }
            }

            return null;
        }
        private bool Down()
        {
            return Input.GetMouseButtonDown(0);
        }
        private bool Up()
        {
            return Input.GetMouseButtonUp(0);
        }
        private bool Hold()
        {
            return isHold;
        }
        /// <summary>
        /// A focus change clears isHold, which stops exit and drag tracking for a release missed
        /// outside the app.
        /// </summary>
        void OnApplicationFocus()
        {
            isHold = false;
        }
    }
}
