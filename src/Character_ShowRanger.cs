/*
 * Shows or hides a sprite that draws a range area, and sizes it from a radius.
 */
using UnityEngine;

public class Character_ShowRanger : MonoBehaviour
{
    [SerializeField] private SpriteRenderer rangerRenderer;

    private void Awake()
    {
        ShowRanger(false);
    }

    public void ShowRanger(bool show)
    {
        rangerRenderer.gameObject.SetActive(show);
    }

    /// <summary>
    /// The sprite's width and height are set to twice the radius; for example, a range of 3 gives a
    /// 6×6 size.
    /// </summary>
    public void SetRanger(float ranger)
    {
        rangerRenderer.size = Vector2.one * ranger * 2;
    }
}
