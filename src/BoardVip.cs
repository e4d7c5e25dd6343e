using UnityEngine;
public class BoardVip : MonoBehaviour
{ 
    [SerializeField]
    private VipItem[] vipItems;
    //
    //setup when open board
    public void OnOpenBoard()
    {
        Setup();
    }
    // the setup when open card vip
    private void Setup()
    {
        //show all cards
        for (int i = 0; i < vipItems.Length; i++)
        {
            vipItems[i].Setup();
        }
    }
    //
    //unlock card when press button
    public void UnlockVip(VipItem vipItem)
    {
        // Sets the player level straight to the card's level, then redraws every card so lock
        // states update.
        ExpPlayerStatic.SetLevel(vipItem.level);
        Setup();
    }
}
