namespace LanteRen.BaseStandard.Enums
{
    public enum BridaliaUsersListTypeAssociatedLoggedInWithRoleMobApp : short
    {
        Customers = 1,

        Distributor = 2,

        /// <summary>
        /// Value 3 is skipped, matching Reseller being 4 in BridaliaBillingUserAccountType.
        /// </summary>
        Reseller = 4,

        Unknown = -1
    }
}
