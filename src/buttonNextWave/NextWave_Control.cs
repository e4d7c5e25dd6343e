/*
 * Serves as the single entry point for a next-wave button and forwards each call to the display,
 * follow and handle components on the same object, which it fetches in Awake. Follow moves the
 * button and records the road index and movement type it was given. Selection state is stored on
 * the handle component, so isSelected always reads it from there.
 */
using UnityEngine;
namespace buttonNextWave
{
    public class NextWave_Control : MonoBehaviour
    {
        NextWave_Display display;
        NextWave_Follow follow;
        NextWave_Handle nextWave_Handle;
        void Awake()
        {
            display = GetComponent<NextWave_Display>();
            follow = GetComponent<NextWave_Follow>();
            nextWave_Handle = GetComponent<NextWave_Handle>();
        }

        /// <summary>
        /// Passes the position and fill flag to the follow component and the move type to the
        /// display, then keeps the index and type for callers to read later.
        /// </summary>
        public void Follow(Vector3 pos, TypeCharacterMove typeMove, int indexRoad, bool fill)
        {
            follow.FollowTarget(pos, fill);
            display.SetType(typeMove);
            this.indexRoad = indexRoad;
            typeRoad = typeMove;
        }
        public int indexRoad { get; set; }
        public TypeCharacterMove typeRoad { get; set; }

        public void OnSelected(bool onSelected)
        {
            display.OnSelected(onSelected);
            nextWave_Handle.isSelected = onSelected;
        }
        public bool isSelected { get => nextWave_Handle.isSelected; }
        public float Percent { get => follow.Percent; }
        public int Bonus { get => follow.Bonus; }
        public void SetBonusDisplay(int bonus)
        {
            display.SetBonusDisplay(bonus);
        }
    }
}
