/*
 * Health contract: an alive check, HP change listeners, healing, a can-heal check, and current and
 * maximum HP.
 */
using System;

public interface ICharacter_Healthy
{
    bool isLife();
    void AddEventOnChangeHp(Action<float> action);
    void Heal(float hp);
    bool isCanHeal();
    float MaxHp { get; }
    float Hp { get; }
}
