namespace LanteRen.BaseStandard.Enums
{
    /// <summary>
    /// enumeration type used as a toggle for recover functionality, can be recovered by either option,used in method UserAccountProvider.RecoverySetup(UserAccountRecoveryOptions recoveryType)
    /// </summary>
    public enum UserAccountRecoveryOptions
    {
        /// <summary>
        /// ByAccountID is 0 and so the default.
        /// </summary>
        ByAccountID,
        ByEmailAddress
    }

}
