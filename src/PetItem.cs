/*
 * Shows one slot in the pet list: icon, level and a lock overlay. An empty slot shows the overlay
 * instead of a level.
 */
using UnityEngine;
using TMPro;

public class PetItem : MonoBehaviour
{
    [SerializeField] GameObject lockObj;
    [SerializeField] GameObject levelObj;
    [SerializeField] SpriteRenderer icon;
    [SerializeField] TextMeshPro levelText;
    [SerializeField] GameObject selectedObj;

    /// <summary>
    /// True when the slot holds a PetDatabase, not when the pet is unlocked.
    /// </summary>
    public bool open { get; set; }
    public PetDatabase petDatabase { get; set; }

    private void Awake()
    {
        Selected(false);
    }
    /// <summary>
    /// A null asset marks the slot empty and keeps the asset stored earlier.
    /// </summary>
    public void Setup(PetDatabase petDatabase)
    {
        SetState(petDatabase != null);
        if (open)
        {
            this.petDatabase = petDatabase;
            SetupIcon(petDatabase.icon);
            SetLevel(petDatabase.level);
            SetUnlock(petDatabase.isUnlock);
        }
    }

    void SetState(bool open)
    {
        this.open = open;

        lockObj.SetActive(!open);
        levelObj.SetActive(open);
    }

    void SetupIcon(Sprite iconSpr)
    {
        this.icon.sprite = iconSpr;
    }

    void SetUnlock(bool unlock)
    {
        // Shader value 1 for a locked pet, 0 once unlocked.
        icon.material.SetFloat("_EffectAmount", unlock ? 0 : 1);
    }

    void SetLevel(int level)
    {
        this.levelText.text = level.ToString();
    }

    public void Selected(bool selected)
    {
        this.selectedObj.SetActive(selected);
    }

    /// <summary>
    /// Re-reads level and lock state from the stored asset.
    /// </summary>
    internal void Reload()
    {
        Setup(petDatabase);
    }
}
