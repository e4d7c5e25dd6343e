/*
 * Places a soldier at a given spot with a reset Soldier_Control at level 1, looping idle.
 */
using UnityEngine;
namespace soldier
{
    public class SoldierInMap_Init : MonoBehaviour
    {
        [SerializeField]
        [Spine.Unity.SpineAnimation]
        string stateIdle;
        Soldier_Control soldier_Control;
        private void Awake()
        {
            soldier_Control = GetComponent<Soldier_Control>();
        }
        /// <summary>
        /// Needs Awake to have cached soldier_Control, and stores pos as the stand position.
        /// </summary>
        public void Init(Vector3 pos)
        {
            soldier_Control.Init();
            soldier_Control.Level = 1;
            soldier_Control.posStand = pos;
            transform.position = pos;
            soldier_Control.CallAnimation(stateIdle, true);
        }
    }
}
