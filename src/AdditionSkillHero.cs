/*
 * Binds one hero skill slot, chosen by skillIndex, to a button. SetHero picks the hero's skill,
 * instantiates the optional target object, sets the charge cap and starts one reload. Skills with
 * a target object are dragged out through GetObject and fire at the drop position. Skills without
 * one are flagged on Select and fire at Vector3.zero when UseSkill is called. In both paths the
 * reload starts through the skill's onUseSkill callback.
 */
using UnityEngine;

public class AdditionSkillHero : MonoBehaviour, IAdditionManager
{

    [SerializeField]
    private int skillIndex;

    [SerializeField]
    private GameObject selected;

    [SerializeField]
    private HeroUI_ReloadSkill heroUI_ReloadSkill;

    bool canUseSkillImediate;

    [SerializeField]
    private Camera cameraView;

    GameObject objSkill;

    hero.Hero_Skill hero_Skill;

    HeroData heroData;

    IHero iHero;

    bool isHasSkill
    {
        // A skill is available while the reload UI reports at least one charge.
        get => heroUI_ReloadSkill.CountSkill > 0;
    }

    void Awake()
    {
        ResetParam();
    }

    public GameObject CreateItem()
    {
        if (objSkill != null)
            objSkill.SetActive(true);

        // Null when the skill has no target object; GetObject then resets this manager and drops
        // the selection instead of starting a drag.
        return objSkill;
    }

    public float timeSkill
    {
        // Any index other than 1 reads the skill 2 values.
        get => skillIndex != 1 ? heroData.timeSkill2 : heroData.timeSkill1;
    }

    public float timeReload
    {
        get => skillIndex != 1 ? heroData.timeReloadSkill2 : heroData.timeReloadSkill1;
    }

    public void Select()
    {
        if (!objSkill)
            canUseSkillImediate = true;

        selected.SetActive(true);
    }

    public void UseSkill()
    {
        if (canUseSkillImediate)
        {
            if (iHero.canControl)
            {
                hero_Skill.onUseSkill = () => {
                    heroUI_ReloadSkill.ReloadSkill(timeSkill, timeReload);
                };

                // The reload callback is set before Action is called, the same order used in the
                // drag path.
                hero_Skill.Action(Vector3.zero, timeSkill);

                // If this is already GetObject's current manager, assigning it again makes that
                // setter reset and clear the selection.
                GetObject.Instance.iAdditionManager = this;
            }

            // Runs even when the hero cannot act, so the armed flag never outlives one UseSkill
            // call.
            ResetParam();
        }
    }

    public void ResetParam()
    {
        selected.SetActive(false);

        canUseSkillImediate = false;
    }

    public bool CanGet()
    {
        return isHasSkill;
    }

    public float zItemMove
    {
        get => 1;
    }

    public Camera cameraMoveObj
    {
        get => cameraView;
    }

    public int countTimes
    {
        get => 1;
    }

    /// <summary>
    /// Called from HeroUI_Instantiate on every spawn. Only index 1 and 2 bind a skill, a target
    /// object and a charge cap.
    /// </summary>
    public void SetHero(IHero iHero, HeroDatabase heroDatabase)
    {
        this.iHero = iHero;

        heroData = iHero.heroData;

        if (skillIndex == 1)
        {
            hero_Skill = iHero.SkillHero.hero_Skill1;

            if (heroDatabase.objSkill1)
            {
                objSkill = Instantiate(heroDatabase.objSkill1);

                objSkill.SetActive(false);
            }

            heroUI_ReloadSkill.CountMaxSkill = iHero.heroData.countMaxSkill1;
        }
        else
        if (skillIndex == 2)
        {
            hero_Skill = iHero.SkillHero.hero_Skill2;

            if (heroDatabase.objSkill2)
            {
                objSkill = Instantiate(heroDatabase.objSkill2);

                objSkill.SetActive(false);
            }

            heroUI_ReloadSkill.CountMaxSkill = iHero.heroData.countMaxSkill2;
        }

        if (objSkill)
        {
            // Fires when the dragged target object is dropped, aiming the skill at the drop
            // position if the hero can act.
            objSkill.GetComponent<ObjectSkillHero>().onAction = (pos) =>
            {
                if (iHero.canControl)
                {
                    hero_Skill.onUseSkill = () =>
                    {
                        heroUI_ReloadSkill.ReloadSkill(timeSkill, timeReload);
                    };

                    hero_Skill.Action(pos, timeSkill);
                }
            };
        }

        // Each binding starts with one charge and begins a reload with this hero's durations.
        heroUI_ReloadSkill.CountSkill = 1;

        heroUI_ReloadSkill.ReloadSkill(timeSkill, timeReload);
    }

    public void ResetSkill()
    {
        heroUI_ReloadSkill.ResetSkill();
    }
}
