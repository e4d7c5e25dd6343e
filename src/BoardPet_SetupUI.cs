/*
 * Sets the pet board's buttons and upgrade label from a slot's unlock, in-use and level state;
 * empty slots are ignored.
 */
using UnityEngine;
using TMPro;

public class BoardPet_SetupUI : MonoBehaviour
{
    [SerializeField] GameObject buttonBuy;
    [SerializeField] GameObject buttonSelect;
    [SerializeField] GameObject buttonResetSkill;
    [SerializeField] GameObject selected;
    [SerializeField] TextMeshPro priceText;
    [SerializeField] SpriteRenderer iconButtonUpgradeLevelPet;

    public void SelectPet(PetItem petItem)
    {
        if(petItem && petItem.open)
        {
            Setup(petItem.petDatabase);
        }
    }

    void Setup(PetDatabase petDatabase)
    {
        bool isUnlock = petDatabase.isUnlock;
        bool isUsed = petDatabase.isUsed;
        bool maxLevel = petDatabase.level == 12;

        // A locked pet shows only the buy button. Once unlocked, the reset button appears, plus
        // either the select button or the in-use marker.
        buttonBuy.SetActive(!isUnlock);

        buttonResetSkill.SetActive(isUnlock);
        buttonSelect.SetActive(isUnlock && !isUsed);
        selected.SetActive(isUnlock && isUsed);

        priceText.text = maxLevel ? "Max level" : language.LanguageManager.GetText("upgrade") +" - <sprite=0>" + petDatabase.gemUpgrade;

        // Shader value 1 when locked and 0 when unlocked, the same convention PetItem uses for
        // slot icons.
        iconButtonUpgradeLevelPet.material.SetFloat("_EffectAmount", isUnlock ? 0 : 1);
    }

}
