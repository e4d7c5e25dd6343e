/*
 * Fills the pet detail panel for the chosen slot: portrait, name, level, price, and for each of
 * the three skills its icon, level nodes, upgrade-button sprite, and name with its value.
 * SelectPet moves the highlight from the previous PetItem to the new one and stores it. The skill
 * methods read that stored slot, so it must be set before ShowPet runs. Upgrade points are read
 * fresh from StaticData each time they are used.
 */
using UnityEngine;
using TMPro;

public class BoardPet_ShowPet : MonoBehaviour
{
    /// <summary>
    /// The slot shown last; its highlight is turned off when another slot is picked.
    /// </summary>
    PetItem petItemSelected;

    [SerializeField] SpriteRenderer iconAvatar;

    [SerializeField] SpriteRenderer iconSkill1;
    [SerializeField] SpriteRenderer iconSkill2;
    [SerializeField] SpriteRenderer iconSkill3;

    [SerializeField] TextMeshPro nameText;
    [SerializeField] TextMeshPro levelText;
    [SerializeField] TextMeshPro priceText;

    [SerializeField] GameObject[] nodes1;
    [SerializeField] UIButton.ButtonAvatar buttonUpgradeSkill1;
    [SerializeField] GameObject[] nodes2;
    [SerializeField] UIButton.ButtonAvatar buttonUpgradeSkill2;
    [SerializeField] GameObject[] nodes3;
    [SerializeField] UIButton.ButtonAvatar buttonUpgradeSkill3;

    [SerializeField] TextMeshPro nameTextSkill1;
    [SerializeField] TextMeshPro nameTextSkill2;
    [SerializeField] TextMeshPro nameTextSkill3;

    [SerializeField] TextMeshPro pointUpgradeSkillText;

    /// <summary>
    /// Empty slots are ignored and leave the current pet on screen.
    /// </summary>
    public void SelectPet(PetItem petItem)
    {
        if (petItem && petItem.open)
        {
            if (petItemSelected)
                petItemSelected.Selected(false);

            petItem.Selected(true);
            petItemSelected = petItem;
            ShowPet(petItem.petDatabase);
        }
    }

    void ShowPet(PetDatabase petDatabase)
    {
        ShowIconAvatar(petDatabase.iconAvatar);
        ShowName(petDatabase.petName);
        ShowLevel(petDatabase.level);
        // Crystal-priced pets show the amount after sprite 3. In-app pets show the store's price
        // string. When no Purchaser exists, the previous price text stays.
        if (!petDatabase.buyInApp)
        {
            ShowPrice("<sprite=3> " + petDatabase.price);
        }
        else
        {
            if (Purchaser.Instance)
            {
                ShowPrice(Purchaser.Instance.GetPriceString(petDatabase.productId));
            }
        }
        ShowSkill(petDatabase);
    }

    void ShowIconAvatar(Sprite iconSpr)
    {
        this.iconAvatar.sprite = iconSpr;
    }

    void ShowIconSkill1(Sprite iconSpr)
    {
        this.iconSkill1.sprite = iconSpr;
    }

    void ShowIconSkill2(Sprite iconSpr)
    {
        this.iconSkill2.sprite = iconSpr;
    }

    void ShowIconSkill3(Sprite iconSpr)
    {
        this.iconSkill3.sprite = iconSpr;
    }

    void ShowName(string petName)
    {
        this.nameText.text = petName;
    }

    void ShowLevel(int level)
    {
        this.levelText.text = level.ToString();
    }

    void ShowPrice(string price)
    {
        this.priceText.text = price;
    }

    void ShowSkill(PetDatabase petDatabase)
    {
        this.iconSkill1.sprite = petDatabase.iconSkill1;
        this.iconSkill2.sprite = petDatabase.iconSkill2;
        this.iconSkill3.sprite = petDatabase.iconSkill3;

        ShowSkill1(petDatabase.GetLevelSkill(1));
        ShowSkill2(petDatabase.GetLevelSkill(2));
        ShowSkill3(petDatabase.GetLevelSkill(3));

        ShowNameSkill1(petDatabase.GetNameSkill(1));
        ShowNameSkill2(petDatabase.GetNameSkill(2));
        ShowNameSkill3(petDatabase.GetNameSkill(3));

        ShowPointUpgradeSkill();
    }

    /// <summary>
    /// Turns on the first levelSkill nodes, so level 3 with 12 nodes lights nodes 0 to 2. Sprite 0
    /// marks the button usable under the same checks PlusLevelSkill applies; sprite 1 marks it
    /// unusable.
    /// </summary>
    void ShowSkill1(int levelSkill)
    {
        for (int i = 0; i < nodes1.Length; i++)
        {
            nodes1[i].SetActive(i < levelSkill);
        }
        buttonUpgradeSkill1.SetSprite(
            petItemSelected.petDatabase.isUnlock && countPointUpgradeSkillPet > 0 && levelSkill < 12 ? 0 : 1);
    }
    /// <summary>
    /// Same as ShowSkill1, for the second skill's nodes and button.
    /// </summary>
    void ShowSkill2(int levelSkill)
    {
        for (int i = 0; i < nodes2.Length; i++)
        {
            nodes2[i].SetActive(i < levelSkill);
        }
        buttonUpgradeSkill2.SetSprite(
            petItemSelected.petDatabase.isUnlock && countPointUpgradeSkillPet > 0 && levelSkill < 12 ? 0 : 1
            );
    }
    /// <summary>
    /// Same as ShowSkill1, for the third skill.
    /// </summary>
    void ShowSkill3(int levelSkill)
    {
        for (int i = 0; i < nodes3.Length; i++)
        {
            nodes3[i].SetActive(i < levelSkill);
        }
        buttonUpgradeSkill3.SetSprite(
            petItemSelected.petDatabase.isUnlock && countPointUpgradeSkillPet > 0 && levelSkill < 12 ? 0 : 1
            );
    }

    /// <summary>
    /// The level comes from StaticData by pet type, the same store PetDatabase.GetLevelSkill reads.
    /// The text is the skill name, a colon, then the base and gained value.
    /// </summary>
    void ShowNameSkill1(string nameSkill)
    {
        pet.TypePet typePet = this.petItemSelected.petDatabase.typePet;
        int level = StaticData.GetLevelSkillPet(typePet, 1);
        string prop = PropertySkillPet.GetDescribePropertySkill(typePet, 1, level);
        this.nameTextSkill1.text = nameSkill + ": " + prop;
    }

    void ShowNameSkill2(string nameSkill)
    {
        pet.TypePet typePet = this.petItemSelected.petDatabase.typePet;
        int level = StaticData.GetLevelSkillPet(typePet, 2);
        string prop = PropertySkillPet.GetDescribePropertySkill(typePet, 2, level);
        this.nameTextSkill2.text = nameSkill + ": " + prop;
    }

    void ShowNameSkill3(string nameSkill)
    {
        pet.TypePet typePet = this.petItemSelected.petDatabase.typePet;
        int level = StaticData.GetLevelSkillPet(typePet, 3);
        string prop = PropertySkillPet.GetDescribePropertySkill(typePet, 3, level);
        this.nameTextSkill3.text = nameSkill + ": " + prop;
    }

    /// <summary>
    /// Re-read from StaticData on each use; needs petItemSelected to be set.
    /// </summary>
    int countPointUpgradeSkillPet
    {
        get
        {
            return StaticData.GetPointUpgradeSkillPet(petItemSelected.petDatabase.typePet);
        }
    }
    void ShowPointUpgradeSkill()
    {
        this.pointUpgradeSkillText.text = countPointUpgradeSkillPet.ToString();
    }
}
