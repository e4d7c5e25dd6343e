/*
 * Tests for the start loading bar and the gameplay countdown. The bar must reach an x scale of 1
 * (to three decimals) by the time GameData is active, within 30 seconds.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

namespace Game.Tests.Boot
{
    public class StartTests : GameTest
    {
        [Fact]
        public void LoadingBarFillsAndActivatesGameData()
        {
            GameStartLoadingManager loading = MakeInactive<GameStartLoadingManager>();
            GameObject bar = Child(loading, "bar");
            Set(loading, "loadingBar", bar);
            loading.gameObject.SetActive(true);

            Assert.True(Engine.RunUntil(() => SceneManager.GetActiveScene().name == "GameData", 30));
            Assert.Equal(1f, bar.transform.localScale.x, 3);
        }

        [Fact]
        public void CountDownTimeCountsWholeSecondsAndEndsOnce()
        {
            GamePlay_CountDownTime countDown = Make<GamePlay_CountDownTime>();
            GameObject timeObj = Child(countDown, "time", false);
            TMPro.TextMeshPro text = timeObj.AddComponent<TMPro.TextMeshPro>();
            Set(countDown, "timeObj", timeObj);
            Set(countDown, "timeText", text);
            int ends = 0;

            // Right after the call, a 3-second countdown shows 00:00:02. Just over a second later
            // it shows 00:00:01. Three more seconds end it, and the callback has run exactly once.
            countDown.CountTime(TimeSpan.FromSeconds(3), () => ends++);
            Assert.True(timeObj.activeSelf);
            Assert.Equal("00:00:02", text.text);
            Engine.Run(1.05f, 0.05f);
            Assert.Equal("00:00:01", text.text);
            Engine.Run(3, 0.05f);
            Assert.Equal(1, ends);
        }
    }
}
