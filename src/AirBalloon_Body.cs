/*
 * Balloon body whose RotateFollow does nothing, so following a target does not turn it.
 */
using UnityEngine;

public class AirBalloon_Body : Character_Body {
	public override void RotateFollow (UnityEngine.Vector2 posTarget) {

	}
}
