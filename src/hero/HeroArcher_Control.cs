/*
 * Empty subclass that gives the archer its own Hero_Control type, which HeroArcher_Attack looks up
 * with GetComponent.
 */
using UnityEngine;
using Spine.Unity;

namespace hero {
    public class HeroArcher_Control : Hero_Control
    {
    }
}
