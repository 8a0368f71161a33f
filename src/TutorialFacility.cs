/*
 * Walks the player through a facility in nine steps, alternating dialogue with a notice box placed
 * either at fixed canvas positions or over a facility in the scene. Start picks that facility
 * before base.Start. The position property projects the facility's world position, raised by
 * worldPosOffset, into canvas space. Each TutorialNext call that follows finished panel text runs
 * the case for currentStep and increments it, so a step must assign worldPosOffset before it reads
 * the property. The tenth advancing call unblocks input and destroys the panel; no tutorial step
 * is recorded here.
 */
using UnityEngine;
using System.Linq;

public class TutorialFacility : TutorialPanel {

	/// <summary>
	/// Facility the notice box follows in steps 0, 3 and 7; Start chooses it once if it is not
	/// already set.
	/// </summary>
	FacilityDecoration _facilityDecoration;

	/// <summary>
	/// Converts the facility's world position, raised by worldPosOffset, into canvas coordinates
	/// centred on the origin. For example, viewport x 0.75 on a canvas 1000 wide gives 750 - 500 =
	/// 250. It returns zero when no facility is found.
	/// </summary>
	Vector2 _facilityDecoTargetPosition
	{
		get {
			if (_facilityDecoration != null)
			{
				Vector3 worldPos = _facilityDecoration.mainIsoObj.transform.position + worldPosOffset;
				Vector2 ViewportPosition = Camera.main.WorldToViewportPoint (worldPos);
				// sizeDelta is read from rtCanvas, so the result is in that canvas's units rather
				// than in screen pixels.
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
	/// Height added to the facility's world position before projection: 23 in steps 0 and 3, 52 in
	/// step 7. It keeps its last value between steps.
	/// </summary>
	Vector3 worldPosOffset = Vector3.zero;

	protected override void Awake ()
	{
		base.Awake ();
	}

	// Use this for initialization
	protected override void Start () {
		// With 9, steps 0 through 8 run and the tenth advancing call finishes.
		maxStep = 9;

		if (_facilityDecoration == null)
		{
			if (TutorialManager.Instance.mainScene != null)
			{
				// Takes the first value in the dictionary's enumeration order; indexing an empty
				// list throws ArgumentOutOfRangeException.
				_facilityDecoration = TutorialManager.Instance.mainScene.mapController.dicFacility.Values.ToList ()[0];
			}
			else
			{
				// Without a main scene, the facility is looked up by the name of a spawned clone
				// object.
				_facilityDecoration = GameObject.Find ("Facility_1(Clone)").GetComponent<FacilityDecoration> ();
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
				tutorialManager.needBlockInput = false;
				Destroy (this.gameObject);
			} else {
				switch (currentStep)
				{
				case 0:
					// With iphonexScreenSize, scale is 1 on steps aimed at the facility and 0.9
					// elsewhere. Scale persists until a later step changes it, so steps 2, 5 and 6
					// keep the 0.9 set before them.
					if (tutorialManager.iphonexScreenSize) {
						this.transform.localScale = Vector3.one;
					}
					// Set before the property is read on the next line, because the getter uses
					// whatever offset is current.
					worldPosOffset = new Vector3 (0f, 23f, 0f);
					// The projected position is taken once, at this moment; for example, viewport
					// (0.5, 0.5) maps to canvas (0, 0), the centre.
					SetNoticeBoxPosition (_facilityDecoTargetPosition, 0.5f, 0.5f, 0.5f, 0.5f);
					SetDelayImageNoticeBox (new Vector2 (100f, 130f), new Vector2 ());
					SetTalkingPanelActive (true);
					_talkingPanel.InputText (tutorialManager.GetTutorialLocalizeText ("Tutorial_facility_1"));
					_talkingPanel.transform.localPosition = new Vector3 (77f, -190f, 0f);
					SetButtonPanelActive (false);
					tutorialManager.needBlockInput = true;
					break;

				case 1:
					if (tutorialManager.iphonexScreenSize) {
						this.transform.localScale = new Vector3 (0.9f, 0.9f, 0.9f);
					}
					// A zero vector is passed on the steps that only show dialogue.
					SetDelayImageNoticeBox (Vector2.zero, new Vector2 ());
					SetTalkingPanelActive (true);
					_talkingPanel.InputText (tutorialManager.GetTutorialLocalizeText ("Tutorial_facility_2"));
					SetButtonPanelActive (true);
					break;

				case 2:
					SetNoticeBoxPosition (new Vector2 (-378f, -252.5f), 0.5f, 0.5f, 0.5f, 0.5f);
					SetDelayImageNoticeBox (new Vector2 (170f, 65f), new Vector2 ());
					SetTalkingPanelActive (false);
					break;

				case 3:
					if (tutorialManager.iphonexScreenSize) {
						this.transform.localScale = Vector3.one;
					}
					worldPosOffset = new Vector3 (0f, 23f, 0f);
					SetNoticeBoxPosition (_facilityDecoTargetPosition, 0.5f, 0.5f, 0.5f, 0.5f);
					SetDelayImageNoticeBox (new Vector2 (100f, 130f), new Vector2 ());
					SetTalkingPanelActive (true);
					_talkingPanel.InputText (tutorialManager.GetTutorialLocalizeText ("Tutorial_facility_3"));
					SetButtonPanelActive (false);
					break;

				case 4:
					if (tutorialManager.iphonexScreenSize) {
						this.transform.localScale = new Vector3 (0.9f, 0.9f, 0.9f);
					}
					SetNoticeBoxPosition (new Vector2 (342.5f, -116f), 0.5f, 0.5f, 0.5f, 0.5f);
					SetDelayImageNoticeBox (new Vector2 (295f, 65f), new Vector2 ());
					SetTalkingPanelActive (false);
					break;

				case 5:
					SetNoticeBoxPosition (new Vector2 (-105f, -107f), 0.5f, 0.5f, 0.5f, 0.5f);
					SetDelayImageNoticeBox (new Vector2 (175f, 65f), new Vector2 ());
					SetTalkingPanelActive (false);
					break;

				case 6:
					SetDelayImageNoticeBox (Vector2.zero, new Vector2 ());
					SetTalkingPanelActive (true);
					_talkingPanel.InputText (tutorialManager.GetTutorialLocalizeText ("Tutorial_facility_4"));
					SetButtonPanelActive (true);
					break;

				case 7:
					if (tutorialManager.iphonexScreenSize) {
						this.transform.localScale = Vector3.one;
					}
					// A larger offset of 52 places the target higher above the facility than in
					// steps 0 and 3, with 75 by 65 passed for the box.
					worldPosOffset = new Vector3 (0f, 52f, 0f);
					SetNoticeBoxPosition (_facilityDecoTargetPosition, 0.5f, 0.5f, 0.5f, 0.5f);
					SetDelayImageNoticeBox (new Vector2 (75f, 65f), new Vector2 ());
					SetTalkingPanelActive (false);
					break;

				case 8:
					if (tutorialManager.iphonexScreenSize) {
						this.transform.localScale = new Vector3 (0.9f, 0.9f, 0.9f);
					}
					// The last step returns to dialogue; the next advancing call finishes.
					SetDelayImageNoticeBox (Vector2.zero, new Vector2 ());
					SetTalkingPanelActive (true);
					_talkingPanel.InputText (tutorialManager.GetTutorialLocalizeText ("Tutorial_facility_5"));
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
