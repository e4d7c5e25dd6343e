/*
 * Shows a next-wave button's state: an icon sprite chosen by movement type, a selected highlight
 * that swaps places with that icon, and a bonus label. Start forces the unselected look, so a
 * selection set before Start is undone.
 */
using TMPro;
using UnityEngine;

namespace buttonNextWave
{
    public class NextWave_Display : MonoBehaviour
    {
        [SerializeField] private SpriteRenderer icon;
        [SerializeField] private GameObject selectedObj;
        [SerializeField] private GameObject bonus;
        [SerializeField] private GameObject iconObj;
        [SerializeField] private Sprite[] sprites;
        [SerializeField] private TextMeshPro bonusText;

        void Start()
        {
            OnSelected(false);
        }
        public void SetType(TypeCharacterMove typeObjectMove)
        {
            // The enum value indexes the array directly, so sprites must follow
            // TypeCharacterMove's order and hold an entry for every value used.
            icon.sprite = sprites[(int)typeObjectMove];
        }
        public void OnSelected(bool onSelected)
        {
            selectedObj.SetActive(onSelected);
            bonus.SetActive(onSelected);
            iconObj.SetActive(!onSelected);
        }
        public void SetBonusDisplay(int bonus)
        {
            // A bonus of zero or less clears the label. A bonus of 20 shows "+20".
            bonusText.text = bonus > 0 ? ("+" + bonus.ToString()) : null;
        }
    }
}
