// Stand-in for the NativeShare plugin: records what the game shares instead of opening the system share sheet.
using System.Collections.Generic;
using UnityEngine;

public static class NativeShare
{
    /// <summary>Stand-in only: one share request as the game gave it.</summary>
    public class Request
    {
        public string body;
        public string filePath;
        public string url;
        public string subject;
        public string mimeType;
        public bool chooser;
        public string chooserText;
    }

    static readonly List<Request> shared = new List<Request>();

    static NativeShare()
    {
        Engine.OnReset += shared.Clear;
    }

    /// <summary>Stand-in only: every share request so far, oldest first.</summary>
    public static IReadOnlyList<Request> Shared => shared;

    public static void Share(string body, string filePath, string url, string subject, string mimeType, bool chooser, string chooserText)
    {
        shared.Add(new Request
        {
            body = body,
            filePath = filePath,
            url = url,
            subject = subject,
            mimeType = mimeType,
            chooser = chooser,
            chooserText = chooserText
        });
    }
}
