namespace CYBEREL.WMS.Common
{
    /// <summary>
    /// Codes of Inventaries.[Type].
    /// </summary>
    public enum InventaryType
    {
        Pickup = 301,
        Receipt = 401,
        StockCheck = 501,
        Transfer = 601,
        PickUpZoneLoading = 701,
        SupplyPickupZone = PickUpZoneLoading,
        SupplyExpedition = 702
    }

    public enum WMSMovementType
    {
        LocationTransfer = 201
    }
}

namespace CYBEREL.WMS.Common.SystemTypes
{
    /// <summary>
    /// Kinds of the ERP's documents: invoice (FA) and the stock documents SKPV and SKMP.
    /// </summary>
    public enum PhDocTypes
    {
        FA,
        SKPV,
        SKMP
    }
}
