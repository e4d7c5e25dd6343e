/*
 * Tactics comment with runtime display state. It can copy a stored TacticsComment's fields and
 * tracks whether its full text is expanded. Changing that flag makes the owning BoardTacticsRoom
 * show all comments again, and size grows with the length of the expanded text.
 */
using UnityEngine;

public class TacticsCommentRuntime : TacticsComment
{
    public BoardTacticsRoom boardTacticsRoom;
    private bool showFullComment;
    public TacticsCommentRuntime()
    {

    }
    public TacticsCommentRuntime(TacticsComment tacticsComment)
    {
        id = tacticsComment.id;
        playerName = tacticsComment.playerName;
        comment = tacticsComment.comment;
        timeComment = tacticsComment.timeComment;
        listUserLike = tacticsComment.listUserLike;
    }
    public bool ShowFullComment
    {
        get
        {
            return showFullComment;
        }

        set
        {
            // Only a real change triggers the re-show, so setting the same value does nothing.
            // boardTacticsRoom must be assigned before the value changes.
            if(showFullComment != value)
            {
                showFullComment = value;
                boardTacticsRoom.ReShowAllComment();
            }
        }
    }
    public float size
    {
        get
        {
            if (!ShowFullComment)
            {
                return 1.6f;
            }
            // Integer division means each full 60 characters adds 0.2. So 59 characters gives 1.8,
            // and 130 gives 1.8 + 2 * 0.2 = 2.2.
            return 1.8f + comment.Length / 60 * 0.2f;
        }
        
    }
}
