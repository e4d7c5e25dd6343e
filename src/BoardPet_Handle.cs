/*
 * Turns pet-board button presses into changes on the chosen pet's saved data, then redraws the
 * board. SelectPet(PetItem) records the active slot. The other public methods act on that pet
 * through its PetDatabase, which reads and writes StaticData, and then call Reload so
 * BoardPet_Control and the slot's PetItem redraw. Currency is spent through MenuManager, and when
 * there is not enough, the shop board opens on a tab chosen per currency.
 */
using UnityEngine;
using TMPro;

public class BoardPet_Handle : MonoBehaviour
{
    BoardPet_Control boardPet_Control;
    PetItem petItem;
    /// <summary>
    /// Read again on every access, so it reflects the current points; needs petItem to be set.
    /// </summary>
    int countPointUpgradeSkillPet
    {
        get
        {
            return StaticData.GetPointUpgradeSkillPet(petItem.petDatabase.typePet);
        }
    }

    [SerializeField] ButtonPet_SetAvatar buttonPet_SetAvatar;
    [SerializeField] BoardShop boardShop;
    [SerializeField] Flash iconFlash;
    [SerializeField] PopupShowInfo_Skill popupShowInfo_Skill;

    private void Awake()
    {
        boardPet_Control = GetComponent<BoardPet_Control>();
    }

    /// <summary>
    /// Only a non-null slot that holds data is taken. Clicking the current pet again does nothing,
    /// so the flash and voice play once per change. It does not mark the pet as used; SelectPet()
    /// does that.
    /// </summary>
    public void SelectPet(PetItem petItem)
    {
        if(petItem && petItem.open)
        {
            if(this.petItem != petItem)
            {
                this.petItem = petItem;
                iconFlash.Force();
                AudioManager.PlaySoundStatic(petItem.petDatabase.voice);
            }
        }
    }

    /// <summary>
    /// Pets without a product ID cost crystals. The rest are bought in-app and unlock only when the
    /// purchase callback returns the same product ID.
    /// </summary>
    public void UnlockPet() //mở pet
    {
        if (!petItem.petDatabase.buyInApp)
        {
            int price = petItem.petDatabase.price;
            if (price <= MenuManager.Crystals)
            {
                MenuManager.Crystals -= price;
                petItem.petDatabase.isUnlock = true;

                iconFlash.Force();
                // Unlocking also makes this the pet in use and redraws the board.
                SelectPet();

                AudioManager.PlaySoundStatic("BoardHero_UnlockHero");
            }
            else
            {
                Menu_BoardManager.Instance.OpenBoardShop();
                boardShop.tabShop = 3;
            }
        }
        else
        {
            string id = petItem.petDatabase.productId;
            MenuManager.BuyProduct(id, delegate (string productID)
            {
                if (productID == id)
                {
                    petItem.petDatabase.isUnlock = true;

                    iconFlash.Force();
                    SelectPet();

                    AudioManager.PlaySoundStatic("BoardHero_UnlockHero");
                }
            }
            );
        }
    }

    /// <summary>
    /// Raises one skill by a single level, up to 12, only for an unlocked pet with upgrade points
    /// left. If any check fails, it just plays the fail sound.
    /// </summary>
    public void PlusLevelSkill(int skillIndex)
    {
        int level = petItem.petDatabase.GetLevelSkill(skillIndex);

        if (petItem.petDatabase.isUnlock && level < 12 && countPointUpgradeSkillPet > 0)
        {
            level++;
            petItem.petDatabase.SetLevelSkill(skillIndex, level);

            Reload();

            AudioManager.PlaySoundStatic("BoardHero_Upgrade");
        }
        else
        {
            AudioManager.PlaySoundStatic("ActionFail");
        }
    }

    /// <summary>
    /// Marks this pet as the one in use and shows its icon on the avatar button. Expects a pet to
    /// have been chosen with SelectPet(PetItem).
    /// </summary>
    public void SelectPet()//set sử dụng
    {
        petItem.petDatabase.isUsed = true;
        buttonPet_SetAvatar.Setup(petItem.petDatabase.icon);

        AudioManager.PlaySoundStatic("BoardHero_SelectHero");

        Reload();
    }

    public void ResetSkill()
    {
        petItem.petDatabase.SetLevelSkill(1, 0);
        petItem.petDatabase.SetLevelSkill(2, 0);
        petItem.petDatabase.SetLevelSkill(3, 0);

        Reload();

        AudioManager.PlaySoundStatic("BoardHero_Reset");
    }

    /// <summary>
    /// Example: at level 3, gemUpgrade is 1300 gems before any VIP discount, and the pet rises to
    /// level 4. The cap is 12.
    /// </summary>
    public void UpgradeLevel()
    {
        int gems = petItem.petDatabase.gemUpgrade;
        bool maxLevel = petItem.petDatabase.level == 12;
        bool haveGem = gems <= StaticData.Gems;
        bool open = petItem.petDatabase.isUnlock;
        if (!maxLevel && haveGem && open)
        {
            MenuManager.Gems -= gems;
            petItem.petDatabase.level += 1;

            iconFlash.Force();

            Reload();

            AudioManager.PlaySoundStatic("BoardPet_UpgradePetSuccess");
        }
        else
        {
            // When gems are short, the shop opens on tab 0 whatever else failed. A locked pet with
            // enough gems plays the fail sound. A pet at level 12 with enough gems gets no
            // feedback.
            if (!haveGem)
            {
                Menu_BoardManager.Instance.OpenBoardShop();
                boardShop.tabShop = 0;
            }
            else if (!open)
            {
                AudioManager.PlaySoundStatic("BoardPet_UpgradePetFail");
            }
        }
    }

    /// <summary>
    /// Skill indices 1 to 3 pick the large icon; any other index leaves it null. The popup takes a
    /// zero-based index, so skill 1 is passed as 0.
    /// </summary>
    public void ShowInfoSkill(int skillIndex)
    {
        popupShowInfo_Skill.gameObject.SetActive(true);

        PetDatabase petDatabase = this.petItem.petDatabase;

        Sprite iconLarge = null;
        if (skillIndex == 1)
        {
            iconLarge = petDatabase.iconLargeSkill1;
        }
        if (skillIndex == 2)
        {
            iconLarge = petDatabase.iconLargeSkill2;
        }
        if (skillIndex == 3)
        {
            iconLarge = petDatabase.iconLargeSkill3;
        }

        pet.TypePet typePet = petDatabase.typePet;
        int levelSkill = StaticData.GetLevelSkillPet(typePet, skillIndex);
        // The label, then the base value and the gain at the pet's current level for this skill.
        string prop = PropertySkillPet.GetNameProperty(typePet, skillIndex) + PropertySkillPet.GetDescribePropertySkill(petDatabase.typePet, skillIndex, levelSkill);

        this.popupShowInfo_Skill.ShowInfo(petDatabase.GetNameSkill(skillIndex),
            petDatabase.GetDescribeSkill(skillIndex),
            prop,
            iconLarge,
            skillIndex - 1
            );

        AudioManager.PlaySoundStatic("BoardHero_ShowInfoSkill");
    }

    /// <summary>
    /// The detail panels redraw first, then the slot thumbnail re-reads level and lock state from
    /// the same data.
    /// </summary>
    void Reload()
    {
        boardPet_Control.ShowPet(this.petItem);
        boardPet_Control.SetupUI(this.petItem);
        petItem.Reload();
    }
}
