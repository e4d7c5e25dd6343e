using System;
using UnityEngine;

/// <summary>
/// Popup board: Open shows the board's GameObject and then runs onOpen; Close hides it. A board
/// hidden straight through its GameObject reads as closed too.
/// </summary>
public class Board : MonoBehaviour
{
    public bool isOpen
    {
        get => gameObject.activeSelf;
    }

    public void Open(Action onOpen = null)
    {
        gameObject.SetActive(true);

        if (onOpen != null)
        {
            onOpen();
        }
    }

    public void Close()
    {
        gameObject.SetActive(false);
    }
}
