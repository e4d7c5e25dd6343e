/*
 * Animates the hero's experience gain after a match. Show loads the used hero's data and starts a
 * coroutine that fills the bar level by level, from levelOld and expExtraOld up to the stored
 * level and extra exp. Continue then returns to the map or replays. Callers set levelOld and
 * expExtraOld before Show, and when no hero is open it goes straight to Continue.
 */
using language;
using System.Collections;
using TMPro;
using UnityEngine;

public class BoardShowExpHero : MonoBehaviour
{
    [SerializeField] private SpriteRenderer icon;
    [SerializeField] private TextMeshPro nameText;
    [SerializeField] private TextMeshPro levelText;
    [SerializeField] private TextMeshPro expCurrentText;
    [SerializeField] private GameObject expBar;
    public int levelOld { get; set; }
    public int expExtraOld { get; set; }
    private bool backToMap;
    [SerializeField] private Animator popAmin;
    public void Show(bool backToMap)
    {
        this.backToMap = backToMap;
        if (GameSetup.openHero)
        {
            AudioManager.PlaySoundStatic("BoardShowExpHero_SoundBoard");
            gameObject.SetActive(true);
            HeroDatabase heroDatabase = Resources.Load<HeroDatabase>(GameSetup.heroUsed.ToString());
            icon.sprite = heroDatabase.largeIconHero;
            nameText.text = heroDatabase.nameHero;
            StartCoroutine(ShowControl(heroDatabase.typeHero));
        }
        else
        {
            OnClickContinue();
        }
    }

    IEnumerator ShowControl(hero.TypeHero typeHero)
    {
        int level = StaticData.GetLevelHero(typeHero);
        int expExtra = StaticData.GetExpExtra(typeHero);

        int exp = expExtraOld;
        int expLevel = 0;
        int jump = 0;
        levelText.text = levelOld.ToString();
        yield return new WaitForSecondsRealtime(0.5f);
        while (levelOld < level)
        {
            expLevel = StaticData.GetExpForLevel(typeHero, levelOld);
            // Each frame adds one fiftieth of the level requirement, so a 1000-exp level fills in
            // steps of 20 over 50 frames.
            jump = expLevel / 50;
            while (exp < expLevel)
            {
                exp += jump;
                SetExpLevel(exp, expLevel);
                AudioManager.PlaySoundStatic("BoardShowExpHero_CountExp");
                yield return null;
            }
            //Reset
            exp = 0;
            // exp can pass expLevel by part of a step, so it is reset to 0 and the bar is shown
            // empty before the level label goes up.
            SetExpLevel(exp, expLevel);

            //Next level
            levelText.text = (++levelOld).ToString();
            //Play animation
            popAmin.SetTrigger("Pop");
        }

        expLevel = StaticData.GetExpForLevel(typeHero, level);
        while (exp < expExtra)
        {
            // On the current level the bar counts up to the stored extra exp, and it may pass it
            // by part of a step, so the line after the loop writes the exact value.
            exp += expLevel / 50;
            SetExpLevel(exp, expLevel);
            AudioManager.PlaySoundStatic("BoardShowExpHero_CountExp");
            yield return null;
        }
        expCurrentText.text = expExtra.ToString() + "/" + expLevel.ToString();
    }

    void SetExpLevel(int current, int max)
    {
        expCurrentText.text = current.ToString() + "/" + max.ToString();
        expBar.transform.localScale = new Vector3(current * 1f / max, 1, 1);
    }
    public void OnClickContinue()
    {
        if(backToMap)
        {
            this.gamePlay_Control().BackToMap();
        }
        else
        {
            this.gamePlay_Control().Replay();
        }
    }
}
