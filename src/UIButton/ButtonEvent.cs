/*
 * Invokes configured UnityEvents for pointer events from ButtonEventSystem, and also on release of
 * keyCode. Each PackEventButton pairs a TypeEvent with a UnityEvent. rules, when set, gates both
 * paths. The key path also stops when HasBoxAhead finds a collider at this position other than its
 * own.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
namespace UIButton
{
    [RequireComponent(typeof(Collider2D))]
    public class ButtonEvent : MonoBehaviour, IButtonEvent
    {
        [SerializeField] private KeyCode keyCode;
        [SerializeField] private List<PackEventButton> listPackEventButton = new List<PackEventButton>();
        public Func<bool> rules;
        private Collider2D col;
        public void OnEvent(TypeEvent typeEvent)
        {
            // When several handlers are added to rules, as ButtonInBound does with +=, only the
            // last handler's return value decides.
            if (rules == null || rules())
            {
                for (int i = 0; i < listPackEventButton.Count; i++)
                {
                    // Only packs whose typeEvent matches run, and several packs may share one
                    // type.
                    if (typeEvent == listPackEventButton[i].typeEvent)
                    {
                        listPackEventButton[i].onEvent.Invoke();
                    }
                }
            }

        }
        public void AddPackEvent(PackEventButton pack)
        {
            // PackEventButton defines no equality, so Contains compares references. The TypeEvent
            // overload builds a new pack each time and so always adds.
            if (!listPackEventButton.Contains(pack))
                listPackEventButton.Add(pack);
        }
        public void AddPackEvent(TypeEvent typeEvent, UnityEvent onEvent)
        {
            PackEventButton pack = new PackEventButton(typeEvent, onEvent);
            AddPackEvent(pack);
        }
        void Start()
        {
            col = GetComponent<Collider2D>();
        }
        void Update()
        {
            // The keyboard path ignores typeEvent and invokes every pack, whatever its type.
            if (Input.GetKeyUp(keyCode))
            {
                if (HasBoxAhead())
                {
                    return;
                }
                if (rules == null || rules())
                {
                    for (int i = 0; i < listPackEventButton.Count; i++)
                    {
                        listPackEventButton[i].onEvent.Invoke();
                    }
                }
            }
        }
        /// <summary>
        /// True when the collider StaticFunc reports at this object's position is not this object's
        /// own collider.
        /// </summary>
        private bool HasBoxAhead()
        {
            return StaticFunc.GetObjAtPosition<Collider2D>(transform.position) != col;
        }

    }
}
