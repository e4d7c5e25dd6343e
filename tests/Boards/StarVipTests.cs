/*
 * Tests for the star board, which totals the stars won on each difficulty, and for the VIP board
 * and notice, which react to VIP coins added as player exp. Boards are built with their fields set
 * by name and opened through Menu_BoardManager.
 */
using UnityEngine;
using Xunit;

namespace Game.Tests.Boards
{
    public class StarVipTests : BoardTest
    {
        [Fact]
        public void StarBoardCountsTheStarsOfEachDifficulty()
        {
            // SetStarOfMap takes (map, difficulty, stars). Maps 1 and 2 on difficulty 1 give 3 + 2
            // = 5 normal stars, and map 1 on difficulty 2 gives 1 hard star.
            StaticData.SetStarOfMap(1, 1, 3);
            StaticData.SetStarOfMap(2, 1, 2);
            StaticData.SetStarOfMap(1, 2, 1);
            BoardStar board = Build<BoardStar>();

            Build<Menu_BoardManager>(null, ("boardStar", board.gameObject)).OpenBoardStar();

            Assert.Equal("5", Get<TMPro.TextMeshPro>(board, "countStarNormalText").text);
            Assert.Equal("1", Get<TMPro.TextMeshPro>(board, "countStarHardText").text);
            Assert.Equal("0", Get<TMPro.TextMeshPro>(board, "countStarVeryHardText").text);
        }

        // VIP coins are player exp: past 300 is VIP 1, then past 1000 more VIP 2, then past 2500 more VIP 3.
        [Fact]
        public void VipCoinsUnlockVipLevelsAndTheNewLevelIsAnnouncedOnce()
        {
            BoardNoticeVip notice = Build<BoardNoticeVip>(null, ("armorial", Badge()));
            // The notice starts hidden, so it can only be shown by CheckPopBoardNoticeVip.
            notice.gameObject.SetActive(false);
            Build<CheckPopBoardNoticeVip>(null, ("boardNoticeVip", notice));
            VipItem[] cards = new VipItem[3];
            for (int i = 0; i < 3; i++) cards[i] = Build<VipItem>(null, ("level", i + 1), ("armorial", Badge()));
            BoardVip board = Build<BoardVip>(null, ("vipItems", cards));
            Engine.Tick();

            // 301 coins pass the 300 needed for VIP 1, which opens the notice.
            ExpPlayerStatic.AddExp(301);
            Assert.True(notice.gameObject.activeSelf);
            notice.gameObject.SetActive(false);
            // A total of 1301 passes 300 + 1000, which reaches VIP 2. The announced level is saved
            // to VipLevelShowSave.
            ExpPlayerStatic.AddExp(1000);
            Assert.Equal(2, Vip.levelCurrent);
            Assert.True(notice.gameObject.activeSelf);
            Assert.Equal(2, PlayerPrefs.GetInt("VipLevelShowSave"));
            notice.gameObject.SetActive(false);
            // A total of 1401 is short of 300 + 1000 + 2500 = 3800, so the level stays 2 and the
            // notice is not shown again.
            ExpPlayerStatic.AddExp(100);
            Assert.False(notice.gameObject.activeSelf);

            Build<Menu_BoardManager>(null, ("boardVip", board.gameObject)).OpenBoardVip();
            // The card for level 2, which is reached, shows its node. The card for level 3 shows
            // its requirement instead.
            Assert.True(Get<GameObject>(cards[1], "nodeObj").activeSelf);
            Assert.False(Get<GameObject>(cards[2], "nodeObj").activeSelf);
            Assert.True(Get<GameObject>(cards[2], "achievementRequire").activeSelf);
            // the default language's "nameVip" and "describeVip-<field>" are "@", filled with the level and each cut above 0
            Assert.Equal(("2", "4\n1\n2"), (Get<TMPro.TextMeshPro>(cards[1], "vipNameText").text, Get<TMPro.TextMeshPro>(cards[1], "describeText").text));
        }
    }
}
