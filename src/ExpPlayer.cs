/*
 * Shows a player's experience toward the next level as a bar and a count text, and passes the
 * level to the armorial.
 */
using TMPro;
using UnityEngine;

public class ExpPlayer : MonoBehaviour
{
    [SerializeField] private GameObject progressBar;
    [SerializeField] private TextMeshPro countExpText;
    [SerializeField] private Armorial armorial;

    public void Setup(int level, int expExtra)
    {
        var expmax = StaticData.GetExpForLevelPlayer(level);
        
        if (countExpText != null)
        {
            countExpText.text = "<sprite=1> " + expExtra + "/" + expmax;
        }
        // Scales the bar's width: 30 of 120 gives an x scale of 0.25, and Clamp01 caps overflow at
        // 1.
        progressBar.transform.localScale = new Vector3(Mathf.Clamp01(expExtra * 1f / expmax), 1, 1);
        armorial.level = level;
    }
}
