/*
 * Stacks short notices. PushNotice takes a pooled item, resets it to the local origin, shows the
 * text and adds it to the stack. Adding shifts every item already in the stack by distanceItem on
 * y and puts the new one at the front. The stack list is static, so all NoticeStack instances
 * share it, and destroying any instance clears it. Items remove themselves through RemoveFromList
 * when they turn off.
 */
using System.Collections.Generic;
using UnityEngine;

public class NoticeStack : MonoBehaviour
{
    [SerializeField] private float distanceItem;
    [SerializeField] private int maxItem;
    [SerializeField] private GameObject itemSource;
    private List<GameObject> listItem = new List<GameObject>();
    public void PushNotice(string text)
    {
        GameObject item = StaticFunc.PoolingObj(listItem, itemSource);
        item.transform.SetParent(transform);
        item.transform.localPosition = Vector3.zero;
        item.SetActive(true);
        item.GetComponent<NoticeStackItem>().Setup(text);
        AddToList(item);
    }
    private static List<GameObject> listStack = new List<GameObject>();
    private void AddToList(GameObject item)
    {
        for (int i = 0; i < listStack.Count;i++)
        {
            // Only the items already in the stack move. The new item stays at the origin, so each
            // push moves older notices one more step along.
            listStack[i].GetComponent<NoticeStackItem>().AddPosition(new Vector3(0, distanceItem, 0));
        }
        listStack.Insert(0, item);
        // Once the count reaches maxItem, the oldest item is turned off, and Off removes it from
        // this list. With maxItem 4, the fourth push hides the first notice and three remain.
        if (listStack.Count == maxItem)
        {
            listStack[listStack.Count - 1].GetComponent<NoticeStackItem>().Off();
        }
    }
    public static void RemoveFromList(GameObject item)
    {
        listStack.Remove(item);
    }
    private void OnDestroy()
    {
        listStack.Clear();
    }
}
