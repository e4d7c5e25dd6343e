/*
 * Runs a menu tutorial when the current map is 2 and the saved OldMapCurrent is lower. It hides
 * the menu UI and disables every listed collider, then waits eight seconds. Unless the
 * map-selection board has opened by then, it shows a localized talk, enables only the map-2 target
 * and points the hand at it until the board opens. Finally it restores the UI and re-enables every
 * listed collider.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Tutorial_Menu : MonoBehaviour
{
    [SerializeField] CharacterTalk girlTalk = default;
    [SerializeField] Hand hand = default;
    [SerializeField] UIMenu uIMenu = default;
    [SerializeField] GameObject targetMap2;
    [SerializeField] GameObject boardSelectMap;
    [SerializeField] List<GameObject> listObjectActive = new List<GameObject>();

    void Awake()
    {
        int old = SavePrefs.GetInt("OldMapCurrent", 0);
        int current = StaticData.mapCurrent;
        if (current == 2 && old < current) {
            StartCoroutine(Action());
        }
    }

    IEnumerator Action()
    {
        yield return new WaitForEndOfFrame();
        uIMenu.ShowUI(false);
        ActiveObject(null, false);
        yield return new WaitForSeconds(8f);
        if (!boardSelectMap.activeSelf)
        {
            girlTalk.Talk(language.LanguageManager.GetText("girlTalkMenuMap2"), null);
            yield return new WaitUntil(() => girlTalk.closeTalk);

            ActiveObject(targetMap2, false);
            // The hand is placed in the board camera's space, so the target's world position is
            // converted from the main camera through screen space.
            hand.Hint(ChangeToPosUI(targetMap2.transform.position));
            yield return new WaitUntil(() => boardSelectMap.activeSelf);
            hand.Off();
        }
        uIMenu.ShowUI(true);
        ActiveObject(null, true);
    }

    Vector3 ChangeToPosUI(Vector3 pos)
    {
        Camera cam = CameraManager.GetCamera("board");
        return cam.ScreenToWorldPoint(CameraManager.GetCamera("main").WorldToScreenPoint(pos));
    }

    void ActiveObject(GameObject obj, bool revert)
    {
        for (var i = 0; i < listObjectActive.Count; i++)
        {
            // With obj null, revert false disables every entry and revert true enables every
            // entry; otherwise only the entry equal to obj is enabled, or only it is disabled when
            // reverted. Each entry needs a Collider2D.
            bool active = listObjectActive[i] == obj;
            if (revert)
            {
                active = !active;
            }
            listObjectActive[i].GetComponent<Collider2D>().enabled = active;
        }
    }
}
