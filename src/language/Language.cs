/*
 * Lists the three supported languages.
 */
using UnityEngine;


namespace language
{
    public enum Language { Vietnamese, English, Russian };
}
