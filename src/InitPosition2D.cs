/*
 * Copies Y into Z so that depth follows vertical position.
 */
using UnityEngine;

public class InitPosition2D : MonoBehaviour
{
    [SerializeField] bool runTime;

    void Update()
    {
        if (runTime)
        {
            var p = transform.position;
            p.z = p.y;
            transform.position = p;
        }
    }

    /// <summary>
    /// The gizmo pass applies this in the editor even when runTime is off.
    /// </summary>
    void OnDrawGizmos()
    {
        var p = transform.position;
        p.z = p.y;
        transform.position = p;
    }
}
