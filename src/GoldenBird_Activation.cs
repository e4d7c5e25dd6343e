/*
 * Keeps the golden bird out of play until the map is cleared. Init disables its collider and the
 * blood object and counts the bird as an enemy. When all enemies are called, a coroutine waits
 * until the bird is the only enemy left in the map and then hits it for its max hp.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class GoldenBird_Activation : MonoBehaviour {

    private Collider2D col;
    private GoldenBird_Control goldenBird_Control;
    [SerializeField] private GameObject blood;

    private GamePlay_Control gamePlay {
        get {
            return Extension.gamePlay_Control(this);
        }
    }

    private void Awake() {
        col = GetComponent<Collider2D>();
        goldenBird_Control = GetComponent<GoldenBird_Control>();
    }

    private void Start() {
        gamePlay.onCallAllEnemies += OnCallAllEnemies;
    }

    void OnCallAllEnemies() {
        StartCoroutine(WaitKillAllEnemies());
    }

    IEnumerator WaitKillAllEnemies() {
        // The remaining 1 is the bird itself, counted in Init.
        yield return new WaitUntil(()=> { return gamePlay.countAllEnemiesInMap == 1; });
        goldenBird_Control.Hit(goldenBird_Control.MaxHp, gameObject);
    }

    public void Init() {
        Active(false);
        // Adds the bird to the map's enemy count.
        Extension.gamePlay_Control(this).countAllEnemiesInMap++;
    }

    private void Active(bool active) {
        col.enabled = active;
        blood.SetActive(active);
    }
}
