/*
 * Runs an eight-step lucky draw overlay in which dialogue steps alternate with a notice box placed
 * at fixed canvas positions. Each TutorialNext call made after the talking panel finishes its text
 * runs the case for currentStep and increments it. The ninth advancing call unblocks input and
 * destroys the panel without recording a tutorial step.
 */
using UnityEngine;

public class TutorialLuckyDraw : TutorialPanel {
	protected override void Awake ()
	{
		base.Awake ();
	}

	// Use this for initialization
	protected override void Start () {
		// With 8, steps 0 through 7 run before the finish branch.
		maxStep = 8;
		base.Start ();
	}

	protected override void Update ()
	{
		base.Update ();
	}

	public override void TutorialNext ()
	{
		base.TutorialNext ();
		if (!_talkingPanel.isUpdateText)
		{
			TutorialManager tutorialManager = TutorialManager.Instance;
			if (currentStep == maxStep) {
				tutorialManager.needBlockInput = false;
				Destroy (this.gameObject);
			} else {
				Vector2 position = Vector2.zero;
				switch (currentStep)
				{
				case 0:
					SetDelayImageNoticeBox (Vector2.zero, new Vector2 ());
					SetTalkingPanelActive (true);
					_talkingPanel.InputText (tutorialManager.GetTutorialLocalizeText ("Tutorial_luckydraw_1"));
					_talkingPanel.transform.localPosition = new Vector3 (77f, -190f, 0f);
					SetButtonPanelActive (true);
					tutorialManager.needBlockInput = true;
					break;

				// A second dialogue step in a row comes before the first highlighted target.
				case 1:
					SetDelayImageNoticeBox (Vector2.zero, new Vector2 ());
					SetTalkingPanelActive (true);
					_talkingPanel.InputText (tutorialManager.GetTutorialLocalizeText ("Tutorial_luckydraw_2"));
					SetButtonPanelActive (true);
					break;

				case 2:
					position = new Vector2 (-59f, 76f);
					// With iphonexScreenSize the x moves 50 units left, from -59 to -109, and
					// scale goes to 1. Step 3 then sets 0.9 again, which also holds for every step
					// after it.
					if (tutorialManager.iphonexScreenSize) {
						position = new Vector2 (-109f, 76f);
						this.transform.localScale = Vector3.one;
					}
					SetNoticeBoxPosition (position, 1f, 0f, 1f, 0f);
					SetDelayImageNoticeBox (new Vector2 (100f, 125f), new Vector2 ());
					SetTalkingPanelActive (false);
					break;

				case 3:
					if (tutorialManager.iphonexScreenSize) {
						this.transform.localScale = new Vector3 (0.9f, 0.9f, 0.9f);
					}
					SetDelayImageNoticeBox (Vector2.zero, new Vector2 ());
					SetTalkingPanelActive (true);
					_talkingPanel.InputText (tutorialManager.GetTutorialLocalizeText ("Tutorial_luckydraw_3"));
					SetButtonPanelActive (true);
					break;

				case 4:
					// Steps 4 and 5 pass the same 170 by 65 box at two different fixed positions.
					SetNoticeBoxPosition (new Vector2 (247.5f, -260f), 0.5f, 0.5f, 0.5f, 0.5f);
					SetDelayImageNoticeBox (new Vector2 (170f, 65f), new Vector2 ());
					SetTalkingPanelActive (false);
					break;

				case 5:
					SetNoticeBoxPosition (new Vector2 (-105f, -142f), 0.5f, 0.5f, 0.5f, 0.5f);
					SetDelayImageNoticeBox (new Vector2 (170f, 65f), new Vector2 ());
					SetTalkingPanelActive (false);
					break;

				case 6:
					// Centres the box at the canvas origin and passes 5000 by 5000, far larger
					// than any other step's values.
					SetNoticeBoxPosition (new Vector2 (0f, 0f), 0.5f, 0.5f, 0.5f, 0.5f);
					SetDelayImageNoticeBox (new Vector2 (5000f, 5000f), new Vector2 ());
					SetTalkingPanelActive (false);
					break;

				case 7:
					// The last step returns to dialogue; the call after it finishes.
					SetDelayImageNoticeBox (Vector2.zero, new Vector2 ());
					SetTalkingPanelActive (true);
					_talkingPanel.InputText (tutorialManager.GetTutorialLocalizeText ("Tutorial_luckydraw_4"));
					SetButtonPanelActive (true);
					break;

				default:
					break;

				}
				currentStep++;
			}
		}
	}
}
