/*
 * Base info popup that sets title and description text. While it is active, it hides its own
 * GameObject on the next left mouse press.
 */
using UnityEngine;
using TMPro;

public class PopupShowInfo_Base : MonoBehaviour
{
    [SerializeField] TextMeshPro textTitle = null;
    [SerializeField] TextMeshPro textDescribe = null;

    protected void SetInfoBase(string title, string describe)
    {
        textTitle.text = title;
        textDescribe.text = describe;
    }

    private void Update()
    {
        if (Input.GetMouseButtonDown(0))
        {
            gameObject.SetActive(false);
        }
    }
}
