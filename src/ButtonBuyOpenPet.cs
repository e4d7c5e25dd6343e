/*
 * Controls the button that buys the pet unlock. Tapping it opens a confirmation board, and
 * confirming buys the product through MenuManager. A successful purchase or restore with the
 * matching id marks the purchase, unlocks petDog and refreshes what is shown.
 */
using UnityEngine;

public class ButtonBuyOpenPet : MonoBehaviour
{
    [SerializeField] GameObject buttonBuy;
    [SerializeField] BoardConfirmBuyOpenPet boardConfirmBuyOpenPet;
    void Start()
    {
        MenuManager.AddEvenRestorePurchaseSuccess(OnBuySuccess);
        Setup();
    }
    private void Setup()
    {
        // The buy button shows only while pets are still closed and buying is allowed. The whole
        // object hides when buying is not allowed.
        buttonBuy.SetActive(!StaticData.openPet && StaticData.canBuyOpenPet);
        gameObject.SetActive(StaticData.canBuyOpenPet);
    }
    string id = "unlock_board_pets";
    public void BuyOpenPet()
    {
        boardConfirmBuyOpenPet.Setup(id, () =>
        {
            MenuManager.BuyProduct(id, OnBuySuccess);
        });
    }
    void OnBuySuccess(string productId)
    {
        if (productId == id)
        {
            StaticData.buyOpenPet = true;
            StaticData.UnlockPet(pet.TypePet.petDog,true);
            Setup();
        }
    }
}
