/*
 * Shows the beginner pack button only after map 4, while the pack is unbought, and until its
 * countdown target passes. An unset default target counts as not expired.
 */
using com.ootii.Messages;
using System;
using UnityEngine;

public class ButtonBeginerPack : MonoBehaviour
{
    [SerializeField] private CountDownTime countDownTime;
    private void Start()
    {
        bool canSee = StaticData.mapCurrent > 4;
        DateTime date = countDownTime.timeTarget;
        bool timeOver = date == default ? false : DateTime.Now > date;
        gameObject.SetActive(canSee && !StaticData.buyBeginer && !timeOver);
    }
}
