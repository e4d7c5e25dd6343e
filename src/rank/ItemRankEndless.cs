/*
 * Fills one leaderboard row from a player entry and remembers its id, so tapping the row can open
 * that player's profile. RankEndLess supplies the hero and pet sprites and the 1-based rank, and
 * the rank picks both the row background and the icon frame.
 */
using System.Collections.Generic;
using UIButton;
using TMPro;
using UnityEngine;

namespace rank
{
    public class ItemRankEndless : MonoBehaviour
    {
        [SerializeField] TextMeshPro rankText;
        [SerializeField] TextMeshPro nameText;
        [SerializeField] TextMeshPro waveText;
        [SerializeField] TextMeshPro timeText;
        [SerializeField] SpriteRenderer iconNational;
        [SerializeField] SpriteRenderer iconHero;
        [SerializeField] SpriteRenderer iconPet;
        [SerializeField] SpriteRenderer bG;
        [SerializeField] Sprite[] typeBG;
        [SerializeField] GameObject mySelfBG;
        [SerializeField] ButtonAvatar bgIcon;
        [SerializeField] Armorial armorial;
        [SerializeField] Sprite iconPetDefault;
        [SerializeField] BoardNational boardNational;
        [SerializeField] BoardProfileOther boardProfileOther;

        string id;
        public void Setup(PlayerRank_Endless playerRank_Endless, Sprite iconHero, Sprite iconPet, int rank, bool isMySelf)
        {
            rankText.text = rank + "";
            // Names over ten characters are cut to ten and followed by an ellipsis, e.g. a
            // 14-letter name shows its first 10 letters and then "...".
            nameText.text = (playerRank_Endless.playerName.Length <= 10) ? playerRank_Endless.playerName : playerRank_Endless.playerName.Remove(10) + "...";
            waveText.text = "WAVE: " + playerRank_Endless.waveCurrent;
            System.TimeSpan time = System.TimeSpan.FromSeconds(playerRank_Endless.timeCurrent);
            timeText.text = time.ToString();
            iconNational.sprite = boardNational.GetIcon(playerRank_Endless.iconIndex);
            this.iconHero.sprite = iconHero;
            // A null pet sprite falls back to the default pet icon.
            this.iconPet.sprite = iconPet != null ? iconPet : iconPetDefault;
            armorial.level = playerRank_Endless.levelPlayer;

            mySelfBG.SetActive(isMySelf);
            // Ranks 1 to 3 use backgrounds 0 to 2, and every other rank uses 3, so typeBG needs at
            // least four sprites.
            if(rank < 4)
            {
                bG.sprite = typeBG[rank - 1];
                bgIcon.SetSprite(rank - 1);
            }
            else
            {
                bG.sprite = typeBG[3];
                bgIcon.SetSprite(3);
            }

            id = playerRank_Endless.id;
        }
        
        public void ShowInfo()
        {
            boardProfileOther.ShowProfile(id);
        }
    }
}
