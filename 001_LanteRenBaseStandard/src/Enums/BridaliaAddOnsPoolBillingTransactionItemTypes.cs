/*
 * Short-backed codes for pool billing transaction item kinds, numbered 1 through 5.
 */
namespace LanteRen.BaseStandard.Enums
{
    public enum BridaliaAddOnsPoolBillingTransactionItemTypes : short
    {
        TopUp = 1,
        SMS = 2,
        WhatsApp = 3,
        PollPosition = 4,
        NauticalCharts = 5
    }

}
