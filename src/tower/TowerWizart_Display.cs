/*
 * Wizard tower display hook. TowerWizart_Control calls Init when the tower acts and ResetParam
 * when it is destroyed, and Start also calls ResetParam.
 */
using UnityEngine;
namespace tower
{
    public class TowerWizart_Display : MonoBehaviour
    {
        TowerWizart_Control towerWizart_Control;
        private void Awake()
        {
            towerWizart_Control = GetComponent<TowerWizart_Control>();
        }
        private void Start()
        {
            ResetParam();
        }
        public void Init()
        {

        }
        public void ResetParam()
        {
        }
    }
}
