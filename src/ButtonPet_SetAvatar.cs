/*
 * On start, loads the in-use pet's PetDatabase from Resources by type name and shows its icon if
 * that pet is unlocked.
 */
using UnityEngine;

public class ButtonPet_SetAvatar : MonoBehaviour
{
    [SerializeField] SpriteRenderer icon;

    private void Start()
    {
        if (StaticData.IsUnlockPet(StaticData.petUsed))
        {
            Setup(Resources.Load<PetDatabase>(StaticData.petUsed.ToString()).icon);
        }
    }
    public void Setup(Sprite iconSpr)
    {
        icon.sprite = iconSpr;
    }
}
