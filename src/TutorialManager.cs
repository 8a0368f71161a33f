using System.Collections.Generic;
using DorretraUnityPlugin.Localization;
using UnityEngine;

/// <summary>
/// Keeps what the player has learnt and what the lessons share: the input block, the screen's
/// layout, the localised texts, the canvas and the player's town.
/// </summary>
public class TutorialManager : MonoBehaviour {
	public enum TutorialStep { AddFriend_1, AddFriend_2, FriendRequest_1, FriendRequest_2 }

	public enum TutorialFeature { CarMission }

	public static TutorialManager Instance { get; private set; }

	public RectTransform rtCanvas;
	// Null outside the player's own town.
	public MainScene mainScene;

	public bool needBlockInput;
	// A wide screen, of at least 1.8 aspect.
	public bool iphonexScreenSize;

	public List<TutorialStep> finishedSteps = new List<TutorialStep> ();
	public List<TutorialFeature> finishedFeatures = new List<TutorialFeature> ();

	void Awake ()
	{
		Instance = this;
		iphonexScreenSize = (float)Screen.width / Screen.height >= 1.8f;
	}

	public void FinishTutorialStep (TutorialStep step)
	{
		finishedSteps.Add (step);
	}

	public void UpdateTutorialFeatureStatus (TutorialFeature feature)
	{
		finishedFeatures.Add (feature);
	}

	public string GetTutorialLocalizeText (string key)
	{
		return Localization.Get (key);
	}
}
