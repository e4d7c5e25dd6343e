/*
 * Reward that shows +gems on its label at Start and adds that many to StaticData.Gems on each
 * BonusAction.
 */
using UnityEngine;
using TMPro;

public class EnemyStealer_GiftGems : MonoBehaviour, IEnemyStealer_Gift {

    [SerializeField] private TextMeshPro gemsText;

    [SerializeField] int gems = 10;

    private void Start() {
        gemsText.text = "+" + gems.ToString();
    }

    public void BonusAction() {
        StaticData.Gems += gems;
    }
}
