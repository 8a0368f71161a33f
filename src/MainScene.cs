using UnityEngine;

/// <summary>
/// The player's own town; the scene places its map here.
/// </summary>
public class MainScene : MonoBehaviour
{
    public MapController mapController;
}
