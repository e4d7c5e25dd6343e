/*
 * Ends a soldier 20 seconds after Init. At expiry it zeroes Hp, destroys the character and plays
 * effect 35 at its position. On a Teddy_Control, DestroyCharacter calls ResetParam, which cancels
 * the pending Invoke.
 */
using UnityEngine;

namespace soldier
{
    public class Teddy_Life : MonoBehaviour
    {
        private float timeLife
        {
            get { return 20f; }
        }

        private Soldier_Control soldier_Control;

        private void Awake()
        {
            soldier_Control = GetComponent<Soldier_Control>();
        }

        internal void Init()
        {
            Invoke("DestroyTeddy", timeLife);
        }

        private void DestroyTeddy()
        {
            // Hp is zeroed before DestroyCharacter so the character is dead when its destroy logic
            // runs.
            soldier_Control.Hp = 0;
            soldier_Control.DestroyCharacter();

            GameObject eff = CallEffect.Call(35);
                       eff.SetActive(true);
            eff.transform.position = transform.position + new Vector3(0, 0, -0.1f);
        }

        public void ResetParam()
        {
            CancelInvoke("DestroyTeddy");
        }
    }
}
