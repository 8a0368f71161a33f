/*
 * Runs a six-step friend request overlay that mixes dialogue with a notice box at fixed canvas
 * positions, some shifted when iphonexScreenSize is set. Each TutorialNext call made after the
 * talking panel finishes its text runs the case for currentStep and increments it. Step 0 both
 * points at a target and blocks input. The seventh advancing call records FriendRequest_1,
 * unblocks input and destroys the panel.
 */
using UnityEngine;

public class TutorialFriendRequestPartOne : TutorialPanel {
	protected override void Awake ()
	{
		base.Awake ();
	}

	// Use this for initialization
	protected override void Start () {
		// With 6, steps 0 through 5 run before the finish branch.
		maxStep = 6;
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
				TutorialManager.Instance.FinishTutorialStep (TutorialManager.TutorialStep.FriendRequest_1);
				tutorialManager.needBlockInput = false;
				Destroy (this.gameObject);
			} else {
				Vector2 position = Vector2.zero;
				switch (currentStep)
				{
				case 0:
					position = new Vector2 (-53f, -191f);
					// With iphonexScreenSize the x moves 39 units further left, from -53 to -92,
					// and scale goes to 1 for this highlighted step.
					if (tutorialManager.iphonexScreenSize) {
						position = new Vector2 (-92f, -191f);
						this.transform.localScale = Vector3.one;
					}
					SetNoticeBoxPosition (position, 1f, 1f, 1f, 1f);
					SetDelayImageNoticeBox (new Vector2 (85f, 85f), new Vector2 ());
					SetTalkingPanelActive (true);
					_talkingPanel.InputText (tutorialManager.GetTutorialLocalizeText ("Tutorial_addFriend_5"));
					_talkingPanel.transform.localPosition = new Vector3 (77f, -190f, 0f);
					SetButtonPanelActive (false);
					tutorialManager.needBlockInput = true;
					break;

				case 1:
					if (tutorialManager.iphonexScreenSize) {
						// Scale 0.9 set here stays in force through steps 2 and 3, which do not
						// set it.
						this.transform.localScale = new Vector3 (0.9f, 0.9f, 0.9f);
					}
					SetDelayImageNoticeBox (Vector2.zero, new Vector2 ());
					SetTalkingPanelActive (true);
					_talkingPanel.InputText (tutorialManager.GetTutorialLocalizeText ("Tutorial_addFriend_6"));
					SetButtonPanelActive (true);
					break;

				case 2:
					SetNoticeBoxPosition (new Vector2 (308f, 76f), 0.5f, 0.5f, 0.5f, 0.5f);
					SetDelayImageNoticeBox (new Vector2 (115f, 65f), new Vector2 ());
					SetTalkingPanelActive (false);
					break;

				case 3:
					SetDelayImageNoticeBox (Vector2.zero, new Vector2 ());
					SetTalkingPanelActive (true);
					_talkingPanel.InputText (tutorialManager.GetTutorialLocalizeText ("Tutorial_friendRequest_1"));
					SetButtonPanelActive (true);
					break;

				case 4:
					// Same target and iphonexScreenSize shift, 173 to 223, as the first add-friend
					// step.
					position = new Vector2 (173f, 69.5f);
					if (tutorialManager.iphonexScreenSize) {
						position = new Vector2 (223f, 69.5f);
						this.transform.localScale = Vector3.one;
					}
					SetNoticeBoxPosition (position, 0f, 0f, 0f, 0f);
					SetDelayImageNoticeBox (new Vector2 (100f, 110f), new Vector2 ());
					SetTalkingPanelActive (false);
					break;

				case 5:
					// With iphonexScreenSize, scale drops to 0.9 and the RectTransform's sizeDelta
					// x becomes -250 while its y is kept; nothing later in this class restores the
					// width.
					if (tutorialManager.iphonexScreenSize) {
						this.transform.localScale = new Vector3 (0.9f, 0.9f, 0.9f);
						(this.transform as RectTransform).sizeDelta = new Vector2 (-250f, (this.transform as RectTransform).sizeDelta.y);
					}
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
