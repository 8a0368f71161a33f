/*
 * Runs the second, three-step add-friend overlay, driven the same way: each TutorialNext call that
 * arrives after the talking panel finishes its text runs the case for currentStep and increments
 * it. Step 0 shows dialogue and blocks input. Steps 1 and 2 point the notice box at fixed
 * positions. The fourth advancing call records AddFriend_2, unblocks input and destroys the panel.
 */
using UnityEngine;

public class TutorialAddFriendPartTwo : TutorialPanel {
	protected override void Awake ()
	{
		base.Awake ();
	}

	// Use this for initialization
	protected override void Start () {
		// With 3, steps 0 to 2 run and the fourth advancing call finishes.
		maxStep = 3;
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
				TutorialManager.Instance.FinishTutorialStep (TutorialManager.TutorialStep.AddFriend_2);
				tutorialManager.needBlockInput = false;
				Destroy (this.gameObject);
			} else {
				Vector2 position = Vector2.zero;
				switch (currentStep)
				{
				case 0:
					SetDelayImageNoticeBox (Vector2.zero, new Vector2 ());
					SetTalkingPanelActive (true);
					_talkingPanel.InputText (tutorialManager.GetTutorialLocalizeText ("Tutorial_addFriend_3"));
					_talkingPanel.transform.localPosition = new Vector3 (77f, -23f, 0f);
					SetButtonPanelActive (true);
					tutorialManager.needBlockInput = true;
					break;

				case 1:
					position = new Vector2 (173f, 68f);
					// With iphonexScreenSize the x moves from 173 to 223, the same shift as in the
					// other add-friend steps, and scale returns to 1.
					if (tutorialManager.iphonexScreenSize) {
						position = new Vector2 (223f, 68f);
						this.transform.localScale = Vector3.one;
					}
					SetNoticeBoxPosition (position, 0f, 0f, 0f, 0f);
					SetDelayImageNoticeBox (new Vector2 (100f, 110f), new Vector2 ());
					SetTalkingPanelActive (true);
					_talkingPanel.InputText (tutorialManager.GetTutorialLocalizeText ("Tutorial_addFriend_4"));
					SetButtonPanelActive (false);
					break;

				case 2:
					position = new Vector2 (-59f, 73.5f);
					if (tutorialManager.iphonexScreenSize) {
						// Here the iphonexScreenSize shift goes the other way, 50 units left from
						// -59 to -109.
						position = new Vector2 (-109f, 73.5f);
						this.transform.localScale = Vector3.one;
					}
					// This step passes 1, 0, 1, 0 to SetNoticeBoxPosition, unlike the all-zero
					// values of step 1.
					SetNoticeBoxPosition (position, 1f, 0f, 1f, 0f);
					SetDelayImageNoticeBox (new Vector2 (100f, 120f), new Vector2 ());
					SetTalkingPanelActive (false);
					break;

				default:
					break;

				}
				currentStep++;
			}
		}
	}
}
