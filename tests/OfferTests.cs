/*
 * Checks that LuckyDrawData fills its fields from parsed server JSON. It checks every field in the
 * first case. In the second it checks that id lists with quoted numbers, or with no key at all,
 * come back empty and that an unrecognised price_type maps to CurrencyData.Type.None.
 */
using SimpleJSON;
using Xunit;

public class OfferTests
{
    [Fact]
    public void OfferIsReadFromServerJson()
    {
        LuckyDrawData offer = new LuckyDrawData(JSON.Parse(
            "{\"id\": 7, \"name\": \"Gem Draw\", \"price_type\": \"Gem\", \"price\": 250, \"banner_url\": \"https://example.com/b.png\","
            + " \"featured_staff_ids\": [3, 4], \"featured_item_ids\": [9]}"));

        Assert.Equal(7, offer.id);
        Assert.Equal("Gem Draw", offer.name);
        Assert.Equal(CurrencyData.Type.Gem, offer.priceType);
        Assert.Equal(250, offer.price);
        Assert.Equal("https://example.com/b.png", offer.bannerUrl);
        // The id lists are compared element by element, so both the values and their order must
        // match the JSON.
        Assert.Equal(new[] { 3, 4 }, offer.featuredStaffIds);
        Assert.Equal(new[] { 9 }, offer.featuredItemIds);
    }

    [Fact]
    public void QuotedOrMissingIdsLeaveEmptyListsAndAnUnknownPriceTypeGivesNone()
    {
        LuckyDrawData offer = new LuckyDrawData(JSON.Parse(
            "{\"id\": 8, \"name\": \"Draw\", \"price_type\": \"silver\", \"price\": 5, \"featured_staff_ids\": [\"3\", \"4\"]}"));

        // The quoted ids "3" and "4" are not taken as numbers, so the list stays empty instead of
        // holding them.
        Assert.Empty(offer.featuredStaffIds);
        Assert.Empty(offer.featuredItemIds);
        Assert.Equal(CurrencyData.Type.None, offer.priceType);
    }
}
