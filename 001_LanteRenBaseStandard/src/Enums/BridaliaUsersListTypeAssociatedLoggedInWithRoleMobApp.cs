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

        /// <summary>
        /// The customers of the signed-in user or of the account manager's team.
        /// </summary>
        CustomersOrAccountManagerTeam = 5,
        VasResellerToCustomerMobApp = CustomersOrAccountManagerTeam,

        /// <summary>
        /// The resellers of the signed-in user or of the operator's team.
        /// </summary>
        ResellerOrOperatorTeam = 6,
        VasManagerToReseller = ResellerOrOperatorTeam,

        /// <summary>
        /// The asset owners and pool managers that airtime units can be sold to.
        /// </summary>
        AssetOwnerAndPoolManager = 7,
        VasManagerToVasUser = AssetOwnerAndPoolManager,

        Unknown = -1
    }
}
