using SimpleJSON;

/// <summary>
/// Data that the game server sends with an id.
/// </summary>
[System.Serializable]
public class BaseData
{
    public int id;

    public BaseData()
    {
    }

    public BaseData(JSONNode jsonNode)
    {
        id = jsonNode["id"].AsInt;
    }
}
