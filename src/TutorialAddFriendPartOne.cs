/*
 * Runs a four-step guided overlay for adding a friend, moved forward one step per TutorialNext
 * call. Start fixes maxStep before base.Start. Every TutorialNext call first lets the base class
 * act, and only advances once the talking panel has finished updating its text. An advancing call
 * runs the case for currentStep and then increments it. The call that finds currentStep equal to
 * maxStep records AddFriend_1 as finished, releases input blocking and destroys the panel.
 */
using UnityEngine;
using DG.Tweening;

public class TutorialAddFriendPartOne : TutorialPanel {
	protected override void Awake ()
	{
		base.Awake ();
	}

	// Use this for initialization
	protected override void Start () {
		// With 4, steps 0 to 3 run on the first four advancing calls and the fifth one finishes.
		maxStep = 4;
		base.Start ();
	}

	protected override void Update ()
	{
		base.Update ();
	}

	public override void TutorialNext ()
	{
		base.TutorialNext ();
		// While the text is still updating, the call does nothing beyond the base call, so
		// currentStep is unchanged.
		if (!_talkingPanel.isUpdateText)
		{
			TutorialManager tutorialManager = TutorialManager.Instance;
			if (currentStep == maxStep) {
				TutorialManager.Instance.FinishTutorialStep (TutorialManager.TutorialStep.AddFriend_1);
				tutorialManager.needBlockInput = false;
				Destroy (this.gameObject);
			} else {
				Vector2 position = Vector2.zero;
				switch (currentStep)
				{
				case 0:
					SetDelayImageNoticeBox (Vector2.zero, new Vector2 ());
					SetTalkingPanelActive (true);
					_talkingPanel.InputText (tutorialManager.GetTutorialLocalizeText ("Tutorial_addFriend_1"));
					_talkingPanel.transform.localPosition = new Vector3 (77f, -190f, 0f);
					SetButtonPanelActive (true);
					// Input stays blocked from this first step until the finish branch clears it.
					tutorialManager.needBlockInput = true;
					break;

				case 1:
					position = new Vector2 (173f, 69.5f);
					// With iphonexScreenSize the target moves 50 units right, from 173 to 223, and
					// scale is reset to 1 for this highlighted step.
					if (tutorialManager.iphonexScreenSize) {
						position = new Vector2 (223f,69.5f);
						this.transform.localScale = Vector3.one;
					}
					SetNoticeBoxPosition (position, 0f, 0f, 0f, 0f);
					SetDelayImageNoticeBox (new Vector2 (100f, 110f), new Vector2 ());
					SetTalkingPanelActive (false);
					break;

				case 2:
					// With iphonexScreenSize, scale drops to 0.9 and the RectTransform's sizeDelta
					// x becomes -250 while its y is kept; step 3 changes neither, so both hold
					// until the panel is destroyed.
					if (tutorialManager.iphonexScreenSize) {
						this.transform.localScale = new Vector3 (0.9f, 0.9f, 0.9f);
						(this.transform as RectTransform).sizeDelta = new Vector2 (-250f, (this.transform as RectTransform).sizeDelta.y);
					}
					SetNoticeBoxPosition (new Vector2 (236f, 313.5f), 0f, 0f, 0f, 0f);
					SetDelayImageNoticeBox (new Vector2 (140f, 70f), new Vector2 ());
					SetTalkingPanelActive (true);
					_talkingPanel.InputText (tutorialManager.GetTutorialLocalizeText ("Tutorial_addFriend_2"));
					// DOTween moves the talking panel to (77, 152) over 0.2 seconds instead of
					// placing it at once as step 0 does.
					_talkingPanel.transform.DOLocalMove (new Vector2 (77f, 152f), 0.2f);
					SetButtonPanelActive (false);
					break;

				case 3:
					SetNoticeBoxPosition (new Vector2 (256f, 153f), 0f, 0f, 0f, 0f);
					SetDelayImageNoticeBox (new Vector2 (160f, 260f), new Vector2 ());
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
