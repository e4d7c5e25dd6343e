/*
 * On BonusAction, maps the object's screen position under the "main" camera into world space under
 * the "ui" camera and flies it to the heal button at the button's depth. On arrival, the button is
 * shown only if a reward video is loaded, and the object hides.
 */
using UnityEngine;

public class EnemyStealer_GiftVideo : MonoBehaviour, IEnemyStealer_Gift
{
    private StraightMove straightMove;

    private void Awake()
    {
        straightMove = GetComponent<StraightMove>();
    }

    public void BonusAction()
    {
        Vector3 posCall = CameraManager.GetCamera("ui").ScreenToWorldPoint(CameraManager.GetCamera("main").WorldToScreenPoint(transform.position));
        Vector3 pos = HealthyGame.Instance.GetPosGetHeal();
        posCall.z = pos.z;
        transform.position = posCall;
        straightMove.Move(pos, () =>
        {
            HealthyGame.Instance.ActiveButtonGetHeal(WatchAds.IsLoadedVideoReward());
            gameObject.SetActive(false);
        });
    }

}
