/*
 * Scales a health bar horizontally by a fraction and shows it only while that fraction is strictly
 * between empty and full.
 */
using UnityEngine;

public class Character_Display : MonoBehaviour
{
    [SerializeField] private GameObject bloodBar;
    [SerializeField] private GameObject blood;

    public virtual void SetPercentBloodBar(float percent)
    {
        bloodBar.transform.localScale = new Vector3(percent, 1, 1);

        ActiveBlood(percent > 0 && percent < 1);
    }

    public void ActiveBlood(bool active)
    {
        blood.SetActive(active);
    }
}
