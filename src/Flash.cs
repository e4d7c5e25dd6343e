using UnityEngine;

/// <summary>
/// A flash over an icon: Force shows the flash sprite at full alpha, then it fades out over time
/// seconds.
/// </summary>
public class Flash : MonoBehaviour
{
    [SerializeField] private SpriteRenderer spriteRenderer;
    [SerializeField] private float time = 0.3f;
    private float timeLeft;

    public void Force()
    {
        timeLeft = time;
        SetAlpha(1);
    }

    private void Update()
    {
        if (timeLeft > 0)
        {
            timeLeft -= Time.deltaTime;
            SetAlpha(Mathf.Clamp01(timeLeft / time));
        }
    }

    private void SetAlpha(float alpha)
    {
        Color color = spriteRenderer.color;
        color.a = alpha;
        spriteRenderer.color = color;
    }
}
