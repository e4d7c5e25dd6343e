/// <summary>
/// Contract to enable or disable attacking and to report whether an attack is running.
/// </summary>
public interface IArmy_Attack
{
    void SetCanAttack(bool canAttack);
    bool isAttacking { get; }
}
