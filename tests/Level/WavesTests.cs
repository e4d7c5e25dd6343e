/*
 * Checks a level's wave flow on small set-up maps: enemies spawn by wave, a leak costs a life, a
 * kill pays its gold, and killing the last wave's enemies wins. It also checks that a wave's
 * marker previews the road on the first tap and calls the wave on the second, that calling early
 * pays a bonus, and that mode and map set the starting lives and gold. Each test registers enemy
 * kinds and waves, starts the level, then moves time on with Run, RunUntil or Tick.
 */
using UnityEngine;
using Xunit;

namespace Game.Tests.Level
{
    public class WavesTests : LevelScene
    {
        /// <summary>
        /// The isLife filter leaves out dead enemies still in the scene, so a count drops as soon
        /// as a kill lands.
        /// </summary>
        GameObject[] EnemiesOnMap()
        {
            return System.Array.ConvertAll(System.Array.FindAll(Object.FindObjectsOfType<Enemy_Sub>(), e => e.isLife()), e => e.gameObject);
        }

        [Fact]
        public void WavesSpawnLeakCostsALifeKillPaysGoldLastWaveWins()
        {
            EnemyKind(0, costDie: 15);
            // Two waves: two enemies of kind 0, then one.
            Waves(1, new[] { (0, 2) }, new[] { (0, 1) });
            StartLevel(map: 1, waves: true);

            CallFirstWave();
            Assert.True(RunUntil(() => EnemiesOnMap().Length == 2, 5));
            // While the first wave runs, the counter reads 1 of 2.
            Assert.Equal("Waves 1/2", WavesText.text);
            int money = Control.Money;

            // A tower's blow kills the first; the second reaches the road's end.
            EnemiesOnMap()[0].GetComponent<ICharacter_Receive>().Hit(100, null, 0);
            // The kill pays the kind's costDie of 15 at once.
            Assert.Equal(money + 15, Control.Money);
            // Lives start at 20, and the enemy that reaches the road's end takes one.
            Assert.True(RunUntil(() => Control.Healthy < 20, 10));
            Assert.Equal("19", HealthyText.text);

            // The second wave is called by its marker running out of time.
            Assert.True(RunUntil(() => EnemiesOnMap().Length == 1, 40));
            // Once the second wave is out, the counter reads LAST WAVE.
            Assert.Equal("LAST WAVE", WavesText.text);
            EnemiesOnMap()[0].GetComponent<ICharacter_Receive>().Hit(100, null, 0);
            // Killing the last enemy ends the game as a win, still at 19 lives.
            Assert.True(RunUntil(() => EndGame.endGame, 10));
            Assert.True(EndGame.winGame);
            Assert.Equal(19, Control.Healthy);
        }

        [Fact]
        public void FirstTapOnTheMarkerPreviewsTheRoadSecondCallsTheWave()
        {
            EnemyKind(0);
            Waves(1, new[] { (0, 2) });
            StartLevel(map: 1, waves: true);
            Assert.True(RunUntil(() => Spawn.fistNextWave != null && Spawn.fistNextWave.activeSelf));
            GameObject marker = Spawn.fistNextWave;
            GameObject line = Get<GameObject>(Spawn, "line");
            ShowInfoEnemiesInRoad preview = Get<ShowInfoEnemiesInRoad>(Spawn, "showInfoEnemiesInRoad");

            // The first tap shows the road line and a preview listing the wave's two enemies as
            // x2, and calls nothing, even after a second.
            marker.GetComponent<NextWave_Handle>().OnClickNextWave();
            Assert.True(line.activeSelf);
            Assert.True(preview.gameObject.activeSelf);
            Assert.Equal("x2", preview.GetComponentInChildren<ShowInfoEnemiesInRoad_Item>().GetComponentInChildren<TMPro.TextMeshPro>().text);
            Run(1);
            Assert.Empty(EnemiesOnMap());

            int money = Control.Money;
            marker.GetComponent<NextWave_Handle>().OnClickNextWave();
            Assert.False(marker.activeSelf);
            Assert.False(preview.gameObject.activeSelf);
            // The first wave's marker starts empty: calling it pays the smallest bonus.
            Assert.Equal(money + 3, Control.Money);
            Assert.True(RunUntil(() => EnemiesOnMap().Length == 2, 3));
            Assert.Equal("LAST WAVE", WavesText.text);
        }

        // A later wave's marker fills down over 10 s: calling the wave early pays more gold.
        [Theory]
        [InlineData(1, 100)]
        [InlineData(3, 50)]
        [InlineData(6, 20)]
        [InlineData(9, 3)]
        public void CallingTheNextWaveEarlyPaysBonusByTimeLeft(float waited, int bonus)
        {
            EnemyKind(0, costDie: 0, speed: 0.5f);
            Waves(1, new[] { (0, 1) }, new[] { (0, 1) });
            StartLevel(map: 1, waves: true);
            // The second wave's marker appears once the first wave is called, and its countdown
            // starts then.
            NextWave_Handle marker = CallFirstWave();
            Assert.True(RunUntil(() => marker.gameObject.activeSelf, 5));

            Run(waited);
            int money = Control.Money;
            // The first tap only previews and the second calls the wave and pays, e.g. 50 after
            // waiting 3 s and 3 after 9 s.
            marker.OnClickNextWave();
            marker.OnClickNextWave();
            Assert.Equal(money + bonus, Control.Money);
            // One frame lets the wave counter text update.
            Engine.Tick();
            Assert.Equal("LAST WAVE", WavesText.text);
        }

        // Lives and gold a level starts with: by mode, and in normal mode gold by map.
        [Theory]
        [InlineData(GameMode.normal, 1, 20, 800)]
        [InlineData(GameMode.normal, 20, 20, 1200)]
        [InlineData(GameMode.normal, 26, 20, 1600)]
        [InlineData(GameMode.rankEndless, 1, 1, 1500)]
        [InlineData(GameMode.questKillEnemies, 1, 5, 800)]
        public void LevelStartsWithTheLivesAndGoldOfItsModeAndMap(GameMode mode, int map, int lives, int gold)
        {
            StartLevel(map: map, mode: mode);
            // One frame after the start lets the lives and gold texts show their values; the
            // maximum lives equal the starting lives.
            Engine.Tick();
            Assert.Equal(lives.ToString(), HealthyText.text);
            Assert.Equal(gold.ToString(), MoneyText.text);
            Assert.Equal(lives, Control.MaxHealthy);
        }
    }
}
