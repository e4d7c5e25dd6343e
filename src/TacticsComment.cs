using System;
using System.Collections.Generic;


/// <summary>
/// Plain data for one tactics comment; likes are stored as the list of player ids that liked it.
/// </summary>
public class TacticsComment
{
    /// <summary>
    /// the comment's id
    /// </summary>
    public string id;
    /// <summary>
    /// the user's name!
    /// </summary>
    public string playerName;
    /// <summary>
    ///the comment 
    /// </summary>
    public string comment;
    /// <summary>
    ///time now when upload comment 
    /// </summary>
    public DateTime timeComment;
    /// <summary>
    ///list user like comment 
    /// </summary>
    public List<string> listUserLike = new List<string>();
    /// <summary>
    ///count like by list user like
    /// </summary>
    public int countLike { get => listUserLike.Count; }
}
