/*
 * Character control for the golden bird. Awake gathers its data, action, activation and range
 * display components, and Init sets them up in a fixed order after the base Init.
 */
using UnityEngine;

public class GoldenBird_Control : Character_Control {

    private GoldenBird_Activation goldenBird_Activation;
    private GoldenBird_Action goldenBird_Action;
    private GoldenBird_Data goldenBird_Data;
    private Character_ShowRanger character_ShowRanger;

    protected override void Awake() {
        base.Awake();

        goldenBird_Activation = GetComponent<GoldenBird_Activation>();
        goldenBird_Action = GetComponent<GoldenBird_Action>();
        goldenBird_Data = GetComponent<GoldenBird_Data>();
        character_ShowRanger = GetComponent<Character_ShowRanger>();
    }

    public override void Init() {
        base.Init();
        // Data is initialised first, because characterData, used for the range below, comes from
        // the copy made there.
        goldenBird_Data.Init();
        Hp = MaxHp;
        goldenBird_Action.Init();
        goldenBird_Activation.Init();
        // Range display is sized from the bird's data, but it stays hidden until GoldenBird_Action
        // calls ShowRanger on waking.
        character_ShowRanger.SetRanger(characterData.ranger);
    }

    public void ShowRanger(bool show) {
        character_ShowRanger.ShowRanger(show);
    }
}
