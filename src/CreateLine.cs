/*
 * Draws a smoothed line that fades in when it is created and fades out after `Off`, then
 * deactivates its object. `CreateLineRenderer` builds the points and resets the fade. `Update`
 * runs the fade and scrolls the texture every frame.
 */
using System.Collections.Generic;
using UnityEngine;

public class CreateLine : MonoBehaviour
{
    private LineRenderer lineRenderer;
    private float alpha;
    private bool isOff;

    private void Awake()
    {
        lineRenderer = GetComponent<LineRenderer>();
    }

    public void CreateLineRenderer(List<Vector3> listPoint)
    {
        listPoint = Bezier.GetListPositionCurve(listPoint.ToArray(), 0.25f);
        for(int i = 0; i < listPoint.Count; i++)
        {
            Vector3 v3 = listPoint[i];
            // Every curve point is put at z 10, so the whole line sits at one depth.
            v3.z = 10;
            listPoint[i] = v3;
        }
        float distance = 0;
        for (int i = 1; i < listPoint.Count; i++)
        {
            distance += Vector2.Distance(listPoint[i - 1], listPoint[i]);
        }
        // Tiling follows the 2D length of the curve, so the pattern keeps the same density. For
        // example, a curve 2.5 units long repeats the texture 10 times.
        lineRenderer.material.mainTextureScale = new Vector2(distance * 4 ,1f);
        lineRenderer.positionCount = listPoint.Count;
        lineRenderer.SetPositions(listPoint.ToArray());
        lineRenderer.material.mainTextureOffset = Vector2.zero;
        isOff = false;
        alpha = 0;
        lineRenderer.material.color = new Color(1, 1, 1, alpha);
    }

    private void Update()
    {
        if(!isOff)
        {
            // Alpha keeps climbing to 5, past the visible maximum of 1. After `Off`, at 15 per
            // second, it stays fully opaque for about 0.27 s before it starts to fade.
            if(alpha < 5f)
            {
                alpha+= Time.deltaTime * 5f;
                lineRenderer.material.color = new Color(1, 1, 1, alpha);
            }
        }
        else if(alpha > 0)
        {
            alpha-=  Time.deltaTime * 15f;
            lineRenderer.material.color = new Color(1, 1, 1, alpha);
        }
        else
        {
            gameObject.SetActive(false);
        }
        lineRenderer.material.mainTextureOffset += new Vector2(-Time.deltaTime, 0);
    }

    public void Off()
    {
        isOff = true; 
    }
}
