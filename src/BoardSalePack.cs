/*
 * Sells the mega pack in-app product. On a matching purchase callback it adds 1000 gems, sets the
 * open-pet purchase flag, hides every linked sale button and closes the board. At start the
 * countdown default is set eight days ahead.
 */
using com.ootii.Messages;
using System;
using UnityEngine;
using static Purchaser;

public class BoardSalePack : MonoBehaviour
{
    [SerializeField] private CountDownTime countDownTime;
    [SerializeField] private GameObject[] buttons;
    private void Start()
    {
        countDownTime.timeTargetDefault = DateTime.Now.AddDays(8);
    }

    public void Complete() { }

    public void Buy()
    {
        string id = PurchaseID.id_mega_pack_01;
        MenuManager.BuyProduct(id, (string productID) =>
        {
            if (id == productID)
            {
                MenuManager.Gems += 1000;
                StaticData.buyOpenPet = true;
                for(int i=0;i< buttons.Length; i++)
                {
                    buttons[i].SetActive(false);
                }
                gameObject.SetActive(false);
            }
        });
    }
}
