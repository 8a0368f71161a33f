using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The lessons' speech panel: types its message out a few characters a frame, with the prompt for
/// continuing beside it.
/// </summary>
public class TalkingPanel : MonoBehaviour {
	const float charactersPerSecond = 60f;

	public Text messageText;
	public Text promptText;

	// True while the message is still being typed out.
	public bool isUpdateText;

	string _message = "";
	float _typed;
	bool _skip;

	void Update ()
	{
		if (isUpdateText) {
			_typed = _skip ? _message.Length : _typed + charactersPerSecond * Time.deltaTime;
			isUpdateText = _typed < _message.Length;
			messageText.text = isUpdateText ? _message.Substring (0, (int)_typed) : _message;
		}
	}

	public void InputText (string message)
	{
		_message = message;
		_typed = 0f;
		_skip = false;
		messageText.text = "";
		isUpdateText = true;
	}

	public void InputText (string message, string prompt)
	{
		promptText.text = prompt;
		InputText (message);
	}

	// Shows the whole message on the next frame.
	public void SkipText ()
	{
		_skip = true;
	}
}
