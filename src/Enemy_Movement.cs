/*
 * Walks an enemy along a list of road points in a coroutine, one point at a time, at a speed
 * scaled by the control's slow ratio and reversed while dizzy. Each frame step turns the enemy,
 * calls OnMove with its IEnemy, and then applies the new position. indexCurrent tracks the point
 * being approached, and distanceToEnd reads it to measure the remaining path. After the last
 * point, OnEndRoad and then the per-call callback fire.
 */
using System;
using System.Collections.Generic;
using Spine.Unity;
using UnityEngine;

public class Enemy_Movement : MonoBehaviour
{
    [SerializeField, SpineAnimation] private string stateMove;

    [SerializeField] private float speedMove;
    
    private Enemy_Control enemy_Control;

    private float speedMoveCurrent
    {
        // Negative while dizzy; MoveControl then heads for the previous point instead of the next
        // one and steps its index backwards.
        get { return speedMove * enemy_Control.ratioSlow* (enemy_Control.isDizzy?-1:1); }
    }

    protected virtual void Awake()
    {
        enemy_Control = GetComponent<Enemy_Control>();
    }

    private bool canMove
    {
        get { return enemy_Control.canMove; }
    }

    public TypeCharacterMove TypeRoad { get; private set; }
    public int IndexRoad { get; private set; }
    public int IndexLand { get; private set; }
    public System.Action OnEndRoad { get; set; }

    public void Move(TypeCharacterMove typeRoad, int indexRoad, int indexLand, int startIndex, System.Action onEndRoad)
    {
        TypeRoad = typeRoad;
        IndexRoad = indexRoad;
        IndexLand = indexLand;
        // roadEnemy is only set by this overload; the list overload keeps the previous value.
        roadEnemy = new GamePlay_SpawnEnemy.RoadEnemy()
        {
            indexRoad = indexRoad, typeRoad = typeRoad
        };
        Move(transform.map_Sub().GetPointsInRoad(typeRoad, indexRoad, indexLand), startIndex, onEndRoad);
    }

    public void Move(List<Vector3> listPoint, int startIndex, System.Action onEndRoad)
    {
        StartCoroutine(MoveControl(listPoint, startIndex, onEndRoad));
    }

    public Vector3 end
    {
        get { return ListPoint[ListPoint.Count - 1]; }
    }

    public System.Action<IEnemy> OnMove { private get; set; }

    public int indexCurrent { get; private set; }

    public GamePlay_SpawnEnemy.RoadEnemy roadEnemy { get; private set; }

    private bool canMoveSave;

    System.Collections.IEnumerator MoveControl(List<Vector3> listPoint, int startIndex, System.Action onEndRoad)
    {
        ListPoint = listPoint;
        canMoveSave = false;
        // Only a start at index 0 snaps to the first point. Other start indices walk from wherever
        // the enemy already is.
        if (startIndex == 0)
        {
            Vector3 pos = listPoint[startIndex];
            pos.z = pos.y;
            transform.position = pos;
        }

        var iEnemy = GetComponent<IEnemy>();
        for (int count = listPoint.Count, i = startIndex; i < count; i++)
        {
            indexCurrent = i;
            // indexCurrent is stored before the clamp. Walking backwards past the first point can
            // therefore leave it at -1, which distanceToEnd skips.
            i = Mathf.Max(i, 0);

            while (Vector2.Distance(transform.position, speedMoveCurrent > 0 ? listPoint[i] : listPoint[i > 0 ? i - 1 : 0]) > 0)
            {
                if (canMove)
                {
                    // The move animation restarts only when movement resumes after a stop or when
                    // another animation has replaced it, not on every frame.
                    if (!canMoveSave || enemy_Control.AnimationCurrent != stateMove)
                        enemy_Control.CallAnimation(stateMove, true, 1, true);
                }

                canMoveSave = canMove;

                if (canMove)
                {
                    Vector3 pos = Vector2.MoveTowards(transform.position,
                        speedMoveCurrent > 0 ? listPoint[i] : listPoint[i > 0 ? i - 1 : 0],
                        Mathf.Abs(speedMoveCurrent) * Time.deltaTime);
                    pos.z = pos.y;
                    
                    // OnMove runs before the new position is applied, so listeners that read
                    // distanceToEnd see the previous position.
                    enemy_Control.RotateFollow(pos);
                    
                    if (OnMove != null)
                        OnMove(iEnemy);

                    transform.position = pos;
                    yield return null;
                }
                else
                {
                    // While movement is blocked, the loop checks again every half second instead
                    // of every frame.
                    yield return new WaitForSeconds(0.5f);
                }
            }

            if (speedMoveCurrent < 0)
            {
                // Together with the loop's i++, this steps back one point. From i = 3 with target
                // point 2, arrival makes i 1 and then 2, whose target is point 1.
                i -= 2;
            }

            yield return null;
        }

        // ResetParam clears only OnEndRoad; the callback passed to Move still fires.
        if (OnEndRoad != null)
            OnEndRoad();

        if (onEndRoad != null)
            onEndRoad();
    }

    public List<Vector3> ListPoint { get; private set; } = new List<Vector3>();

    public float distanceToEnd
    {
        get
        {
            // Sums the gap from the current position to ListPoint[indexCurrent] and each later
            // segment. At (0,0) with remaining points (3,4) and (3,8), the result is 5 + 4 = 9.
            float d = 0;
            Vector3 curPoint = transform.position;
            for (int i = indexCurrent; i < ListPoint.Count; i++)
            {
                if (i >= 0)
                {
                    d += Vector2.Distance(curPoint, ListPoint[i]);
                    curPoint = ListPoint[i];
                }
            }

            return d;
        }
    }

    public void ResetParam()
    {
        OnEndRoad = null;
    }
}
