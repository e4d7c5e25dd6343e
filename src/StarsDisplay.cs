/*
 * Writes the star total into this object's TextMeshPro each time MenuManager raises its
 * stars-changed event. The text stays unchanged until the first event.
 */
using TMPro;
using UnityEngine;

public class StarsDisplay : MonoBehaviour
{
    private TextMeshPro starsText;

    private void Awake()
    {
        starsText = GetComponent<TextMeshPro>();
    }

    private void Start()
    {
        MenuManager.AddEventOnChangeStars(Showstars);
    }

    private void Showstars(int stars)
    {
        starsText.text = stars.ToString();
    }
}
