/*
 * Presents a next-wave marker through the wave, display, handle and addition-manager interfaces by
 * forwarding following, selection, percent, bonus and road data to NextWave_Control. The remaining
 * interface members return fixed values or do nothing: CreateItem gives null, CanGet is always
 * true, and the camera, z and count properties give null or zero.
 */
using UnityEngine;

namespace buttonNextWave
{
    public class NextWave_Sub : MonoBehaviour, INextWave, INextWave_Display, INextWave_Handle, IAdditionManager
    {
        private NextWave_Control control;
        void Awake()
        {
            control = GetComponent<NextWave_Control>();
        }
        public void Follow(Vector3 pos, TypeCharacterMove typeMove, int indexRoad, bool fill)
        {
            control.Follow(pos, typeMove, indexRoad, fill);
        }
        public void OnSelected(bool onSelected)
        {
            control.OnSelected(onSelected);
        }
        public bool isSelected => control.isSelected;
        public float Percent => control.Percent;
        public int Bonus => control.Bonus;
        /// <summary>
        /// Only deactivates the object. Unlike the timed hide in NextWave_Follow, it does not fire
        /// onOff.
        /// </summary>
        public void Off()
        {
            gameObject.SetActive(false);
        }
        public GameObject CreateItem()
        {
            return null;
        }
        public void Select()
        {
        }
        public void ResetParam()
        {
        }
        public bool CanGet()
        {
            return true;
        }
        public float zItemMove => 0;
        public Camera cameraMoveObj => null;
        public int countTimes => 0;
        public TypeCharacterMove typeRoad => control.typeRoad;
        public int indexRoad => control.indexRoad;
        Transform INextWave.transform => transform;
    }
}
