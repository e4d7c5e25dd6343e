/*
 * Empty subclass that gives the devil its own Hero_Control type, which HeroDevil_Attack looks up
 * with GetComponent.
 */
using UnityEngine;
using Spine.Unity;

namespace hero {
    public class HeroDevil_Control : Hero_Control
    {
    }
}
