/*
 * Selects upgrade-circle items by mouse. Each frame, a left-button release picks the
 * IItemUpgradeTower under the cursor in world space and makes it current. The previously selected
 * item is reset when the selection changes, and the chosen item's Action runs on every pick.
 */
using UnityEngine;
using tower;
namespace upgradeTowerInGame
{
    public class CircleUpgradeTower_Handle : MonoBehaviour
    {
        IItemUpgradeTower iIUT;
        bool canControl => true;
        private void Update()
        {
            Control();
        }
        /// <summary>
        /// Converts the mouse position to world space with the main camera from Camera_Sub.
        /// </summary>
        Vector2 mousePos => mainCamera.Camera_Sub.Instance.cameraView.ScreenToWorldPoint(Input.mousePosition);
        public void Reset()
        {
            iItemUpgradeTower = null;
        }
        IItemUpgradeTower iItemUpgradeTower
        {
            get => iIUT;
            set
            {
                // The previous item is reset only when a different item or null is chosen.
                if (value != iIUT)
                {
                    if (iIUT != null)
                    {
                        iIUT.Reset();
                    }
                    iIUT = value;
                }
                // Runs even when the same item is picked again, so clicking it again repeats its
                // Action.
                if (value != null)
                {
                    value.Action();
                }
            }
        }
        void Control()
        {
            if (canControl)
            {
                if(UpOver())
                {
                    // Releasing the button over empty space returns null here, which clears the
                    // selection.
                    iItemUpgradeTower = StaticFunc.GetObjAtPosition<IItemUpgradeTower>(mousePos);
                }    
            }
        }
        bool UpOver()
        {
            return Input.GetMouseButtonUp(0);
        }
    }
}
