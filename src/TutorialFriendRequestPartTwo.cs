/*
 * Runs a ten-step friend request overlay inside a friend's scene. Its notice box targets a piece
 * of trash, a facility with a collect item, and fixed canvas positions. Start locates the
 * FriendMainScene object and takes both targets from its map controller before base.Start. The two
 * position properties project each target's world position, lifted by a fixed height, into centred
 * canvas coordinates, and return zero when the target is missing. Each TutorialNext call made
 * after the talking panel finishes its text runs the case for currentStep and increments it; the
 * eleventh advancing call unblocks input, records FriendRequest_2 and destroys the panel.
 */
using UnityEngine;
using System.Linq;

public class TutorialFriendRequestPartTwo : TutorialPanel {

	FacilityDecoration _facilityDecoration;

	/// <summary>
	/// Projects the chosen facility, lifted 32 units, into canvas coordinates centred on the
	/// origin; for example, viewport y 0.25 on a canvas 800 high gives 200 - 400 = -200. Returns
	/// zero, the canvas centre, when no facility was found.
	/// </summary>
	Vector2 _facilityDecoTargetPosition
	{
		get {
			if (_facilityDecoration != null)
			{
				Vector3 worldPos = _facilityDecoration.mainIsoObj.transform.position + new Vector3 (0f,32f,0f);
				Vector2 ViewportPosition = Camera.main.WorldToViewportPoint (worldPos);
				float WorldObject_ScreenPosition_x = ((ViewportPosition.x * TutorialManager.Instance.rtCanvas.sizeDelta.x) - (TutorialManager.Instance.rtCanvas.sizeDelta.x * 0.5f));
				float WorldObject_ScreenPosition_y = ((ViewportPosition.y * TutorialManager.Instance.rtCanvas.sizeDelta.y) - (TutorialManager.Instance.rtCanvas.sizeDelta.y * 0.5f));
				return new Vector2(WorldObject_ScreenPosition_x, WorldObject_ScreenPosition_y);
			}
			else
			{
				return Vector2.zero;
			}
		}
	}

	Trash _trash;

	/// <summary>
	/// Same projection for the trash, lifted 27 units instead of 32, and likewise zero when none
	/// was found.
	/// </summary>
	Vector2 _trashTargetPosition
	{
		get {
			if (_trash != null)
			{
				Vector3 worldPos = _trash.mainIsoObj.transform.position + new Vector3 (0f,27f,0f);
				Vector2 ViewportPosition = Camera.main.WorldToViewportPoint (worldPos);
				float WorldObject_ScreenPosition_x = ((ViewportPosition.x * TutorialManager.Instance.rtCanvas.sizeDelta.x) - (TutorialManager.Instance.rtCanvas.sizeDelta.x * 0.5f));
				float WorldObject_ScreenPosition_y = ((ViewportPosition.y * TutorialManager.Instance.rtCanvas.sizeDelta.y) - (TutorialManager.Instance.rtCanvas.sizeDelta.y * 0.5f));
				return new Vector2(WorldObject_ScreenPosition_x, WorldObject_ScreenPosition_y);
			}
			else
			{
				return Vector2.zero;
			}
		}
	}

	/// <summary>
	/// Friend scene whose map controller supplies both targets; Start looks it up by object name.
	/// </summary>
	FriendMainScene friendMain;

	protected override void Awake ()
	{
		base.Awake ();
	}

