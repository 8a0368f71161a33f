using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Loads the assets that the scene lists, one a frame, and tells the loading screen how far it is.
/// </summary>
public class AssetManager : MonoBehaviour
{
    public LoadingScene loadingScene;
    public List<string> assetPaths = new List<string>();

    int _loadedCount;

    private void Start()
    {
        loadingScene.assetManager = this;
    }

    private void Update()
    {
        if (_loadedCount < assetPaths.Count)
        {
            Resources.Load<TextAsset>(assetPaths[_loadedCount]);
            _loadedCount++;
        }
    }

    /// <summary>
    /// The share loaded so far, 0 to 1; 1 when nothing is listed.
    /// </summary>
    public float GetLoadingSceneProgress()
    {
        return assetPaths.Count == 0 ? 1f : (float)_loadedCount / assetPaths.Count;
    }
}
