/*
 * Moves a boss shadow across the map along two paths of points. When the main camera starts
 * zooming, it waits 15 seconds and runs the first path. When all enemies are called, it waits
 * until no enemies remain on the map, runs the second path and then hides itself. Each run plays a
 * sound 2 seconds after it begins.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ShadowBossMap1 : MonoBehaviour
{
    [SerializeField] private GeneratePoint generatePoint1;
    [SerializeField] private GeneratePoint generatePoint2;
    private void Start()
    {
        var gamePlay_Control = this.gamePlay_Control();

        gamePlay_Control.onCallAllEnemies += OnCallAllEnemies;
        var cameraMain = mainCamera.Camera_Sub.Instance;

        cameraMain.onStartZoom += OnStartZoom;
    }

    private void OnStartZoom()
    {
        Invoke(nameof(Action1), 15);
    }

    private void OnCallAllEnemies()
    {
        Action2();
    }

    void PlaySound()
    {
        AudioManager.PlaySoundStatic("DragonMap1_Sound");
    }

    void Action1()
    {
        Invoke(nameof(PlaySound), 2);
        StartCoroutine(MoveFollowPoints(generatePoint1.listPoint, null));
    }

    void Action2()
    {
        StartCoroutine(IEAction2());
    }

    IEnumerator IEAction2()
    {
        yield return new WaitUntil(() => this.gamePlay_Control().countAllEnemiesInMap == 0);
        Invoke(nameof(PlaySound), 2);
        StartCoroutine(MoveFollowPoints(generatePoint2.listPoint, () =>
        {
            gameObject.SetActive(false);
        }));
    }

    IEnumerator MoveFollowPoints(List<Vector3> points, Action moveComplete)
    {
        for (int i = 0; i < points.Count; i++)
        {
            Vector3 pointLookAt = points[i];
            // Each step sets z to -10, aims with the LookAt extension and then jumps to the point.
            // The yield below spaces the steps one per frame.
            pointLookAt.z = -10;
            this.gameObject.LookAt(pointLookAt);
            this.transform.position = pointLookAt;
            yield return null;
        }
        moveComplete?.Invoke();
    }
}
