/*
 * Exposes a hero's data, its skill, its voice sound name and its hero type.
 */
using hero;

public interface IHero_Data
{
    HeroData heroData { get; }
    SkillHero SkillHero { get; }
    string soundVoice { get; }
    hero.TypeHero typeHero { get; }
}
