/*
 * A daily-gift tile. On Start it shows its day label through the overridable Setup, and a click
 * claims the gift only when Collect is 0. Collect drives the visuals: 0 shows the hint object, -1
 * shows the collected object, and any other value hides both. Each shown subclass extends Setup
 * and Claim and calls the base version first, so the day label is set and BoardDailyGift.OnClaim
 * runs.
 */
using boardHero;
using TMPro;
using UnityEngine;

namespace boardDailyGift
{
    public class GiftItem_Base : MonoBehaviour
    {
        [SerializeField]
        private GiftData giftData;
        public int day;
        [SerializeField]
        private TextMeshPro dayText;
        [SerializeField]
        private GameObject hintObj;
        [SerializeField]
        private GameObject collectedObj;
        private int collect;
        [SerializeField]
        private BoardDailyGift boardDaily;
        [SerializeField]
        protected BoardNotice boardNotice;

        // Start is called before the first frame update
        void Start()
        {
            Setup(giftData);
        }

        public int Collect
        {
            get
            {
                return collect;
            }
            set
            {
                collect = value;
                hintObj.SetActive(value == 0);
                collectedObj.SetActive(value == -1);
            }
        }

        protected virtual void Setup(GiftData giftData)
        {
            dayText.text = "DAY " + day;            
        }

        public void ClickClaim()
        {
            // Any other Collect value, including -1, never reaches Claim, so clicks on collected
            // or unavailable tiles do nothing.
            if (Collect == 0)
            {
                Claim(giftData);
            }
        }

        protected virtual void Claim(GiftData giftData)
        {
            boardDaily.OnClaim();
        } 
    }
}
