using UnityEngine;
using TMPro;
using language;

public class Intro : MonoBehaviour {

	[SerializeField] private Animator anim;
	[SerializeField] private TextMeshPro text;
	public bool complete { get; set; }
	/// <summary>
	/// Number of the next animation state to play; clicks play "step2" through "step9", and once it
	/// reaches 10 further clicks do nothing.
	/// </summary>
	private int step = 2;

	private void Start() => AudioManager.PlayMusicStatic("IntroMusic1");
	
	private string GetText(int step) => LanguageManager.GetText("textIntro" + step);

	private void OnStep(int step) => text.text = GetText(step); 

	private void OnComplete() => complete = true;

	private void DarkSkull() => AudioManager.PlaySoundStatic("DarkSkull");

	private void Update() {
		if(Input.GetMouseButtonDown(0)) {
			// Checked before the increment, so the second music track starts on the same click
			// that plays "step6".
			if(step == 6) {
				AudioManager.PlayMusicStatic("IntroMusic2");
			}
			if(step < 10) {
				anim.Play("step" + step);
				step++;
			}
		}
	}

}
