/*
 * Opens and closes the settings, lose and win boards and forwards confirmation prompts. Start
 * registers a condition with the sub camera so that screen dragging is allowed only while none of
 * those three boards is open.
 */
using UnityEngine;

using mainCamera;

public class GamePlay_HandleBoard : MonoBehaviour
{
    [SerializeField] Board boardSettings;
    [SerializeField] Board boardLose;
    [SerializeField] Board boardWin;
    [SerializeField] BoardConfirm boardConfirm;

    void Start()
    {
        Camera_Sub.Instance.AddEventDragScreen(() => (!boardSettings.isOpen && !boardLose.isOpen && !boardWin.isOpen));
    }

    public void OpenBoardSettings(bool open, System.Action onOpen)
    {
        if (open)
            boardSettings.Open(onOpen);
        else
            boardSettings.Close();
    }

    public void OpenBoardLose(bool open, System.Action onOpen)
    {
        if (open)
        {
            boardLose.Open(onOpen);
            // The lose board's content is set up for the current map right after it starts
            // opening.
            boardLose.GetComponent<BoardLose>().ShowBoard(GameSetup.map);
        }
        else
            boardLose.Close();
    }

    public void OpenBoardWin(bool open, System.Action onOpen)
    {
        if (open)
            boardWin.Open(onOpen);
        else
            boardWin.Close();
    }

    public void Confirm(string describe, System.Action onOk, System.Action onCancel)
    {
        boardConfirm.Confirm(describe, onOk, onCancel);
    }
}
