/*
 * Coordinates the pet board's sibling components on the same GameObject. RunCache must run first
 * to fetch them and build the pet list. Opening the board selects the pet in use, and SelectPet
 * passes a pet to the handler, the display and the UI, in that order.
 */
using UnityEngine;
using pet;

public class BoardPet_Control : MonoBehaviour
{
    BoardPet_SetupListPet boardPet_SetupListPet;
    BoardPet_ShowPet boardPet_ShowPet;
    BoardPet_SetupUI boardPet_SetupUI;
    BoardPet_Handle boardPet_Handle;

    public void RunCache()
    {
        boardPet_SetupListPet = GetComponent<BoardPet_SetupListPet>();
        boardPet_ShowPet = GetComponent<BoardPet_ShowPet>();
        boardPet_SetupUI = GetComponent<BoardPet_SetupUI>();
        boardPet_Handle = GetComponent<BoardPet_Handle>();

        boardPet_SetupListPet.RunCache();
    }

    public void OnOpenBoard()
    {
        SelectPet(boardPet_SetupListPet.petItemUsed);
    }

    public void SelectPet(PetItem petItem)
    {
        boardPet_Handle.SelectPet(petItem);
        ShowPet(petItem);
        SetupUI(petItem);
    }

    public void SetupUI(PetItem petItem)
    {
        boardPet_SetupUI.SelectPet(petItem);
    }

    public void ShowPet(PetItem petItem)
    {
        boardPet_ShowPet.SelectPet(petItem);
    }
}
