/*
 * Gives a character a limited lifetime. Init schedules DestroyCharacter after `t` seconds (20
 * unless set in the inspector). That call sets Hp to 0, destroys the character through its
 * Character_Control and shows effect 35 at its position. ResetParam cancels a pending call.
 */
using UnityEngine;


namespace soldier
{
    public class Character_Life : MonoBehaviour
    {
        [SerializeField]
        float t = 20;
        float timeLife
        {
            get
            {
                return t;
            }
        }

        Character_Control character_Control;
        private void Awake()
        {
            character_Control = GetComponent<Character_Control>();
        }

        internal void Init()
        {
            // Invoke finds the method by its string name, so renaming DestroyCharacter without
            // updating these strings stops both the call and its cancellation from working.
            Invoke("DestroyCharacter", timeLife);
        }

        void DestroyCharacter()
        {
            character_Control.Hp = 0;

            character_Control.DestroyCharacter();


            var effObj = CallEffect.Call(35);
            effObj.SetActive(true);
            // The effect is placed 0.1 along −z from the character.
            effObj.transform.position = transform.position + new Vector3(0, 0, -0.1f);
        }

        public void ResetParam()
        {
            CancelInvoke("DestroyCharacter");
        }
    }
}
