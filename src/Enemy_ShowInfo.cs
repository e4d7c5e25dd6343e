/*
 * Lets an enemy be picked for an info display. It forwards its IEnemy to the gameplay controller
 * and toggles a selection marker squashed into an ellipse.
 */
using UnityEngine;

public class Enemy_ShowInfo : MonoBehaviour
{
    private IEnemy iEnemy;
    [SerializeField] private GameObject selectedObj;
    private void Awake()
    {
        iEnemy = GetComponent<IEnemy>();
        // The marker is hidden already in Awake, before the first frame.
        Selected(false);
    }
    private void Start()
    {
        Vector2 scale = selectedObj.transform.localScale;
        // The height is 70% of the width, so an x scale of 1 gives a y scale of 0.7.
        scale.y = scale.x * 0.7f; // elip 0.7;
        selectedObj.transform.localScale = scale;
    }
    public void ShowInfo()
    {
        Extension.gamePlay_Control(this).ShowInfoEnemy(iEnemy);
    }
    public void Selected(bool selected)
    {
        selectedObj.SetActive(selected);
    }
    public void ResetParam()
    {
        Selected(false);
    }
}
