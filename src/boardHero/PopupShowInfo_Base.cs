/*
 * Base popup that fills a title and a description text. It hides itself on the next left mouse
 * press.
 */
using UnityEngine;
using TMPro;

namespace boardHero
{
    public class PopupShowInfo_Base : MonoBehaviour
    {
        #region Parameters
        [SerializeField]
        private TextMeshPro textTitle;
        [SerializeField]
        private TextMeshPro textDescribe;
        #endregion

        protected void SetInfoBase(string title, string describe)
        {
            textTitle.text = title;
            textDescribe.text = describe;
        }

        #region unity function
        private void Update()
        {
            // Any left click anywhere closes the popup, checked every frame while it is active.
            if (Input.GetMouseButtonDown(0))
                gameObject.SetActive(false);
        }
        #endregion
    }
}
