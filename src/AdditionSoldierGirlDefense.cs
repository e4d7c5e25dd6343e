/*
 * Places a summoned defender at the position of a UI item. Action converts the item's position
 * from the ui camera's screen space into the main camera's world, then calls Init. If a wall
 * collider occupies that spot, Init shows a pooled effect and disables the object. Otherwise it
 * resets the soldier to level 1, plays the appear-then-idle animations and hits opponents within
 * 0.5 units. It then starts the timed life countdown on SoldierGirlDefense_Life and raises
 * onAction.
 */
using UnityEngine;
using Spine.Unity;

public class AdditionSoldierGirlDefense : MonoBehaviour, IAddition
{
    [SerializeField] LayerMask layerOpponent;
    [SerializeField] LayerMask layerWall;
    [SerializeField]
    [SpineAnimation] string stateApear;
    [SerializeField]
    [SpineAnimation] string stateIdle;
    [SerializeField] soldier.SoldierGirlDefense_Life soldierGirlDefense_Life;

    soldier.Soldier_Control soldier_Control;

    void Awake()
    {
        soldier_Control = GetComponent<soldier.Soldier_Control>();
    }

    private void OnEnable()
    {
        // init is set only in Start, so the first OnEnable, which runs before Start, skips this
        // call, and later re-enables replay the idle animation.
        if (init)
        {
            soldier_Control.CallAnimation(stateIdle, false, 1);
        }
    }

    bool init;

    void Start()
    {
        init = true;
        soldier_Control.CallAnimation(stateIdle, false, 1);
    }

    public System.Action onAction { get; set; }

    public void Action()
    {
        var posTo = transform.position;
        posTo = CameraManager.GetCamera("main").ScreenToWorldPoint(CameraManager.GetCamera("ui").WorldToScreenPoint(posTo));

        Init(posTo);
    }

    public void Init(Vector3 pos)
    {
        // Copies y into z so that depth follows the vertical position on screen.
        pos.z = pos.y;
        if (!StaticFunc.HasCollider((Vector2)pos, layerWall))
        {
            soldier_Control.Init();
            soldier_Control.Level = 1;
            soldier_Control.CallAnimation(stateApear, false, 1);
            soldier_Control.AddAnimation(stateIdle, true, 1);
            transform.position = pos;
            soldier_Control.posStand = pos;

            var effect = CallEffect.Call(12);
            effect.SetActive(true);
            effect.transform.position = pos + new Vector3(0, 0, -0.1f);

            AttackOpponent();

            soldierGirlDefense_Life.CountLife();
            AudioManager.PlaySoundStatic("CaveVoice");
            onAction?.Invoke();
        }
        else
        {
            var bullet = CallEffect.Call(0);
            bullet.SetActive(true);

            bullet.transform.position = transform.position;
            gameObject.SetActive(false);
        }
    }

    float damage { get { return soldier_Control.armyData.damage; } }

    void AttackOpponent()
    {
        Collider2D[] opponents = Physics2D.OverlapCircleAll(transform.position, 0.5f, layerOpponent.value);

        for (int i = 0; i < opponents.Length; i++)
        {
            // The overlap test works on collider shapes, so this second check keeps only opponents
            // whose own pivot is within 0.5 units.
            if (Vector3.Distance(transform.position, opponents[i].transform.position) < 0.5f)
            {
                opponents[i].GetComponent<ICharacter_Receive>()?.Hit(damage, gameObject, 0);
            }
        }
    }

    public void OnDrag()
    {
        
    }

    public void Cancel()
    {
        gameObject.SetActive(false);
    }
}
