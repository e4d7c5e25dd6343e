/*
 * Bounces a coin: each Drop flies an arc through ParabolMove, then drops again further along x
 * until timesCount is 0, when the coin hides.
 */
using UnityEngine;
public class Coin : MonoBehaviour
{
    ParabolMove parabolMove;

    private void Awake()
    {
        parabolMove = GetComponent<ParabolMove>();
    }

    public void Drop(Vector3 position,int timesCount)
    {
        var distPlus=position.x- this.transform.position.x;
        parabolMove.Move(position, () => {
            if(timesCount==0)
            {
                gameObject.SetActive(false);
            }
            else
            {
                // distPlus is re-measured from the previous landing, so steps shrink by 1.5 each
                // bounce, e.g. 3, 2, 1.33 units.
                position+= new Vector3(distPlus/1.5f,0,0);
                timesCount--;
                Drop(position, timesCount);
            }
         },0);
    }
}
