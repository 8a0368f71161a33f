/*
 * Holds one lucky draw's name, price with its currency type, banner URL and lists of featured
 * staff and item ids. It is built either from a JSON node, with BaseData handling that node first,
 * or directly from given values.
 */
using System.Collections.Generic;
using SimpleJSON;

[System.Serializable]
public class LuckyDrawData : BaseData
{
    public string name;
    public CurrencyData.Type priceType;
    public int price;

    public string bannerUrl;
    public List<int> featuredStaffIds;
    public List<int> featuredItemIds;

    public LuckyDrawData(JSONNode jsonNode) : base(jsonNode)
    {
        name = jsonNode["name"];
        // The price_type string is turned into a currency type by CurrencyData.GetTypeByString.
        priceType = CurrencyData.GetTypeByString(jsonNode["price_type"]);
        price = jsonNode["price"].AsInt;

        bannerUrl = jsonNode["banner_url"];
        // The list is always created, so callers get an empty list rather than null when the key
        // is absent.
        featuredStaffIds = new List<int>();
        string s = jsonNode["featured_staff_ids"];
        // Ids are read only when the node is non-null and its string form holds no double quote;
        // otherwise the list stays empty.
        if (jsonNode["featured_staff_ids"] != null && !s.Contains("\"")) 
        {
            foreach (JSONNode id in jsonNode["featured_staff_ids"].AsArray) 
            {
                featuredStaffIds.Add(id.AsInt);
            }
        }

        // Same rule as the staff ids: created empty, then filled only when the node passes the
        // same check.
        featuredItemIds = new List<int>();
        s = jsonNode["featured_item_ids"];
        if (jsonNode["featured_item_ids"] != null && !s.Contains("\""))
        {
            foreach (JSONNode id in jsonNode["featured_item_ids"].AsArray)
            {
                featuredItemIds.Add(id.AsInt);
            }
        }
    }

    /// <summary>
    /// The given lists are stored by reference, not copied, so later changes by the caller show
    /// here.
    /// </summary>
    public LuckyDrawData(string _name, CurrencyData.Type _priceType, int _price, string _bannerUrl, List<int> _featuredStaffIds, List<int> _featuredItemIds)
    {
        name = _name;
        priceType = _priceType;
        price = _price;
        bannerUrl = _bannerUrl;
        featuredStaffIds = _featuredStaffIds;
        featuredItemIds = _featuredItemIds;
    }
}
