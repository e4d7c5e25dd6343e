/*
 * Pet that fires pooled lasers from posAttack on attacks 1 and 3, using damage from skills 1 and
 * 3. On attack 2 it adds coins to the gameplay money, shows a coin pop and plays a sound instead
 * of hitting. Skill 2's property, truncated to an int, sets the coin amount.
 */
using System.Collections.Generic;
using UnityEngine;

namespace pet
{
    public class PetMachine_Attack : PetCarry_Attack
    {
        [SerializeField] private Transform posAttack;
        [SerializeField] private GameObject laserSource;
        /// <summary>
        /// Pool list handed to PoolingObj, with laserSource as the template.
        /// </summary>
        private List<GameObject> listLaser = new List<GameObject>();

        public float damageAttack1 => GetProperty(1);
        public float damageAttack3 => GetProperty(3);
        protected override void OnEventAttack1()
        {
            base.OnEventAttack1();
            GameObject opponent = this.opponent;
            GameObject laser = StaticFunc.PoolingObj(listLaser, laserSource);
            laser.SetActive(true);
            // Positioned before Fire is called.
            laser.transform.position = posAttack.position;
            laser.GetComponent<Laser>().Fire(damageAttack1, opponent);
        }

        [SerializeField] private PopCoin popCoin;
        /// <summary>
        /// The cast truncates, so a property of 12.9 gives 12 coins.
        /// </summary>
        int gcoin => (int)GetProperty(2);
        protected override void OnEventAttack2()
        {
            base.OnEventAttack2();
            // Money rises whether or not there is an opponent, since this branch never reads it.
            this.gamePlay_Control().Money += gcoin;
            popCoin.Call();
            AudioManager.PlaySoundStatic("PetMachine_Attack2");
        }
        protected override void OnEventAttack3()
        {
            base.OnEventAttack3();
            GameObject opponent = this.opponent;
            GameObject laser = StaticFunc.PoolingObj(listLaser, laserSource);
            laser.SetActive(true);
            laser.transform.position = posAttack.position;
            laser.GetComponent<Laser>().Fire(damageAttack3, opponent);
        }

        protected override void OnStartAttack1()
        {
            base.OnStartAttack1();
        }
        protected override void OnStartAttack2()
        {
            base.OnStartAttack2();
        }
        protected override void OnStartAttack3()
        {
            base.OnStartAttack3();
        }
    }
}
