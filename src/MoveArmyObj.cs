/*
 * The drag marker for moving a map unit. SetArmy binds the unit and caches its IArmy. While
 * dragging, OnDrag stretches a line sprite from the unit to the marker. If the unit dies mid-drag,
 * the marker hides instead. On release, Action orders a living unit to walk to the marker, but
 * only while the game speed is not zero. It then shows a flag effect and hides the marker.
 */
using UnityEngine;

public class MoveArmyObj : MonoBehaviour, IAddition
{
    [SerializeField]
    private SpriteRenderer line;
    private Vector2 size = new Vector2(1f, 0.04f);

    private GameObject army;

    IArmy iArmy;

    bool canCallSound = true;

    void Awake()
    {
        // Keeps the line's height as set up on the sprite. OnDrag changes only the width.
        size = line.size;
    }

    public void SetArmy(GameObject army)
    {
        this.army = army;
        iArmy = army.GetComponent<IArmy>();
    }
    public void Action()
    {
        // No order is given while the game speed is zero, but the marker is still hidden.
        if (iArmy.isLife() && this.gamePlay_Control().speedGame != 0)
        {
            iArmy.SetCanAttack(false);

            iArmy.StopAction();
            // The callback ignores isCancel. Idle and attacking are restored however the move
            // ends.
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
                Invoke("ResetCallSound", 1f);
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
        if (iArmy.isLife())
        {
            size.x = Vector2.Distance(transform.position, army.transform.position);
            // The line starts at the unit and is pushed 5 units back on z so it draws behind the
            // unit.
            line.transform.position = army.transform.position + new Vector3(0, 0, 5f);
            line.gameObject.LookAt(transform.position);
            line.size = size;
        }
        else
        {
            // If the unit dies mid-drag, the marker hides itself and stops the move.
            gameObject.SetActive(false);
        }
    }
    public void Cancel()
    {
        gameObject.SetActive(false);
    }
}
