/*
 * Draws a range ring with a LineRenderer as world-space points around the object, an ellipse when
 * scale differs per axis. Setting ranger redraws with the new radius; active shows or hides the
 * line. Update redraws whenever the object moves, because points are stored in world positions and
 * would otherwise stay behind.
 */
using System.Collections.Generic;
using UnityEngine;
[RequireComponent(typeof(LineRenderer))]
public class Ranger : MonoBehaviour
{
    [SerializeField]
    private LineRenderer lineRenderer;
    [SerializeField]
    [Range(0.1f,5)]
    private float lengthNode=0.1f;
    [SerializeField]
    private float seed = 10;
    [SerializeField]
    private float width = 0.1f;
    [SerializeField]
    private float r = 1;
    [SerializeField]
    private Vector2 scale = Vector2.one;
    Vector3 pos = Vector3.zero;
    public float ranger
    {
        set
        {
            DrawRanger(value);
            r = value;
        }
        get
        {
            return r;
        }
    }
    public bool active
    {
        set
        {
            lineRenderer.enabled = value;
        }
    }

    private void DrawRanger(float ranger)
    {
        // A negative radius leaves the previous ring as it was.
        if (ranger < 0) return;
        // Point count is circumference over segment length, e.g. radius 1 and lengthNode 0.1 give
        // about 62.8 points, ab about 5.73 degrees.
        float numNode = 2 * ranger*Mathf.PI / lengthNode;
        lineRenderer.widthMultiplier = width;
        // Texture tiling grows with the radius, so dash density along the ring stays the same for
        // larger rings.
        lineRenderer.material.mainTextureScale = new Vector2(ranger * seed, 1);
        float ab = 360 / numNode;
        List<Vector3> vector3s = new List<Vector3>();
        // Going to 360 plus one step adds a point at or past 360 degrees that overlaps the start,
        // closing the ring.
        for (float i = 0; i < 360 + ab; i += ab)
        {
            var p = GetPos(i, ranger);
            vector3s.Add(p);
        }
        lineRenderer.positionCount = vector3s.Count;
        lineRenderer.SetPositions(vector3s.ToArray());
    }
    private Vector3 GetPos(float angle, float ranger)
    {
        angle *= (Mathf.Deg2Rad);
        float thisX = Mathf.Cos(angle)*scale.x;
        float thisY = Mathf.Sin(angle)*scale.y;
        // Points sit 0.03 inside the radius.
        return transform.position + new Vector3(thisX,thisY,0) * (ranger - 0.03f);
    }
    private void Update()
    {
        if(transform.position != pos)
        {
            pos = transform.position;
            DrawRanger(ranger);
        }
    }
}
