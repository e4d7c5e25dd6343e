/*
 * The drag marker for setting a tower's soldier rally point. While dragging, OnDrag keeps the
 * marker within the tower's ranger. On release, Action writes the marker position as the tower's
 * flag position, with z copied from y. It then shows a 1 s effect and plays a soldier voice at
 * most once per second, but only when the tower has soldiers. Nothing happens while the game speed
 * is zero, and the marker always hides afterward.
 */
using UnityEngine;

public class MoveSoldierObj : MonoBehaviour, IAddition
{
    public ITowerLand iTowerLand { get; set; }

    bool canCallSound = true;
    void Awake()
    {
    }
    public void Action()
    {
        if (this.gamePlay_Control().speedGame != 0)
        {
            Vector3 pos = transform.position;
            // The flag's z copies y, matching how depth follows y elsewhere in the map.
            pos.z = pos.y;
            iTowerLand.posFlagSoldier = pos;

            GameObject eff2 = CallEffect.Call(EffectName.EffectSoldier_3);
            eff2.transform.position = transform.position;
            eff2.SetActive(true);
            eff2.GetComponent<Effect>().Life(1f);

            // The voice plays only if the tower has soldiers to answer.
            if (canCallSound && iTowerLand.hasSoldier)
            {
                canCallSound = false;
                Invoke("ResetCallSound", 1f);
                // Random.Range with int bounds 1 and 9 picks one of the voice clips 1 to 8.
                AudioManager.PlaySoundStatic("SoldierMelee_Voice" + UnityEngine.Random.Range(1, 9));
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
        Vector3 pos = transform.position;
        pos.z = pos.y;
        // Limits the marker to ranger from the tower. With the tower at the origin and ranger 3, a
        // drag to x = 5 is pulled back to x = 3. The check uses z set to y, so depth counts toward
        // the distance.
        pos = Vector3.MoveTowards(iTowerLand.position, pos, iTowerLand.ranger);

        // The marker's own z is restored after clamping, so only x and y are constrained.
        pos.z = transform.position.z;

        transform.position = pos;
    }
    public void Cancel()
    {
        gameObject.SetActive(false);
    }
}
