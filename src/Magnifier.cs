/*
 * Enlarges body to 1.7 times and offsets it while held, and releasing the left mouse button
 * anywhere restores its scale and position.
 */
using UnityEngine;

public class Magnifier : MonoBehaviour
{
    [SerializeField] private Transform body;
    public void OnHold()
    {
        body.transform.localScale = Vector3.one * 1.7f;
        body.transform.localPosition = new Vector3(1, -1.75f, 0);
    }
    private void OnUp()
    {
        body.transform.localScale = Vector3.one;
        body.transform.localPosition = Vector3.zero;
    }

    void Update()
    {
        if (Input.GetMouseButtonUp(0))
        {
            OnUp();
        }   
    }
}
