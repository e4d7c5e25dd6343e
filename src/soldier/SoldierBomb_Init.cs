/*
 * Sets up a bomb soldier at a given point and level. Init starts a coroutine that plays the
 * looping start animation. After the end of the frame, it resets the controller, places the
 * soldier, shows a spawn effect and recounts its life.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Spine.Unity;
using towerLand;
using UnityEngine;
using Random = UnityEngine.Random;

namespace soldier
{
    public class SoldierBomb_Init : MonoBehaviour
    {
        private Soldier_Control soldier_Control;
        private SoldierGirlDefense_Life soldierGirlDefense_Life;
        [SerializeField] [SpineAnimation] private string stateInit = null;
        private void Awake()
        {
            soldier_Control = GetComponent<Soldier_Control>();
            soldierGirlDefense_Life = GetComponent<SoldierGirlDefense_Life>();
        }

        public void Init(Vector3 pos, int levelInit)
        {
            StartCoroutine(InitControl(pos, levelInit));
        }

        private IEnumerator InitControl(Vector3 pos, int levelInit)
        {
            
            // Copies y into z, so (2, 3, 0) becomes (2, 3, 3). The transform, posStand and the
            // effect all use this adjusted point.
            pos.z = pos.y;
            soldier_Control.CallAnimation(stateInit, true);
            yield return new WaitForEndOfFrame();
            soldier_Control.Init();
            // This is assigned after soldier_Control.Init(), so the level passed in is the one
            // that remains.
            soldier_Control.Level = levelInit;
            transform.position = pos;
            soldier_Control.posStand = pos;
            var eff = CallEffect.Call(12);
            eff.SetActive(true);
            eff.transform.position = pos + new Vector3(0, 0, -0.1f);
            soldierGirlDefense_Life.CountLife();
        }
    }
}
