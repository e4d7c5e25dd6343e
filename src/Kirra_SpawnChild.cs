/*
 * After the base spawn step, creates CountSpawn enemies around positionSpawn, one every 0.05
 * seconds, each joining the parent's road at its current point. A child that reaches the end of
 * the road is destroyed and costs one health and one map enemy. A child that is killed pays its
 * costDie. ResetParam stops a spawn that is still running.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Kirra_SpawnChild : Enemy_SpawnChild {

	[SerializeField] private Transform positionSpawn;

	private Coroutine spawn;
	protected override void SpawnEnemy() {
		base.SpawnEnemy();

		spawn = StartCoroutine(Spawn());
	}

	IEnumerator Spawn() {
			for (int i = 0; i < CountSpawn; i++) {
				GameObject enemyInsGo = gamePlay_Control.CreateEnemy(enemyDataSpawn.index);

				int indexCurrent = enemySpawnChild_Control.indexCurrent;
				int indexRoad = enemySpawnChild_Control.IndexRoad;

				// Offsets within ±0.3 on each axis keep the children from stacking on one point.
				float x = Random.Range(-1f, 1f) * 0.3f;
				float y = Random.Range(-1f, 1f) * 0.3f;
				Vector3 pos = positionSpawn.position + new Vector3(x, y, 0);

				enemyInsGo.transform.position = pos;

				IEnemy enemyIns = enemyInsGo.GetComponent<IEnemy>();
				enemyIns.Init();
				// The third argument is i capped at 2, so children receive 0, 1, 2, 2 and so on.
				enemyIns.Move(enemySpawnChild_Control.TypeRoad, indexRoad, i < 3 ? i : 2, indexCurrent, ()=> {
					enemyIns.DestroyCharacter();
					gamePlay_Control.Healthy = gamePlay_Control.Healthy - 1;
					gamePlay_Control.countAllEnemiesInMap--;
				});
				enemyIns.AddEventOnDie(() => {
					gamePlay_Control.Money += enemyIns.enemyData.costDie;
				});

				yield return new WaitForSeconds(0.05f);
			}
	}

	public override void ResetParam() {
		base.ResetParam();
		if (spawn != null) {
			StopCoroutine(spawn);
		}
	}
}
