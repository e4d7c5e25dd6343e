/*
 * Army control for the air balloon. Awake fetches its appearance and lifetime components after the
 * base setup, and every Init initialises both after the base Init.
 */
using UnityEngine;

public class AirBalloon_Control : Army_Control {

    private AirBalloon_OnInit airBalloon_OnInit;
    private AirBalloon_Life airBalloon_Life;

    protected override void Awake() {
        base.Awake();

        airBalloon_OnInit = GetComponent<AirBalloon_OnInit>();
        airBalloon_Life = GetComponent<AirBalloon_Life>();
    }

    public override void Init() {
        base.Init();
        airBalloon_OnInit.Init();
        airBalloon_Life.Init();
    }
}
