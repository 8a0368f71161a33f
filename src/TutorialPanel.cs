using UnityEngine;

/// <summary>
/// Base of the lessons. Start shows the first step through TutorialNext; each later tap calls
/// TutorialNext again. The lesson's prefab holds the talking panel among its children, and the
/// scene sets the highlight box and the tap-to-continue panel.
/// </summary>
public class TutorialPanel : MonoBehaviour {
	// Seconds the highlight box stays hidden before it shows at its new size.
	const float noticeBoxDelay = 0.3f;

	public RectTransform noticeBox;
	public GameObject buttonPanel;

	protected int maxStep;
	protected int currentStep;
	protected TalkingPanel _talkingPanel;

	float _noticeBoxTimer;
	Vector2 _noticeBoxSize;
	Vector2 _noticeBoxOffset;

	protected virtual void Awake ()
	{
		_talkingPanel = GetComponentInChildren<TalkingPanel> (true);
	}

	// Use this for initialization
	protected virtual void Start () {
		TutorialNext ();
	}

	protected virtual void Update ()
	{
		if (_noticeBoxTimer > 0f) {
			_noticeBoxTimer -= Time.deltaTime;
			if (_noticeBoxTimer <= 0f) {
				noticeBox.sizeDelta = _noticeBoxSize;
				noticeBox.anchoredPosition += _noticeBoxOffset;
				// A zero size leaves the box hidden.
				noticeBox.gameObject.SetActive (_noticeBoxSize.x > 0f && _noticeBoxSize.y > 0f);
			}
		}
	}

	/// <summary>
	/// A tap while the message is still typing makes it show whole on the talking panel's next
	/// frame; the lessons then leave the step as it is.
	/// </summary>
	public virtual void TutorialNext ()
	{
		if (_talkingPanel.isUpdateText) {
			_talkingPanel.SkipText ();
		}
	}

	/// <summary>
	/// Anchors the box at (anchorX, anchorY) with the given pivot, then places it at position from
	/// that anchor: (1,0,1,0) measures from the right edge, (1,1,1,1) from the top-right corner.
	/// </summary>
	protected void SetNoticeBoxPosition (Vector2 position, float anchorX, float anchorY, float pivotX, float pivotY)
	{
		noticeBox.anchorMin = new Vector2 (anchorX, anchorY);
		noticeBox.anchorMax = new Vector2 (anchorX, anchorY);
		noticeBox.pivot = new Vector2 (pivotX, pivotY);
		noticeBox.anchoredPosition = position;
	}

	/// <summary>
	/// Hides the box now; after the delay it takes the size and moves by the offset.
	/// </summary>
	protected void SetDelayImageNoticeBox (Vector2 size, Vector2 offset)
	{
		noticeBox.gameObject.SetActive (false);
		_noticeBoxSize = size;
		_noticeBoxOffset = offset;
		_noticeBoxTimer = noticeBoxDelay;
	}

	protected void SetTalkingPanelActive (bool active)
	{
		_talkingPanel.gameObject.SetActive (active);
	}

	protected void SetButtonPanelActive (bool active)
	{
		buttonPanel.SetActive (active);
	}
}
