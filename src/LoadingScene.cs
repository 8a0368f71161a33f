/*
 * Runs a loading screen. It picks the canvas scaling mode from the screen's aspect ratio and shows
 * a random localized tip. While an asset manager is assigned, it mirrors that manager's progress
 * as a percentage label and as a bar whose width scales from its starting width. Every randomTimer
 * seconds it switches to a different tip.
 */
using DorretraUnityPlugin.Localization;
using UnityEngine;
using UnityEngine.UI;

public class LoadingScene : MonoBehaviour
{
    public CanvasScaler canvasScaler;
    public Text progressText;
    public Text tipText;

    public LanguageData tipData;

    public RectTransform loadingBar;

    public float progress
    {
        set
        {
            progressText.text = "Loading " + value + "%";
        }
    }

    public AssetManager assetManager
    {
        set
        {
            _assetManager = value;
            // Assigning a manager resets the label to "Loading 0%" until the next Update.
            progress = 0f;
        }

        get
        {
            return _assetManager;
        }
    }

    public float randomTimer = 5f;
    public int randomTipIndex = 0;
    float _currentTimer;
    float loadingBarWidth;
    AssetManager _assetManager;
    int maxTipIndex = 19;

    private void Start()
    {
        // For example, 2340/1080 ≈ 2.17 matches width (0), while 16:9 ≈ 1.78 matches height (1).
        if ((float)Screen.width / Screen.height >= 1.8f)
        {
            canvasScaler.matchWidthOrHeight = 0;
        }
        else
        {
            canvasScaler.matchWidthOrHeight = 1;
        }

        maxTipIndex = tipData.keysData.Count;
        // The integer Random.Range excludes its upper bound, so the index always falls inside
        // keysData.
        randomTipIndex = Random.Range(0, maxTipIndex);

        tipText.text = Localization.Get(tipData.keysData[randomTipIndex].key);
        _currentTimer = randomTimer;
        // The width is stored once as the full-bar size, so progress 0.4 on a 500-wide bar gives
        // 200.
        loadingBarWidth = loadingBar.sizeDelta.x;
    }

    private void Update()
    {
        if (assetManager != null)
        {
            progress = Mathf.RoundToInt(_assetManager.GetLoadingSceneProgress() * 100f);
            loadingBar.sizeDelta = new Vector2(loadingBarWidth * _assetManager.GetLoadingSceneProgress(), loadingBar.sizeDelta.y);
        }

        _currentTimer -= Time.deltaTime;
        if (_currentTimer <= 0)
        {
            UpdateTipDisplay();
            _currentTimer = randomTimer;
        }
    }

    private void UpdateTipDisplay()
    {
        int rdm = Random.Range(0, maxTipIndex);
        // It rerolls until the tip changes. With a single key the loop is skipped, so it cannot
        // spin forever.
        while (rdm == randomTipIndex && maxTipIndex > 1)
        {
            rdm = Random.Range(0, maxTipIndex);
        }
        randomTipIndex = rdm;

        tipText.text = Localization.Get(tipData.keysData[randomTipIndex].key);
    }
}
