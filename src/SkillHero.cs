/*
 * Serializable holder for a hero's two Hero_Skill components.
 */
using UnityEngine;

[System.Serializable]
public class SkillHero {
   public hero.Hero_Skill hero_Skill1, hero_Skill2;
}
