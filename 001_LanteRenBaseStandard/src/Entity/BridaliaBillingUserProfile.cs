namespace LanteRen.BaseStandard.Entity
{
    /// <summary>
    /// bridalia billing user profile
    /// </summary>
    public class BridaliaBillingUserProfile : BillingProfile
    {
        /// <summary>
        /// gets or sets prefix
        /// </summary>
        public string Prefix { get; set; }

        /// <summary>
        /// gets or sets first name
        /// </summary>
        public string FirstName { get; set; }

        /// <summary>
        /// gets or sets last name
        /// </summary>
        public string LastName { get; set; }

        /// <summary>
        /// gets or sets profile e-mail address 
        /// </summary>
        public string ProfileEmailAddress { get; set; }

        /// <summary>
        /// gets or sets account type display name
        /// </summary>
        public string AccountTypeDisplayName { get; set; }

        /// <summary>
        /// gets or sets associated role name
        /// </summary>
        public string AssociatedRoleName { get; set; }
    }
}
