/*
 * Holds the player's health and money and calls the subscribers with the new value on every set.
 */
using UnityEngine;

public class GamePlay_Data : MonoBehaviour
{
    int healthy;
    public int Healthy { get { return healthy; } set { healthy = value; CallOnChangeHealthy(); } }

    void CallOnChangeHealthy()
    {
        if(onChangeHealthy != null)
        {
            onChangeHealthy(Healthy);
        }
    }

    System.Action<int> onChangeHealthy;
    public void AddEventOnChangeHealthy(System.Action<int> action)
    {
        onChangeHealthy += action;
        // A new subscriber is called at once with the current value, so a display fills in without
        // waiting for a change; every earlier subscriber is called again as well.
        CallOnChangeHealthy();
    }

    public int MaxHealthy { get; set; }

    int money { get; set; }
    public int Money { get { return money; } set { money = value; CallOnChangeMoney();} }

    public void AddEventOnChangeMoney(System.Action<int> action)
    {
        onChangeMoney += action;
        CallOnChangeMoney();
    }

    System.Action<int> onChangeMoney;
    public void CallOnChangeMoney()
    {
        if(onChangeMoney != null)
        {
            onChangeMoney(Money);
        }
    }
}
