/*
 * Reward that shows +crystals on its label at Start and adds that many to StaticData.Crystals on
 * each BonusAction.
 */
using UnityEngine;
using TMPro;

public class EnemyStealer_GiftCrystals : MonoBehaviour, IEnemyStealer_Gift {

    [SerializeField] private TextMeshPro crystalsText;

    [SerializeField] int crystals = 1;

    private void Start() {
        crystalsText.text = "+" + crystals.ToString();
    }

    public void BonusAction() {
        StaticData.Crystals += crystals;
    }
}
