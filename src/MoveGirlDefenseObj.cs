/*
 * Marker the player drags to redirect a soldier. Setsoldier must be called first, because every
 * other method uses the cached ISoldier. OnDrag stretches a line sprite from the soldier to the
 * marker. Action sends a living soldier to the marker's position, with attacks disabled until it
 * arrives, spawns an effect and plays a rate-limited voice line. Cancel, a dead soldier or a
 * finished Action hides the marker.
 */
using UnityEngine;
public class MoveGirlDefenseObj : MonoBehaviour, IAddition
{
    [SerializeField]
    private SpriteRenderer line;
    private bool canCallSound=true;
    private GameObject soldier;
    private ISoldier isoldier;
    Vector2 size = new Vector2(1, 0.04f);
    private void Awake()
    {
        // Taking the inspector size keeps the line's thickness (y); only x is changed while
        // dragging.
        size = line.size;
    }
    public void Setsoldier(GameObject soldier)
    {
        this.soldier = soldier;
        isoldier = soldier.GetComponent<ISoldier>();
    }

    #region IAddition
    public void Action()
    {
        // At game speed 0 the move is skipped, but the marker still hides below.
        if (isoldier.isLife() && Extension.gamePlay_Control(this).speedGame != 0)
        {
            isoldier.SetCanAttack(false);
            isoldier.StopAction();
            // MoveTo's return value becomes the soldier's new stand position; the callback
            // restores idle and attacking on arrival.
            isoldier.posStand =isoldier.MoveTo(transform.position, (a) =>
            {
                isoldier.IdleAction();
                isoldier.SetCanAttack(true);
            });
            var call = CallEffect.Call(1);
            call.SetActive(true);
            call.transform.position = transform.position;

            // At most one voice line per second; the integer Random.Range(1, 8) picks clips 1 to
            // 7.
            if (canCallSound)
            {
                canCallSound =false;
                Invoke("ResetCallSound",1);
                AudioManager.PlaySoundStatic("GirlDefense_Voice" + Random.Range(1, 8).ToString());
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
        if(isoldier.isLife())
        {
            // Line length equals the soldier-to-marker distance; the line sits at the soldier, 5
            // units further in z, and is turned to face the marker.
            size.x = Vector2.Distance((Vector2)transform.position, (Vector2)soldier.transform.position);
            line.transform.position = soldier.transform.position+new Vector3(0,0,5);
            Extension.LookAt(line.gameObject, transform.position);
            line.size = size;
        }
        else
        {
            gameObject.SetActive(false);
        }
    }

    public void Cancel()
    {
        gameObject.SetActive(false);
    }
    #endregion
}
