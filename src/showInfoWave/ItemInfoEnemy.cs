/*
 * Plain data for one enemy type in a wave, plus the item that shows its icon with an "x" count
 * label such as x3.
 */
using TMPro;
using UnityEngine;

namespace showInfoWave
{
    public class InfoItemEmemyInWave
    {
        public int count;
        public Sprite icon;
    }
    public class ItemInfoEnemy : MonoBehaviour
    {
        [SerializeField] private SpriteRenderer icon;
        [SerializeField] private TextMeshPro countText;

        public void Setup( int count, Sprite iconSpr)
        {
            icon.sprite = iconSpr;
            countText.text = "x" + count;
        }
    }
}
