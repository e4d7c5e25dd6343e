/*
 * Launches twenty pooled arrows from one point, each after a random 0 to 0.5 second delay. Arrow i
 * targets enemy i while enemies remain and the rest fly to random points within ±3 in x and ±2 in
 * y, so with 5 enemies 15 arrows land randomly, and enemies past the twentieth get none.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class HeroFireArrowFullMap : MonoBehaviour
{
    [SerializeField] Transform posAttack;
    [SerializeField] GameObject arrowSource;
    List<GameObject> listArrow = new List<GameObject>();

    public  void Attack(Enemy_Control[] enemies)
    {
        for (int i = 0; i < 20; i++)
        {
            GameObject item = StaticFunc.PoolingObj(listArrow, arrowSource);
            item.SetActive(true);
            item.transform.position = posAttack.position;
            Arrow arrow = item.GetComponent<Arrow>();
            float delay = UnityEngine.Random.Range(0f, 0.5f);
            if (i < enemies.Length)
            {
                arrow.Fire(enemies[i].gameObject, enemies[i].Hp, null, delay);
            }
            else
            {
                Vector3 posEnd = new Vector3(UnityEngine.Random.Range(-3f, 3f), UnityEngine.Random.Range(-2f, 2f));
                arrow.Fire(posEnd, delay);
            }
        }
    } 
}
