using UnityEngine;

/// <summary>
/// A facility in a town.
/// </summary>
public class FacilityDecoration : MonoBehaviour
{
    // The facility's object on the map.
    public GameObject mainIsoObj;
    // What is ready to collect; null when there is nothing.
    public GameObject collectItem;
}
