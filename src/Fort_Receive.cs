/*
 * Takes attacks on the fort, and only Hit has any effect. It subtracts the loss through
 * Fort_Control's Hp setter, which clamps the value and may start the death sequence, and it turns
 * the serialized fort object on for 0.1 seconds. Every status call and listener registration is
 * ignored, and Affected is always false.
 */
using UnityEngine;

public class Fort_Receive : MonoBehaviour, ICharacter_Receive
{
    private Fort_Control fort_Control;
    [SerializeField] private GameObject fort;
    private void Awake()
    {
        fort_Control = GetComponent<Fort_Control>();
    }

    public bool Affected => false;

    public void AddEventOnHit(System.Action onHit)
    {
        //IGNORE
    }

    public void Burn(float loss, float timeBurn, GameObject attacker)
    {
        //IGNORE
    }

    public void Dizzy(float timeDizzy)
    {
        //IGNORE
    }

    public void Freeze(float timeFreeze)
    {
        //IGNORE
    }

    public void Hit(float loss, GameObject attacker, float timeAttack)
    {
        fort_Control.Hp -= loss;
        fort.SetActive(true);
        // Cancelling the pending OffFort first restarts the 0.1 s window, so rapid hits keep the
        // object on until 0.1 s after the last one.
        CancelInvoke(nameof(OffFort));
        Invoke(nameof(OffFort), 0.1f);
    }

    void OffFort()
    {
        fort.SetActive(false);
    }

    public void HitRange(float loss, float time, GameObject attacker)
    {
        //IGNORE
    }

    public void Pain(float timePain)
    {
        //IGNORE
    }

    public void PopTextEff(int index)
    {
        //IGNORE
    }

    public void Rope(float timeRope)
    {
        //IGNORE
    }

    public void Slow(float timeSlow, float ratioSlow)
    {
        //IGNORE
    }

    public void Stun(float timeStun)
    {
        //IGNORE
    }
}
