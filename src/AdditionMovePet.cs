/*
 * Lets a pet be picked and moved by the shared marker in slot 3 of StaticObj.Instance.listObj.
 * SetPet stores the pet and caches its IArmy and IPet_Host components. CanGet, Select and
 * ResetParam all read those cached components, so SetPet must run before any of them. Select and
 * ResetParam turn the pet's range display and its UI selection on and off together.
 */
using UnityEngine;

public class AdditionMovePet : MonoBehaviour, IAdditionManager
{

    private GameObject objMove;
    private IPet_Host iPet_Host;
    private IArmy iArmy;
    private GameObject pet;
    private void Start()
    {
        objMove = StaticObj.Instance.listObj[3];
    }
    public float zItemMove
    {
        get
        {
            return 5f;
        }
    }
    public Camera cameraMoveObj
    {
        get
        {
            return CameraManager.GetCamera("main");
        }
    }
    public int countTimes
    {
        get
        {
            return 1;
        }
    }
    public bool CanGet()
    {
        // The pet can be picked only when it has no IPet_Host component and is alive.
        return iPet_Host == null && iArmy.isLife();
    }
    public GameObject CreateItem()
    {
        objMove.SetActive(true);
        objMove.GetComponent<MovePetObj>().SetPet(pet);
        return objMove;
    }
    public void ResetParam()
    {
        ((IPet)iArmy).ShowRanger(false);
        ((IPet)iArmy).petUI_Control.Select(false);
    }
    public void Select()
    {
        ((IPet)iArmy).ShowRanger(true);
        ((IPet)iArmy).petUI_Control.Select(true);
    }
    public void SetPet(GameObject pet)
    {
        this.pet = pet;
        iArmy = pet.GetComponent<IArmy>();
        iPet_Host = pet.GetComponent<IPet_Host>();
        // Ends by clearing the range display and the UI selection, so a newly assigned pet starts
        // unselected.
        ResetParam();
    }
}
