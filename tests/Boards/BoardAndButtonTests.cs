/*
 * Checks two menu paths: the daily-gift board opens through Menu_BoardManager on the week tab of
 * the saved claim day and closes through its Board, and a ButtonEvent fires its up event only once
 * a mouse press over it is released.
 */
using boardDailyGift;
using UIButton;
using UnityEngine;
using UnityEngine.Events;
using Xunit;

namespace Game.Tests.Boards
{
    public class BoardAndButtonTests : BoardTest
    {
        [Fact]
        public void MenuBoardOpensAndClosesThroughBoard()
        {
            GameObject[] weeks = { new GameObject(), new GameObject(), new GameObject(), new GameObject() };
            // Four week tabs, each with a mask button, and no gift items are enough for
            // BoardDailyGift to pick the tab of the saved day.
            BoardDailyGift gift = Build<BoardDailyGift>(null, ("tabWeeks", weeks),
                ("maskTabs", System.Array.ConvertAll(weeks, w => Build<ButtonAvatar>())), ("giftItems", new GiftItem_Base[0]));
            // Closing right after adding leaves the board shut, so the isOpen check that follows
            // proves OpenBoardDailyGift opened it.
            gift.gameObject.AddComponent<Board>().Close();
            Board board = gift.GetComponent<Board>();
            SavePrefs.SetInt("DayClaimGift", 9);

            Build<Menu_BoardManager>(null, ("boardDailyGift", board)).OpenBoardDailyGift();
            Assert.True(board.isOpen);
            Assert.True(weeks[1].activeSelf); // day 9 is in week 2
            Assert.False(weeks[0].activeSelf);

            board.Close(); // the board's close button
            Assert.False(board.isOpen);
        }

        [Fact]
        public void ButtonEventFiresItsUpEventWhenThePressIsReleased()
        {
            Camera cam = Make<Camera>();
            cam.transform.position = new Vector3(0, 0, -10);
            Make<ButtonEventSystem>();
            ButtonEventSystem.AddCamera(cam);
            ButtonEvent button = Build<ButtonEvent>();
            int ups = 0;
            UnityEvent onUp = new UnityEvent();
            onUp.AddListener(() => ups++);
            button.AddPackEvent(TypeEvent.up, onUp);

            // The camera sits 10 units back from the button, so the button's world position maps
            // to a screen point over it.
            Input.SetMouse(cam.WorldToScreenPoint(button.transform.position));
            Input.PressMouse(0);
            // A tick with the button still held must not count as an up event.
            Engine.Tick();
            Assert.Equal(0, ups);
            Input.ReleaseMouse(0);
            Engine.Tick();
            Assert.Equal(1, ups);
        }
    }
}
