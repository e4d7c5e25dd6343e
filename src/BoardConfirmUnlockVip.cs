using TMPro;
using UnityEngine;
using UnityEngine.UI;
//board confirm before unlock card vip
public class BoardConfirmUnlockVip : MonoBehaviour
{
    private VipItem vipItem;
    [SerializeField]
    private GameObjectRenderer armorial;
    [SerializeField]
    private TextMeshPro vipNameText;
    [SerializeField]
    private TextMeshPro describeText;
    [SerializeField]
    private BoardVip boardVip;

    //
    //Get infomation of card vip
    public void Setup(VipItem vipItem)
    {
        //if can unlock
        if (vipItem.canUnlock)
        {
            this.gameObject.SetActive(true);
            // Kept so the Unlock button passes the same card back to the board.
            this.vipItem = vipItem;
            armorial.prefabs = vipItem.armorial.objectRenderer.prefabs;
            Vip vip = Vip.GetVip(vipItem.level);
            vipNameText.text = vip.GetName();
            describeText.text = vip.GetDescribe();
        }
    }
    //
    //UI button unlock level 
    public void Unlock()
    {
        // Unlock relies on Setup having stored a card first; otherwise vipItem is still null.
        boardVip.UnlockVip(vipItem);
    }
}
