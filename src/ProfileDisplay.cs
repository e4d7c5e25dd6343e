/*
 * Shows the player's flag icon and name from StaticData, once at Start and again whenever
 * BoardProfile calls Setup after a change.
 */
using TMPro;
using UnityEngine;

public class ProfileDisplay : MonoBehaviour
{
    [SerializeField]
    SpriteRenderer icon;
    [SerializeField]
    TextMeshPro nameText;

    [SerializeField]
    BoardNational boardNational;
    private void Start()
    {
        Setup();
    }
    public void Setup()
    {
        this.icon.sprite = boardNational.GetIcon(StaticData.iconIndex);
        this.nameText.text = StaticData.playerName;
    }
}
