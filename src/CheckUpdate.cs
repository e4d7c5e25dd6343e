/*
 * Logs at start the string comparison of two fixed version strings, which compares characters, not
 * numbers.
 */
using System;
using UnityEngine;

public class CheckUpdate : MonoBehaviour
{
    void Start()
    {
        string current = "1.0.2";
        string newversion = "1.0.12";
        Debug.Log(current.CompareTo(newversion));
    }
}
