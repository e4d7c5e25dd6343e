using System.Collections;
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class BoardCommentTacticsRoom : MonoBehaviour
{
    private string textComment
    {
        get => _textComment;

        set {

            // Caps the comment at 350 characters; Remove(350) keeps characters 0 to 349, so the
            // board text and the stored value always agree.
            if (value.Length > 350)
            {
                value = value.Remove(350);
            }
            // Every assignment, including keyboard input, passes through this cap before reaching
            // the board text.
            commentText.text = value;
            _textComment = value;
        }
    }
    [SerializeField]
    private TextMeshPro commentText;
    [SerializeField]
    private BoardTacticsRoom boardTacticsRoom;
    private string _textComment = "Write your comment";

    #region COMMENT

    //
    //when press button, write comment
    public void WriteComment(string  textDefault)
    {
        this.gameObject.SetActive(true);
        // Assigning through the property applies the 350-character cap to the default text too.
        textComment = textDefault;
        WriteComment();
    }
    //
    //when press button, write comment
    public void WriteComment()
    {
        StartCoroutine(IEWriteComment(textComment));
    }
    //
    //start write comment in board
    IEnumerator IEWriteComment(string textDefault)
    {
        // The keyboard opens with the current text, so editing continues from what the board
        // already shows.
        TouchScreenKeyboard screenKeyboard = TouchScreenKeyboard.Open(textDefault);
        textComment = _textComment;

        // Copies the keyboard text every frame while the keyboard is visible, so the board mirrors
        // typing live; the loop ends however the keyboard closes.
        while (screenKeyboard.status == TouchScreenKeyboard.Status.Visible)
        {
            textComment = screenKeyboard.text;
            yield return null;
        }
        Debug.Log("Write comment done");
    }
    //
    //send comment to fire base
    public void SendComment()
    {
        // Empty comments are never uploaded.
        if (!string.IsNullOrEmpty(textComment))
        {
            boardTacticsRoom.UploadComment(textComment);
        }
    }

    #endregion
}
