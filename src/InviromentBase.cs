/*
 * Serves as the shared base for tappable scenery. A tap plays a click sound. A reward pops gold
 * worth 5 coins, or 5 × 20 = 100 coins with a big-coin sound when StaticFunc.RandomProbability(10)
 * succeeds, and adds the amount to the player's money.
 */
using UnityEngine;

public class InviromentBase : MonoBehaviour
{
    int bonus = 5;
    protected void OnTabToObject()
    {
        AudioManager.PlaySoundStatic("Inviroment_Click");
    }

    protected void OnReceiveCoin()
    {
        int coin = bonus;
        if (StaticFunc.RandomProbability(10))
        {
            AudioManager.PlaySoundStatic("Inviroment_ReceiveBigCoin");
            coin *= 20;
        }

        GameObject effGold = CallEffect.Call(5);
        effGold.SetActive(true);
        effGold.transform.position = transform.position + new Vector3(0, 0, -0.1f);
        effGold.GetComponent<PopGold>().SetBonus(coin);
        this.gamePlay_Control().Money += coin;
    }

}
