/// <summary>
/// The currencies that prices are paid in.
/// </summary>
public class CurrencyData
{
    public enum Type { None, Coin, Gem }

    /// <summary>
    /// "coin" and "gem", in any case, give Coin and Gem; anything else, or null, gives None.
    /// </summary>
    public static Type GetTypeByString(string type)
    {
        switch (type?.ToLowerInvariant())
        {
            case "coin":
                return Type.Coin;
            case "gem":
                return Type.Gem;
            default:
                return Type.None;
        }
    }
}
