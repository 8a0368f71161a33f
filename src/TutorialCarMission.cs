/*
 * Runs a two-step dialogue for the car mission feature that highlights no target and only shows
 * text. Once the talking panel has finished its text, step 0 shows the first message and blocks
 * input. Step 1 shows the second message and already lifts the block. The third advancing call
 * reports the feature through UpdateTutorialFeatureStatus and destroys the panel without touching
 * needBlockInput.
 */
using UnityEngine;

public class TutorialCarMission : TutorialPanel {
	protected override void Awake ()
	{
		base.Awake ();
	}

	// Use this for initialization
	protected override void Start () {
		maxStep = 2;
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
			if (currentStep == maxStep) {
				TutorialManager.Instance.UpdateTutorialFeatureStatus (TutorialManager.TutorialFeature.CarMission);
				Destroy (this.gameObject);
			} else {
				TutorialManager tutorialManager = TutorialManager.Instance;

				switch (currentStep)
				{
				case 0:
					SetDelayImageNoticeBox (Vector2.zero, new Vector2 ());
					SetButtonPanelActive (true);
					// InputText here receives a second localized string alongside the message.
					_talkingPanel.InputText (tutorialManager.GetTutorialLocalizeText ("Tutorial_foodtruck_1"), tutorialManager.GetTutorialLocalizeText ("Tutorial_foodtruck_nextstep1"));
					_talkingPanel.transform.localPosition = new Vector3 (220f, -229f, 0f);
					// The panel is shown through its GameObject directly, not through
					// SetTalkingPanelActive.
					_talkingPanel.gameObject.SetActive (true);
					tutorialManager.needBlockInput = true;
					break;

				case 1:
					_talkingPanel.InputText (tutorialManager.GetTutorialLocalizeText ("Tutorial_foodtruck_2"), tutorialManager.GetTutorialLocalizeText ("Tutorial_foodtruck_nextstep2"));
					// Input is released at the last message, so the finishing call has nothing
					// left to unblock.
					tutorialManager.needBlockInput = false;
					break;

				default:
					break;

				}
				currentStep++;
			}
		}
	}
}
