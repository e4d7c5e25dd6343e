/*
 * Writes gameplay values into TextMeshPro labels and drives the UI animators. Its Display and Hint
 * methods are called from outside with current values. Start shows the UI and picks the waves
 * background sprite from the game mode.
 */
using UnityEngine;
using TMPro;

public class GamePlay_Display : MonoBehaviour
{
    [SerializeField] TextMeshPro textCountEnemies;
    [SerializeField] TextMeshPro textCountWaves;
    [SerializeField] TextMeshPro textCountHealthy;
    [SerializeField] TextMeshPro textCountMoney;
    [SerializeField] TextMeshPro textCountMap;
    [SerializeField] GameObject hintNextWaveObj;
    [SerializeField] Animator animatorUI;
    [SerializeField] GameObject final;
    [SerializeField] Animator animHealthy;
    [SerializeField] Animator animMoney;
    [SerializeField] GameObject sosObj;
    [SerializeField] UIButton.ButtonAvatar bgWaves;

    void Start()
    {
        ShowUI(true);
        SetupBGWavesWithLevel();
    }

    public void DisplayWave(int index, int max)
    {
        if (GameSetup.gameMode == GameMode.normal)
        {
            // In normal mode the last wave reads LAST WAVE; e.g. index 3 with max 5 shows Waves
            // 3/5, and index 5 shows LAST WAVE.
            textCountWaves.text = index < max ? "Waves " + index.ToString() + "/" + max.ToString() : "LAST WAVE";
        }
        else if (GameSetup.gameMode == GameMode.rankEndless || GameSetup.gameMode == GameMode.questKillEnemies)
        {
            textCountWaves.text = "Waves " + index.ToString();
        }

        if (index == max)
        {
            final.SetActive(true);
        }

        // The enemy count resets to a placeholder at each new wave until DisplayCountEnemies is
        // called.
        textCountEnemies.text = "...";
    }

    public void HintNextWave()
    {
        hintNextWaveObj.SetActive(true);
    }

    public void DisplayCountEnemies(int count, int max)
    {
        // Shows max minus count over max; e.g. count 3 with max 10 shows 7/10.
        textCountEnemies.text = (max - count).ToString() + "/" + max.ToString();
    }

    public void DisplayHealthy(int healthy)
    {
        animHealthy.Play("Clip");
        textCountHealthy.text = healthy.ToString();
    }

    public void DisplayMoney(int money)
    {
        textCountMoney.text = money.ToString();
    }

    public void DisplayMap(int map)
    {
        textCountMap.text = map.ToString();
    }

    public void ShowUI(bool show)
    {
        animatorUI.SetBool("Show", show);
    }

    public void HintMoney()
    {
        animMoney.Play("Clip");
    }

    public void Sos()
    {
        sosObj.SetActive(true);
    }

    void SetupBGWavesWithLevel()
    {
        if(GameSetup.gameMode == GameMode.normal)
        {
            // In normal mode the sprite index is the difficulty level minus one, so level 1 uses
            // sprite 0; the other modes use fixed indices.
            bgWaves.SetSprite(GameSetup.level - 1);
        }
        else if(GameSetup.gameMode == GameMode.rankEndless)
        {
            bgWaves.SetSprite(2);
        }
        else if(GameSetup.gameMode == GameMode.questKillEnemies)
        {
            bgWaves.SetSprite(1);
        }
    }
}
