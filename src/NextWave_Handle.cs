/*
 * Forwards a next-wave click to whatever callback is assigned, and holds a selection flag that
 * other code sets and reads.
 */
using System;
using UnityEngine;

public class NextWave_Handle : MonoBehaviour
{
    public Action onClickNextWave { get; set; }

    public void OnClickNextWave()
    {
        if(onClickNextWave != null)
        {
            onClickNextWave();
        }
    }

    public bool isSelected { get; set; }
}
