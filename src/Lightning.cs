/*
 * Stretches a bolt from its own position to a target every frame. When OnEnd runs, it hides
 * itself, invokes the callback once and clears both references.
 */
using UnityEngine;
using Spine.Unity;

public class Lightning : MonoBehaviour
{
    GameObject opponent;
    System.Action callBack;

    public void Fire(GameObject opponent, System.Action callBack)
    {
        this.opponent = opponent;
        this.callBack = callBack;

        Rotate();
    }

    void OnEnd()
    {
        gameObject.SetActive(false);
        if (callBack != null)
        {
            callBack();
        }

        opponent = null;
        callBack = null;
    }

    void Rotate()
    {
        if(opponent != null)
        {
            gameObject.LookAt(opponent.transform.position);
            // The x scale is set to the 2D distance; e.g. a target 3 units away gives scale (3, 1,
            // 1).
            transform.localScale = new Vector3(Vector2.Distance(transform.position, opponent.transform.position), 1, 1);
        }
    }

    void Update()
    {
        Rotate();
    }
}