	// Use this for initialization
	protected override void Start () {
		// With 10, steps 0 through 9 run before the finish branch.
		maxStep = 10;

		friendMain = GameObject.Find ("FriendMainScene").GetComponent<FriendMainScene> ();
		// If no FriendMainScene component is found, neither target is set and both positions come
		// back as zero.
		if (friendMain != null)
		{
			if (_facilityDecoration == null)
			{
				// Only facilities with a collectItem qualify. The first one is taken, or none if no
				// facility has one.
				_facilityDecoration = friendMain.mapController.dicFacility.Values.Where(fd=>fd.collectItem!=null).FirstOrDefault ();
			}
			if (_trash == null)
			{
				// None if the friend's map has no trash.
				_trash = friendMain.mapController.trashList.FirstOrDefault ();
			}
		}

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
				// Here input is unblocked before FinishTutorialStep is called.
				tutorialManager.needBlockInput = false;
				TutorialManager.Instance.FinishTutorialStep (TutorialManager.TutorialStep.FriendRequest_2);
				Destroy (this.gameObject);
			} else {
				Vector2 position = Vector2.zero;
				switch (currentStep)
				{
				case 0:
					SetDelayImageNoticeBox (Vector2.zero, new Vector2 ());
					SetTalkingPanelActive (true);
					_talkingPanel.InputText (tutorialManager.GetTutorialLocalizeText ("Tutorial_friendRequest_2"));
					_talkingPanel.transform.localPosition = new Vector3 (77f, -190f, 0f);
					SetButtonPanelActive (true);
					tutorialManager.needBlockInput = true;
					break;

				case 1:
					if (tutorialManager.iphonexScreenSize) {
						this.transform.localScale = Vector3.one;
					}
					// The position is read once when this step runs, so the box sits where the
					// trash appears on screen at that moment.
					SetNoticeBoxPosition (_trashTargetPosition, 0.5f, 0.5f, 0.5f, 0.5f);
					SetDelayImageNoticeBox (new Vector2 (90f, 150f), new Vector2 ());
					SetTalkingPanelActive (false);
					break;

				case 2:
					if (tutorialManager.iphonexScreenSize) {
						this.transform.localScale = Vector3.one;
					}
					// If no facility had a collect item, this places the box at the canvas centre.
					SetNoticeBoxPosition (_facilityDecoTargetPosition, 0.5f, 0.5f, 0.5f, 0.5f);
					SetDelayImageNoticeBox (new Vector2 (90f, 180f), new Vector2 ());
					SetTalkingPanelActive (true);
					_talkingPanel.InputText (tutorialManager.GetTutorialLocalizeText ("Tutorial_friendRequest_3"));
					SetButtonPanelActive (false);
					break;

				case 3:
					if (tutorialManager.iphonexScreenSize) {
						this.transform.localScale = new Vector3 (0.9f, 0.9f, 0.9f);
					}
					SetDelayImageNoticeBox (Vector2.zero, new Vector2 ());
					SetTalkingPanelActive (true);
					_talkingPanel.InputText (tutorialManager.GetTutorialLocalizeText ("Tutorial_friendRequest_4"));
					SetButtonPanelActive (true);
					break;

				case 4:
					position = new Vector2 (173f, 68f);
					if (tutorialManager.iphonexScreenSize) {
						position = new Vector2 (223f, 68f);
						this.transform.localScale = Vector3.one;
					}
					SetNoticeBoxPosition (position, 0f, 0f, 0f, 0f);
					SetDelayImageNoticeBox (new Vector2 (100f, 110f), new Vector2 ());
					SetTalkingPanelActive (false);
					break;

				case 5:
					// Scale 0.9 set here stays through steps 6 to 9, none of which set it.
					if (tutorialManager.iphonexScreenSize) {
						this.transform.localScale = new Vector3 (0.9f, 0.9f, 0.9f);
					}
					SetDelayImageNoticeBox (Vector2.zero, new Vector2 ());
					SetTalkingPanelActive (true);
					_talkingPanel.InputText (tutorialManager.GetTutorialLocalizeText ("Tutorial_friendRequest_5"));
					SetButtonPanelActive (true);
					break;

				case 6:
					// Steps 5 to 7 are dialogue only, each shown by its own advancing call.
					SetDelayImageNoticeBox (Vector2.zero, new Vector2 ());
					SetTalkingPanelActive (true);
					_talkingPanel.InputText (tutorialManager.GetTutorialLocalizeText ("Tutorial_friendRequest_6"));
					SetButtonPanelActive (true);
					break;

				case 7:
					SetDelayImageNoticeBox (Vector2.zero, new Vector2 ());
					SetTalkingPanelActive (true);
					_talkingPanel.InputText (tutorialManager.GetTutorialLocalizeText ("Tutorial_friendRequest_7"));
					SetButtonPanelActive (true);
					break;

				case 8:
					// After step 4, this is the only step that points at a target, with 60 by 60
					// passed for the box.
					SetNoticeBoxPosition (new Vector2 (532f, 277f), 0.5f, 0.5f, 0.5f, 0.5f);
					SetDelayImageNoticeBox (new Vector2 (60f, 60f), new Vector2 ());
					SetTalkingPanelActive (false);
					break;

				case 9:
					SetDelayImageNoticeBox (Vector2.zero, new Vector2 ());
					SetTalkingPanelActive (true);
					_talkingPanel.InputText (tutorialManager.GetTutorialLocalizeText ("Tutorial_friendRequest_8"));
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
