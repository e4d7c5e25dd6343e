/*
 * Lights the daily-gift badge exactly when the linked board reports a claimable gift, on Start and
 * on each CheckNotice call.
 */
using boardDailyGift;
using UnityEngine;

public class Notification_BoardDailyGift : MonoBehaviour
{
    [SerializeField] private BoardDailyGift boardDailyGift;
    [SerializeField] private GameObject noticeObj;

    private void Start()
    {
        CheckNotice();
    }

    public void CheckNotice()
    {
        noticeObj.SetActive(boardDailyGift.CanClaim());
    }
}
