/*
 * The drop marker for moving an air balloon unit. SetObjControl binds the unit. Action orders a
 * controllable unit to walk to the marker. It stops the unit's current action and attacks, then
 * restores idle and attacking when the move callback runs. It shows a flag effect and plays a
 * voice line at most once every 2 s. The marker is then hidden.
 */
using UnityEngine;
public class MoveAirBalloonObj : MonoBehaviour, IAddition
{
    private GameObject obj;

    bool canCallSound = true;

    public void SetObjControl(GameObject obj)
    {
        this.obj = obj;
    }
    public void Action()
    {
        IArmy iArmy = obj.GetComponent<IArmy>();
        // If the unit cannot be controlled, no order is given, but the marker is still hidden.
        if (iArmy.canControl)
        {
            // Attacking is switched off so the unit moves without stopping to fight. The MoveTo
            // callback switches it back on.
            iArmy.SetCanAttack(false);

            iArmy.StopAction();
            // The callback ignores isCancel, so idling and attacking are restored the same way
            // whether or not the move was cancelled.
            iArmy.posStand = iArmy.MoveTo(transform.position, (isCancel) =>
            {
                iArmy.IdleAction();
                iArmy.SetCanAttack(true);
            });


            GameObject eff_1 = CallEffect.Call(EffectName.MovingFlag);
            eff_1.SetActive(true);
            eff_1.transform.position = transform.position;


            if (canCallSound)
            {
                canCallSound = false;
                Invoke("ResetCallSound", 2f);
                // Random.Range with int bounds 1 and 5 picks one of the voice clips 1 to 4.
                AudioManager.PlaySoundStatic("AirBalloon_Voice" + UnityEngine.Random.Range(1, 5));
            }
        }

        gameObject.SetActive(false);
    }
    void ResetCallSound()
    {
        canCallSound = true;
    }
    public void OnDrag()
    {

    }
    public void Cancel()
    {
        gameObject.SetActive(false);
    }
}
