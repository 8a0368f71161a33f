using System;
using System.Collections.Generic;
using System.Linq;
using DorretraUnityPlugin.Localization;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds what the game's scenes and prefabs hold, with their inspector fields set, as the engine
/// would load them; the example and the tests both use it.
/// </summary>
public static class Scene
{
    public const float FrameTime = 1f / 30f;

    static GameObject _canvas;

    /// <summary>
    /// The loading screen with its bar 400 wide, the given tip keys, and an AssetManager that
    /// loads the given paths.
    /// </summary>
    public static LoadingScene Loading(IEnumerable<string> tipKeys, IEnumerable<string> assetPaths, int width, int height)
    {
        Open(width, height);
        LoadingScene loading = _canvas.AddComponent<LoadingScene>();
        loading.canvasScaler = _canvas.AddComponent<CanvasScaler>();
        loading.progressText = Child("ProgressText", _canvas).AddComponent<Text>();
        loading.tipText = Child("TipText", _canvas).AddComponent<Text>();
        loading.loadingBar = (RectTransform)Child("LoadingBar", _canvas).transform;
        loading.loadingBar.sizeDelta = new Vector2(400f, 20f);
        loading.tipData = new LanguageData { keysData = tipKeys.Select(key => new LanguageKey { key = key }).ToList() };
        AssetManager assetManager = _canvas.AddComponent<AssetManager>();
        assetManager.loadingScene = loading;
        assetManager.assetPaths = assetPaths.ToList();
        return loading;
    }

    /// <summary>
    /// A lesson by class name, or null for another name. TutorialFacility gets the player's town
    /// (or, without it, only the object Facility_1(Clone)); TutorialFriendRequestPartTwo a friend's
    /// town with something to collect and a trash.
    /// </summary>
    public static TutorialPanel Lesson(string name, bool town, int width, int height)
    {
        Type type = typeof(TutorialPanel).Assembly.GetType(name);
        if (type == null || !type.IsSubclassOf(typeof(TutorialPanel)))
        {
            return null;
        }
        Open(width, height);
        Camera camera = Child("Main Camera", _canvas).AddComponent<Camera>();
        camera.transform.localPosition = new Vector3(0f, 0f, -10f);
        // World units map one to one onto the 1136x640 canvas.
        camera.orthographicSize = 320f;
        TutorialManager manager = _canvas.AddComponent<TutorialManager>();
        manager.rtCanvas = (RectTransform)_canvas.transform;
        if (name == "TutorialFacility" || name == "TutorialFriendRequestPartTwo")
        {
            GameObject map = Child(name == "TutorialFacility" ? "MainScene" : "FriendMainScene", _canvas);
            MapController mapController = map.AddComponent<MapController>();
            mapController.dicFacility[1] = Facility("Facility_1(Clone)", map, new Vector3(-150f, -60f, 0f));
            FacilityDecoration collecting = Facility("Facility_2(Clone)", map, new Vector3(200f, 40f, 0f));
            collecting.collectItem = Child("CollectItem", collecting.gameObject);
            mapController.dicFacility[2] = collecting;
            Trash trash = Child("Trash", map).AddComponent<Trash>();
            trash.mainIsoObj = trash.gameObject;
            trash.transform.localPosition = new Vector3(40f, -120f, 0f);
            mapController.trashList.Add(trash);
            if (name == "TutorialFriendRequestPartTwo")
            {
                map.AddComponent<FriendMainScene>().mapController = mapController;
            }
            else if (town)
            {
                manager.mainScene = map.AddComponent<MainScene>();
                manager.mainScene.mapController = mapController;
            }
        }
        GameObject lessonObject = Child(name, _canvas);
        TalkingPanel talkingPanel = Child("TalkingPanel", lessonObject).AddComponent<TalkingPanel>();
        talkingPanel.messageText = talkingPanel.gameObject.AddComponent<Text>();
        talkingPanel.promptText = talkingPanel.gameObject.AddComponent<Text>();
        talkingPanel.promptText.text = "Tap to continue";
        talkingPanel.gameObject.SetActive(false);
        TutorialPanel lesson = (TutorialPanel)lessonObject.AddComponent(type);
        lesson.noticeBox = (RectTransform)Child("NoticeBox", lessonObject).transform;
        lesson.buttonPanel = Child("ButtonPanel", lessonObject);
        return lesson;
    }

    /// <summary>
    /// Runs frames until the talking panel has typed its message out and the highlight box and
    /// the panel's moves have settled.
    /// </summary>
    public static void Settle(TalkingPanel talkingPanel)
    {
        for (int frame = 0; frame < 15 || talkingPanel.isUpdateText && frame < 600; frame++)
        {
            Time.RunFrame(FrameTime);
        }
    }

    // A new scene replaces the one before, as loading a scene does.
    static void Open(int width, int height)
    {
        if (_canvas != null)
        {
            UnityEngine.Object.Destroy(_canvas);
        }
        Screen.SetResolution(width, height, true);
        _canvas = new GameObject("Canvas", typeof(RectTransform));
        ((RectTransform)_canvas.transform).sizeDelta = new Vector2(1136f, 640f);
    }

    static GameObject Child(string name, GameObject parent)
    {
        GameObject child = new GameObject(name, typeof(RectTransform));
        child.transform.SetParent(parent.transform);
        return child;
    }

    static FacilityDecoration Facility(string name, GameObject map, Vector3 position)
    {
        FacilityDecoration facility = Child(name, map).AddComponent<FacilityDecoration>();
        facility.mainIsoObj = facility.gameObject;
        facility.transform.localPosition = position;
        return facility;
    }
}
