using UnityEngine;

/// <summary>
/// Has no behaviour. It only marks the popup object.
/// </summary>
public class PopupConfirmApplyRune : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
