/*
 * Runs a hellfire hint on campaign map 5. Thirty seconds after wave 2 is called, it activates the
 * hellfire addition, points the hand at it and waits until it is selected, then hides the hand. In
 * other modes or on other maps it never subscribes to wave calls.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Tutorial_HellFire : MonoBehaviour
{
    [SerializeField] private AdditionHellFireManager additionHellFireManager;
    [SerializeField] private Hand hand;

    private void Start()
    {
        if (GameSetup.gameMode == GameMode.campaign && GameSetup.map == 5)
        {
            var gamePlay_Control = this.gamePlay_Control();
            gamePlay_Control.onCallWave += OnCallWave;
        }
    }

    void OnCallWave(int wave)
    {
        if (wave == 2)
        {
            StartCoroutine(IETutorial());
        }
    }

    IEnumerator IETutorial()
    {
        yield return new WaitForSeconds(30);
        additionHellFireManager.ActiveImediate();
        hand.Hint(additionHellFireManager.transform.position);
        yield return new WaitUntil(() => additionHellFireManager.isSelected);
        hand.Off();
    }
}
