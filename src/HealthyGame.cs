/*
 * Holds the scene-wide instance behind the heal button. Start records GameSetup.Healthy and plays
 * an effect whenever the game's healthy count changes to a value below it. Clicking the button
 * hides it, and the count goes up by one when the reward video callback runs. GetPosGetHeal
 * returns the button's position moved 0.001 lower on z.
 */
using UnityEngine;

public class HealthyGame : MonoBehaviour
{

    [SerializeField] private GameObject buttonGetHealthy;

    public static HealthyGame Instance;
    [SerializeField] private GameObject eff;
    private void Awake()
    {
        Instance = this;
    }

    private void Start()
    {
        int hp = GameSetup.Healthy;
        this.gamePlay_Control().AddEventOnChangeHealthy((healthy) =>
        {
            if (healthy < hp)
            {
                CallEff();
            }
        });
    }

    private void CallEff()
    {
        eff.SetActive(true);
    }

    public void OnClickButtonGetHealthy()
    {
        ActiveButtonGetHeal(false);
        WatchAds.WatchRewardVideo(() =>
        {
            this.gamePlay_Control().Healthy++;
        });
    }

    public void ActiveButtonGetHeal(bool active)
    {
        buttonGetHealthy.SetActive(active);
    }

    public Vector3 GetPosGetHeal()
    {
        return buttonGetHealthy.transform.position + new Vector3(0, 0, -0.001f);
    }

}
