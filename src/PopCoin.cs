/*
 * Bursts seed pooled coins from this object's position. Each coin gets a random landing point,
 * then bounces through Coin.Drop, and the spawner hides itself.
 */
using System.Collections.Generic;
using UnityEngine;
public class PopCoin : MonoBehaviour
{
    [SerializeField]
    [Header("Object")]
    private GameObject coinSource;
    List<GameObject> listCoin = new List<GameObject>();
    [SerializeField]
    [Header("Settings")]
    private int seed=5;
    [SerializeField]
    private float ranger=1;
    [SerializeField]
    private float depth = 1;

    private Vector3 pos
    {
        get
        {
            return this.transform.position;
        }
    }
    public void Call()
    {
        for (int i = 0; i < seed; i++)
        {
            var obj = StaticFunc.PoolingObj(listCoin, coinSource);
            obj.SetActive(true);
            obj.transform.position = pos;
            float x = Random.Range(-ranger, ranger);
            // y is squashed by 0.7 and lowered by depth, e.g. ranger 1 and depth 1 give y from
            // -1.7 to -0.3; the same value becomes z.
            float y = (Random.Range(-ranger, ranger)*0.7f) - depth;
            // timesCount 5 gives six arcs in all: the first drop plus five bounces.
            obj.GetComponent<Coin>().Drop(this.pos + new Vector3(x, y, y), 5);
        }
        gameObject.SetActive(false);
    }
}
