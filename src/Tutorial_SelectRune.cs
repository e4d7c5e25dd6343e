/*
 * Guides the player once through opening the rune board when runes are unlocked and the
 * TutorialSelectRune flag is not set. The flag is saved before the coroutine starts, so leaving
 * midway does not replay it. The coroutine enables only the open-board button and points the hand
 * at it until the board is active. It then re-enables every listed collider, points at the rune
 * box and hides the hand on the next mouse release.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Tutorial_SelectRune : MonoBehaviour
{
    [SerializeField] Hand hand = default;

    [Header("Object")]
    [SerializeField] List<GameObject> allObjects = default;
    [SerializeField] GameObject buttonOpenBoardRune = default;
    [SerializeField] GameObject boardRune = default;
    [SerializeField] GameObject runeBox = default;

    void Start()
    {
        if (IsTutorial())
        {
            SavePrefs.SetInt("TutorialSelectRune", 1);
            StartCoroutine(TutorialAction());
        }
    }

    public bool IsTutorial()
    {
        // Only the exact value 1 marks the tutorial as done.
        bool check = SavePrefs.GetInt("TutorialSelectRune", 0) == 1;
        bool active = StaticData.openRune;
        return active && !check;
    }

    IEnumerator TutorialAction()
    {
        yield return new WaitForEndOfFrame();
        ActiveObject(buttonOpenBoardRune, false);

        yield return new WaitForSeconds(1f);
        hand.Hint(buttonOpenBoardRune.transform.position);
        yield return new WaitUntil(() => boardRune.activeSelf);

        ActiveObject(null, true);
        hand.Hint(runeBox.transform.position);
        // GetMouseButtonUp is true only on the frame of release, so the first release after this
        // half second ends the hint.
        yield return new WaitForSeconds(0.5f);

        yield return new WaitUntil(() => Input.GetMouseButtonUp(0));
        
        hand.Off();
        yield return null;
    }

    void ActiveObject(GameObject obj, bool revert)
    {
        for (var i = 0; i < allObjects.Count; i++)
        {
            // Null with revert true enables every entry; a given obj with revert false leaves only
            // that entry enabled. Each entry needs a Collider2D.
            bool active = allObjects[i] == obj;
            if (revert)
            {
                active = !active;
            }
            allObjects[i].GetComponent<Collider2D>().enabled = active;
        }
    }
}
