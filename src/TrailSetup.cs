/*
 * Clears the sibling TrailRenderer whenever the object is disabled, if clearOnDisable is set, so a
 * re-enabled object does not start with its old trail.
 */
using UnityEngine;

public class TrailSetup : MonoBehaviour
{
    [SerializeField] bool clearOnDisable = true;
    TrailRenderer trailRenderer = default;

    void Awake()
    {
        trailRenderer = GetComponent<TrailRenderer>();
    }

    void OnDisable()
    {
        if (clearOnDisable)
        {
            trailRenderer.Clear();
        }
    }
}
