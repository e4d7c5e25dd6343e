/*
 * One campaign stage marker. It compares its stage number with saved campaign progress to show
 * unlocked, locked or current visuals, labels the stage and its time, and reports whether it can
 * be selected. The first time the current stage is shown after progress advances, it plays an
 * unlock animation and sound. It then records that progress so the effect does not repeat.
 */
using TMPro;
using UnityEngine;

public class ItemMapEndless : MonoBehaviour
{
    [SerializeField] public int map;
    [SerializeField] public int mapFollow;
    [SerializeField] private TextMeshPro stateText;
    [SerializeField] private TextMeshPro timeText;
    [SerializeField] private GameObject lockObj;
    [SerializeField] private GameObject unlockObj;
    [SerializeField] private GameObject currentObj;
    private Animator animator;
    public bool unlock
    {
        get
        {
            // The current stage also counts as unlocked.
            return StaticData.mapCampaign >= map;
        }
    }
    private void Awake()
    {
        animator = currentObj.GetComponent<Animator>();
    }
    private void Start()
    {
        stateText.text = language.LanguageManager.GetText("state") + " " + map.ToString();
        timeText.text = GameSetup.GetTimeMapEndless(map).ToString();

        // Exactly one visual is active: passed stages show unlockObj, later stages show lockObj,
        // and the current stage shows currentObj.
        unlockObj.SetActive(StaticData.mapCampaign > map);
        lockObj.SetActive(StaticData.mapCampaign < map);
        currentObj.SetActive(StaticData.mapCampaign == map);

        // mapCampaignOld trails the progress value, and catching it up here makes the animation
        // play once per newly reached stage.
        if (StaticData.mapCampaign == map
            && StaticData.mapCampaignOld < StaticData.mapCampaign)
        {
            animator.Play("Unlock");
            AudioManager.PlaySoundStatic("BoardCampaign_UnlockLevel");
            StaticData.mapCampaignOld = StaticData.mapCampaign;
        }
    }
}
