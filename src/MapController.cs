using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// What stands on a town's map, as the town's scene places it: facilities by id, and trash.
/// </summary>
public class MapController : MonoBehaviour
{
    public Dictionary<int, FacilityDecoration> dicFacility = new Dictionary<int, FacilityDecoration>();
    public List<Trash> trashList = new List<Trash>();
}
