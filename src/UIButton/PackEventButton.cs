/*
 * Pairs a TypeEvent with the UnityEvent that ButtonEvent invokes for it. It is Serializable so
 * ButtonEvent's pack list can be filled in the Inspector.
 */
using System;
using UnityEngine.Events;
namespace UIButton
{
    [Serializable]
    public class PackEventButton
    {
        public TypeEvent typeEvent;
        public UnityEvent onEvent;
        public PackEventButton(TypeEvent typeEvent, UnityEvent onEvent)
        {
            this.typeEvent = typeEvent;
            this.onEvent = onEvent;
        }
    }
}
