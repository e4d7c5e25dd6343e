/*
 * Holds a character's body transform, center point and width, and turns the body to face a target.
 */
using UnityEngine;

public class Character_Body : MonoBehaviour
{
    [SerializeField] Transform body;
    [SerializeField] Transform centerTrans;
    [SerializeField] float size;
    public virtual void RotateFollow(Vector2 posTarget)
    {
        // Faces right only when the target is strictly to the right; otherwise it turns 180
        // degrees around y, including at equal x.
        body.rotation = Quaternion.Euler(0, posTarget.x > transform.position.x ? 0 : 180, 0);
    }

    public Transform center => centerTrans;
    public float sizeBody => size;

    private void OnDrawGizmos()
    {
        Gizmos.color = Color.red;
        Gizmos.DrawLine(center.position - new Vector3(sizeBody / 2, 0, 0), center.position + new Vector3(sizeBody / 2, 0, 0));
    }
}
