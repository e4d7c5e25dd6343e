/*
 * Displays one tactics comment row: Setup shortens the name and comment for display, shows the
 * date and like count, and keeps the full comment text and source object for later use.
 */
using System.Collections.Generic;
using TMPro;
using UIButton;
using UnityEngine;

public class TacticsCommentItem : MonoBehaviour
{
    public string comment { get; private set; }
    public TacticsComment tacticsComment { get; private set; }
    [SerializeField]
    private TextMeshPro playerNameText;
    [SerializeField]
    private TextMeshPro timeCommentText;
    [SerializeField]
    private TextMeshPro commentText;
    [SerializeField]
    private TextMeshPro countLikeText;
    [SerializeField]
    private ButtonAvatar buttonLike;
    public void Setup(TacticsComment tacticsComment)
    {
        // Names longer than 15 characters keep their first 15 plus "...", so a 20-character name
        // shows 15 characters and the ellipsis.
        playerNameText.text = tacticsComment.playerName.Length > 15 ?
                                tacticsComment.playerName.Remove(15) + "...": 
                                tacticsComment.playerName;

        timeCommentText.text = tacticsComment.timeComment.ToShortDateString();
        // Same cut at 30 characters; the full text stays in comment.
        commentText.text = tacticsComment.comment.Length > 30 ? tacticsComment.comment.Remove(30) + "..." : tacticsComment.comment;
        countLikeText.text = tacticsComment.countLike.ToString();
        // Sprite 1 marks that the current player's id is in listUserLike, otherwise sprite 0.
        buttonLike.SetSprite(tacticsComment.listUserLike.Contains(StaticData.playerID) ? 1 : 0);
        comment = tacticsComment.comment;
        this.tacticsComment = tacticsComment;
    }
}
