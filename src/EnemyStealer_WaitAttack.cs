/*
 * Stealer wait behaviour whose isWaiting always reports false.
 */
using UnityEngine;

public class EnemyStealer_WaitAttack : Enemy_WaitAttack {

    public override bool isWaiting {
        get {
            return false;
        }
    }
}
