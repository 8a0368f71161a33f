using UnityEngine;

/// <summary>
/// A friend's town; the scene places its map here.
/// </summary>
public class FriendMainScene : MonoBehaviour
{
    public MapController mapController;
}
