using UnityEngine;

/// <summary>
/// A piece of trash on a town's map.
/// </summary>
public class Trash : MonoBehaviour
{
    // The trash's object on the map.
    public GameObject mainIsoObj;
}
