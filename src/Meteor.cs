/*
 * Moves a single meteor from its start point to its landing point with rising speed. On landing it
 * spawns two fire effects, damages living opponents within ranger, shakes the camera, and hides
 * itself. Drop starts a coroutine, so the object must be active before Drop is called. Unity does
 * not start coroutines on inactive objects.
 */
using System.Collections;
using UnityEngine;

public class Meteor : MonoBehaviour
{
    [SerializeField]
    private LayerMask layerOpponent = 0;
    [SerializeField]
    private float ranger = 1, damage;
    public void Drop(Vector3 position, Vector3 offset, float timeDelay)
    {
        StartCoroutine(DropControl(position, offset, timeDelay));
    }
    IEnumerator DropControl(Vector3 position, Vector3 offset, float timeDelay)
    {
        float speed = 1;
        // The meteor is placed at its start point at once and then waits timeDelay before moving.
        transform.position = position + offset;
        yield return new WaitForSeconds(timeDelay);

        // MoveTowards lands exactly on the target, so this exact comparison ends the loop.
        while (transform.position != position)
        {
            transform.position = Vector3.MoveTowards(transform.position, position, Time.deltaTime * speed);
            // Speed begins at 1 and grows by 5 per second. After one second of falling it is about
            // 6 units per second.
            speed += Time.deltaTime * 5f;
            yield return null;
        }

        //Effect
        GameObject effect_Imp = CallEffect.Call(EffectName.EffectFire_3);
        effect_Imp.SetActive(true);
        // The impact effect sits at z - 0.1, in front of the landing point. The lasting fire sits
        // at z + 1, behind it.
        effect_Imp.transform.position = position + new Vector3(0, 0, -0.1f);
        GameObject effect_Fire = CallEffect.Call(EffectName.EffectFire_4);
        effect_Fire.SetActive(true);
        effect_Fire.transform.position = position + new Vector3(0, 0, 1f);

        //Attack
        Collider2D[] cols = Physics2D.OverlapCircleAll(transform.position, ranger, layerOpponent);
        for (int i = 0; i < cols.Length; i++)
        {
            if (AcceptOpponent(cols[i].gameObject))
                cols[i].GetComponent<ICharacter>().Hit(damage, gameObject);
        }
        //Camera
        mainCamera.Camera_Sub.Instance.Vibrate(0.5f);

        // Hiding the meteor ends the coroutine's work, and the object stays hidden until the next
        // Drop.
        gameObject.SetActive(false);
    }
    bool AcceptOpponent(GameObject opponent)
    {
        ICharacter_Healthy iBaseCharacter = opponent.GetComponent<ICharacter_Healthy>();
        // Unlike the item checks, there is no distance test here. Any living opponent on the layer
        // whose collider the circle touches is hit.
        return Extension.CompareLayer(opponent, layerOpponent)
            && iBaseCharacter.isLife();
    }
}
