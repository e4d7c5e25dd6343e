/*
 * Calls down a meteor shower. Action launches the meteors, schedules the destroy callback 5 s
 * later, and hides the item. AttackControl drops one meteor on the item with no delay and shakes
 * the camera. It then drops a grid of jittered meteors with random delays.
 */
using System.Collections.Generic;
using UnityEngine;

public class ItemMeteor : AdditionItem
{
    [SerializeField]
    private GameObject meteorSource;
    public override void Action()
    {
        base.Action();

        AttackControl();

        // The destroy callback is delayed by 5 s instead of running at once, as the other items
        // do.
        Invoke("OnDestroyItem", 5f);

        gameObject.SetActive(false);
    }
    void OnDestroyItem()
    {
        if (onDestroyItem != null)
            onDestroyItem();
    }
    void AttackControl()
    {
        // Each meteor starts 5 units right of and 12 units above its landing point.
        Vector3 offset = new Vector3(5, 12, 0);
        //Main
        GameObject meteor = StaticFunc.PoolingObj(listMeteor, meteorSource);
        meteor.SetActive(true);
        meteor.GetComponent<Meteor>().Drop(transform.position, offset, 0);
        //Camera
        mainCamera.Camera_Sub.Instance.Vibrate(2f);

        // The outer variable z supplies x. It takes 6 values from -6 to 4, and y takes 5 values
        // from -5 to 3, giving 30 meteors plus the main one.
        for (float z = -6f; z < 6f; z += 2)
        {
            for (float y = -5f; y < 5f; y += 2)
            {
                meteor = StaticFunc.PoolingObj(listMeteor, meteorSource);
                meteor.SetActive(true);

                // Each landing point is jittered by up to ±1 on x and y.
                float x = z + UnityEngine.Random.Range(-1f, 1f);
                float _y = y + UnityEngine.Random.Range(-1f, 1f);

                // The z coordinate copies y, so meteors lower on screen land nearer the front.
                Vector3 posMeteor = new Vector3(x, _y, _y);
                // Each grid meteor waits a random delay of 0 to 1 s before it falls.
                meteor.GetComponent<Meteor>().Drop(posMeteor, offset, Random.Range(0, 1f));
            }
        }

        AudioManager.PlaySoundStatic("ItemMeteor_Action");
    }
    private List<GameObject> listMeteor = new List<GameObject>();
}
