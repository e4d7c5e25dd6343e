/*
 * Shows a confirmation board with a message, keeps the OK and cancel callbacks, and runs the
 * matching one when OK or Cancel is called.
 */
using System;
using UnityEngine;
using TMPro;
using language;

public class BoardConfirm : MonoBehaviour {
    [SerializeField] TextMeshPro textDescribe;

    #region Confirm
    System.Action onOk;
    System.Action onCancel;

    public void Confirm(string describe, System.Action onOk, System.Action onCancel = null) {
        // Turning the object off and then on makes OnDisable and OnEnable run again, even when the
        // board is already showing.
        gameObject.SetActive(false);
        gameObject.SetActive(true);

        textDescribe.text = describe;
        this.onOk = onOk;
        this.onCancel = onCancel;
    }

    public void OK() {
        if(onOk != null) onOk();
    }

    public void Cancel() {
        // With no cancel callback passed to Confirm, this does nothing.
        if(onCancel != null) onCancel();
    }
    #endregion
}
