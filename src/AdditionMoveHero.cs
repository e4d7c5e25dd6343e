/*
 * Lets the player pick up the hero and drag a move marker for it through GetObject, with the
 * selection highlight, range display and info panel tied to selection. SetHero must run before
 * Select, ResetParam or CanGet, because they all use iHero.
 */
using UnityEngine;

public class AdditionMoveHero : MonoBehaviour, IAdditionManager {

    [SerializeField]
    private GameObject selected;

    GameObject objMove;

    bool isSelected;

    IHero iHero;

    GameObject hero;

    void Start()
    {
        // The first entry of StaticObj's list is the move marker, so CreateItem relies on Start
        // having run.
        objMove = StaticObj.Instance.listObj[0];
    }

    public GameObject CreateItem()
    {
        objMove.SetActive(true);

        objMove.GetComponent<MoveHeroObj>().SetHero(hero);

        return objMove;
    }

    public void ShowInfo()
    {
        // Only a selected hero opens the info panel.
        if (isSelected)
            this.gamePlay_Control().ShowInfoHero(iHero);
    }

    public void Select()
    {
        isSelected = true;

        if(selected)
        selected.SetActive(true);

        iHero.ShowRanger(true);
    }

    public void ResetParam()
    {
        isSelected = false;

        if(selected)
        selected.SetActive(false);

        iHero.ShowRanger(false);

        // Deselecting also closes any hero info panel.
        this.gamePlay_Control().OffInfo();
    }

    public bool CanGet()
    {
        // A dead hero cannot be picked up.
        return iHero.isLife();
    }

    public float zItemMove
    {
        get => 5;
    }

    public Camera cameraMoveObj
    {
        get => CameraManager.GetCamera("main");
    }

    public int countTimes
    {
        get => 1;
    }

    public void SetHero(GameObject hero)
    {
        this.hero = hero;

        iHero = hero.GetComponent<IHero>();

        // Ends by clearing the selection, so a newly bound hero starts unselected.
        ResetParam();
    }
}
