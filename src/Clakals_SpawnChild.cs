/*
 * Spawns a burst of follower enemies when the spawn event fires. It shakes the camera and runs a
 * coroutine that creates CountSpawn enemies 0.2 seconds apart, each just ahead of the parent on
 * its road. Each follower costs one health if it reaches the road's end and pays its costDie on
 * death.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Clakals_SpawnChild : Enemy_SpawnChild
{
    Coroutine spawn;
    protected override void SpawnEnemy()
    {
        base.SpawnEnemy();
        mainCamera.Camera_Sub.Instance.Vibrate(0.6f);
        spawn = StartCoroutine(Spawn());
    }
    IEnumerator Spawn()
    {
        List<Vector3> listPoint = this.map_Sub().GetPointsInRoad(enemySpawnChild_Control.TypeRoad, enemySpawnChild_Control.IndexRoad, 0);
        for (int i = 0; i < CountSpawn; i++)
        {
            GameObject newEnemy = gamePlay_Control.CreateEnemy(enemyDataSpawn.index);
            // Random.Range(-1f, 1) is a float range, so each offset lies within plus or minus 0.5
            // units.
            float x = Random.Range(-1f, 1) * 0.5f;
            float y = Random.Range(-1f, 1) * 0.5f;
            // Two points ahead of the parent, capped at the second-to-last point. With 10 points,
            // index 5 gives 7 and index 9 gives 8.
            int indexPoint = Mathf.Min(enemySpawnChild_Control.indexCurrent + 2, enemySpawnChild_Control.ListPoint.Count - 2);
            Vector3 pos = listPoint[indexPoint] + new Vector3(x, y, y);
            // z is set to y, so depth follows screen height.
            pos.z = pos.y;
            newEnemy.transform.position = pos;
            IEnemy iEnemy = newEnemy.GetComponent<IEnemy>();
            iEnemy.Init();
            // Followers take the three lanes in turn.
            iEnemy.Move(enemySpawnChild_Control.TypeRoad, enemySpawnChild_Control.IndexRoad, i % 3, indexPoint, () =>
            {
                iEnemy.DestroyCharacter();
                gamePlay_Control.Healthy -= 1;
                gamePlay_Control.countAllEnemiesInMap--;
            });
            iEnemy.AddEventOnDie(() =>
            {
                gamePlay_Control.Money += iEnemy.enemyData.costDie;
            });

            yield return new WaitForSeconds(0.2f);
        }
    }

    public override void ResetParam()
    {
        base.ResetParam();
        // Stops the follower burst as well, so followers not yet created are never spawned.
        if (spawn != null)
        {
            StopCoroutine(spawn);
        }
    }
}
