/*
 * End-game reward asset: a gem count scaled by difficulty, plus a normal and a video item reward.
 */
using UnityEngine;

namespace reward {
    [CreateAssetMenu(menuName = "Reward/EndGame")]
    public class RewardEndGame : ScriptableObject {
        [SerializeField] int countGems;
        public int CountGems {
            get {
                // E.g. 10 base gems at GameSetup.level 3 give 30.
                return countGems * GameSetup.level;
            }
        }

        public ItemReward itemReward;

        public ItemReward itemRewardVideo;
    }
}
