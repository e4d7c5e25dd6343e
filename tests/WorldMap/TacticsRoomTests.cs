/*
 * Loads the tactics comments for one mode and map from the test database into the tactics room,
 * writes a comment through the on-screen keyboard and sends it, and likes another player's
 * comment. After each step it checks both the row order on screen and what the server path holds.
 * The player's own comment is listed first; the others follow by likes, and older comments go
 * first when likes tie.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Game.Tests.Boot;
using UnityEngine;
using Xunit;

namespace Game.Tests.WorldMap
{
    public class TacticsRoomTests : SceneTest
    {
        static GameObject CommentItemSource()
        {
            TacticsCommentItem item = MakeInactive<TacticsCommentItem>("tacticsCommentItem");
            Set(item, "playerNameText", Text(item, "name"));
            Set(item, "timeCommentText", Text(item, "time"));
            Set(item, "commentText", Text(item, "comment"));
            Set(item, "countLikeText", Text(item, "likes"));
            Set(item, "buttonLike", Avatar(item, "avatar", "0", "1"));
            return item.gameObject;
        }

        /// <summary>
        /// Rows are ordered by height with the highest first, which is the order the room lists
        /// them in.
        /// </summary>
        static TacticsCommentItem[] Rows(BoardTacticsRoom room)
        {
            return Get<Transform>(room, "tacticsCommentParent").GetComponentsInChildren<TacticsCommentItem>()
                .OrderByDescending(row => row.transform.localPosition.y).ToArray();
        }

        static TacticsComment Comment(string id, string text, int day, params string[] likes)
        {
            // The id doubles as the player name, and day sets the comment's day of the month, so
            // the age order between comments can be controlled.
            return new TacticsComment { id = id, playerName = id, comment = text, timeComment = new DateTime(2024, 1, day), listUserLike = new List<string>(likes) };
        }

        [Fact]
        public void CommentsShowByLikesWithMineOnTopAndLikesReachTheServer()
        {
            SignIn("me");
            Database();
            // Each comment is stored under TacticsRoom/<mode>/Map<n>/<id>, the path
            // LoadComment(GameMode.normal, 3) reads.
            Upload("TacticsRoom/normal/Map3/ann", Comment("ann", "Archers at the gate", 1, "x"));
            Upload("TacticsRoom/normal/Map3/bob", Comment("bob", "Wizards on the bend", 2, "x", "y"));
            Upload("TacticsRoom/normal/Map3/me", Comment("me", "Our plan", 3, "ann"));
            BoardTacticsRoom room = MakeInactive<BoardTacticsRoom>();
            BoardCommentTacticsRoom writer = MakeInactive<BoardCommentTacticsRoom>();
            Set(writer, "commentText", Text(writer));
            Set(writer, "boardTacticsRoom", room);
            Set(room, "loadingObj", Child(room, "loading"));
            Set(room, "buttonComment", Child(room, "buttonComment"));
            Set(room, "tacticsCommentItemSource", CommentItemSource());
            Set(room, "tacticsCommentParent", Child(room, "comments").transform);
            Set(room, "content", Child(room, "content"));
            Set(room, "bgScrollView", Child(room, "bg"));
            Set(room, "boardNotice", Notice());
            Set(room, "boardCommentTacticsRoom", writer);

            room.LoadComment(GameMode.normal, 3);
            // Me's comment has only one like but is listed first; bob's two likes put it above
            // ann's one.
            Assert.Equal(new[] { "Our plan", "Wizards on the bend", "Archers at the gate" }, Rows(room).Select(r => r.comment));

            // A keyboard closed with cancel stops copying its text.
            room.WriteComment();
            TouchScreenKeyboard.current.text = "Scrap";
            Engine.Tick();
            TouchScreenKeyboard.current.status = TouchScreenKeyboard.Status.Canceled;
            Engine.Tick();
            // A second keyboard is opened after the cancelled one, and only its text, confirmed
            // with Done, reaches the writer.
            room.WriteComment();
            TouchScreenKeyboard.current.text = "Hold the bridge";
            Engine.Tick();
            TouchScreenKeyboard.current.status = TouchScreenKeyboard.Status.Done;
            Engine.Tick();
            // Sending overwrites the player's stored comment with the new text.
            writer.SendComment();
            Assert.Equal("Hold the bridge", Rows(room)[0].comment);
            // The edited comment keeps its likes.
            Assert.Equal(new[] { "ann" }, Fetch<TacticsComment>("TacticsRoom/normal/Map3/me").listUserLike);

            // Liking as "me" adds "me" after ann's existing like.
            room.LikeComment(Rows(room).First(r => r.comment == "Archers at the gate"));
            // Two likes each now: the older comment goes first, after the player's own.
            Assert.Equal(new[] { "Hold the bridge", "Archers at the gate", "Wizards on the bend" }, Rows(room).Select(r => r.comment));
            // The like reaches the stored record, so ann's list holds "x" and then "me".
            Assert.Equal(new[] { "x", "me" }, Fetch<TacticsComment>("TacticsRoom/normal/Map3/ann").listUserLike);
        }
    }
}
