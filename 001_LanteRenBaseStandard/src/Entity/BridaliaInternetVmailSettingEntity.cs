using System;
using System.Collections.Generic;


namespace LanteRen.BaseStandard.Entity
{
    /// <summary>
    /// gets or sets internet vmail setting entity
    /// </summary>
    public class BridaliaInternetVmailSettingEntity
    {
        /// <summary>
        /// gets or sets the internet vamil address index
        /// </summary>
        public int InternetVMailAddressIndex { get; set; }

        /// <summary>
        /// gets or sets the asset id
        /// </summary>
        public Guid? AssetGuid { get; set; }

        /// <summary>
        /// gets or sets asset name
        /// </summary>
        public string AssetName { get; set; }

        /// <summary>
        /// gets or sets userid
        /// </summary>
        public Guid? UserID { get; set; }

        /// <summary>
        /// gets or sets is active
        /// </summary>
        public bool? IsActive { get; set; }

        /// <summary>
        /// gets or sets send e-mail processing report
        /// </summary>
        public bool SendEmailProcessingReport { get; set; }

        /// <summary>
        /// gets or sets internet e-mail address
        /// </summary>
        public string InternetEmailAddress { get; set; }

        /// <summary>
        /// gets or sets e-mail expiry
        /// </summary>
        public DateTime? EmailExpiry { get; set; }

        /// <summary>
        /// gets or sets demo expires on
        /// </summary>
        public DateTime? DemoExpiresOn { get; set; }

        /// <summary>
        /// gets or sets email expiry set on
        /// </summary>
        public DateTime? EmailExpirySetOn { get; set; }

        /// <summary>
        /// gets or sets email expiry set by
        /// </summary>
        public string EmailExpirySetBy { get; set; }

        /// <summary>
        /// gets or sets authorized senders to vessel
        /// </summary>
        public string AutherizedSendersToVesselEmails { get; set; }

        /// <summary>
        /// gets or sets to vessel attachment size limit
        /// </summary>
        public int ToVesselAttachmentSizeLimit { get; set; } = 1 * 1024 * 1024; //1MB

        /// <summary>
        /// gets or sets shore to vessel enable
        /// </summary>
        public bool? ShoreToVesselEnable { get; set; }

        /// <summary>
        /// gets or sets auto cc email addresses
        /// </summary>
        public IList<VmailAutoCcEmailAddressEntity> AutoCcEmailAddresses { get; set; }

        /// <summary>
        /// gets or sets Does terminal support internet vMail
        /// </summary>
        public bool DoesTerminalSupportInternetVmail { get; set; }

        /// <summary>
        /// gets or sets is internet vmail configured
        /// </summary>
        public bool IsInternetVmailConfigured { get; set; }

        /// <summary>
        /// gets or sets is html messages allowed
        /// </summary>
        public bool IsHtmlMessagesAllowed { get; set; }

        /// <summary>
        /// gets or sets isHtmlMessagesAllowedModifiedBy
        /// </summary>
        public string IsHtmlMessagesAllowedModifiedBy { get; set; }

        /// <summary>
        /// gets or sets IsHtmlMessagesAllowedModifiedOn
        /// </summary>
        public DateTime? IsHtmlMessagesAllowedModifiedOn { get; set; }

        /// <summary>
        /// gets or sets created on
        /// </summary>
        public DateTime CreatedOn { get; set; }

        /// <summary>
        /// gets created on string
        /// </summary>
        public string CreatedOnStr
        {
            get { return CreatedOn.ToString("dd-MMM-yyyy HH:mm"); }
            set { }
        }

        /// <summary>
        /// gets or sets created by
        /// </summary>
        public string CreatedBy { get; set; }

        /// <summary>
        /// gets arrival email body text limit options
        /// </summary>
        private Dictionary<int, string> EmailBodyTextLimitOptions { get; set; } = new Dictionary<int, string>()
        {
            { 1 * 1024, "1KB"},
            { 2 * 1024, "2KB"},
            { 5 * 1024, "5KB"},
            { 10* 1024, "10KB (Recommended)"},
            { 50* 1024, "50KB"},
            { 100* 1024, "100KB"},
            { 500* 1024, "500KB"},
            { 1 * 1024 * 1024, "1MB"},
            { 2 * 1024 * 1024, "2MB"},
            { 5 * 1024 * 1024, "5MB"},
            { 100 * 1024 * 1024, "Unlimited"}
        };

        /// <summary>
        /// gets email attachment limit options
        /// </summary>
        private Dictionary<int, string> EmailAttachmentLimitOptions { get; set; } = new Dictionary<int, string>()
        {
            { 500* 1024, "500KB"},
            { 1 * 1024 * 1024, "1MB (Recommended)"},
            { 2 * 1024 * 1024, "2MB"},
            { 3 * 1024 * 1024, "3MB"},
            { 4 * 1024 * 1024, "4MB"},
            { 5 * 1024 * 1024, "5MB"},
            { 8 * 1024 * 1024, "8MB"},
            { 10 * 1024 * 1024, "10MB"},
            { 50 * 1024 * 1024, "50MB"},
            { 100 * 1024 * 1024, "100MB"},
            { 200 * 1024 * 1024, "200MB"},
            { 1000 * 1024 * 1024, "Unlimited"}
        };

        /// <summary>
        /// gets modified on string
        /// </summary>
        public string ModifiedOnStr
        {
            get { return ModifiedOn.ToString("dd-MMM-yyyy HH:mm"); }
            set { }
        }

        /// <summary>
        /// gets or sets to vessel body text limit
        /// </summary>
        public int ToVesselBodyTextLimit { get; set; } = 10240; //10 KB

        /// <summary>
        /// gets or sets to vessel attachment allowed
        /// </summary>
        public bool ToVesselAttachmentsAllowed { get; set; } = true;

        /// <summary>
        /// gets or sets modified on
        /// </summary>
        public DateTime ModifiedOn { get; set; }

        /// <summary>
        /// gets or sets modified by
        /// </summary>
        public string ModifiedBy { get; set; }

        /// <summary>
        /// gets is on demo
        /// </summary>
        public bool? IsOnDemo { get; set; } = true;

        /// <summary>
        /// gets or sets authorized senders to vessel option
        /// </summary>
        public short? AutherizedSendersToVesselOption { get; set; } = 2;

        /// <summary>
        /// gets or sets from vessel attachments allowed
        /// </summary>
        public bool FromVesselAttachmentsAllowed { get; set; } = true;

        /// <summary>
        /// gets or sets from vessel attachment size limit
        /// </summary>
        public int? FromVesselAttachmentSizeLimit { get; set; }

        /// <summary>
        /// gets or sets from vessel body text limit
        /// </summary>
        public int? FromVesselBodyTextLimit { get; set; } = 10240; //10 KB

        /// <summary>
        /// gets or sets internet vmail address index
        /// </summary>
        public int VesselInternetEMailAddressIndex { get; set; }

        /// <summary>
        /// gets or sets auto compress body
        /// </summary>
        public bool? AutoCompressBody { get; set; }

        /// <summary>
        /// gets or sets auto zip attachments
        /// </summary>
        public bool? AutoZipAttachments { get; set; }

        /// <summary>
        /// gets or sets asset index
        /// </summary>
        public int? AssetIndex { get; set; }

        /// <summary>
        /// gets or sets encrypted password
        /// </summary>
        public string EncryptedPassword { get; set; }

        /// <summary>
        /// gets or sets the identifier of the one who has change the html settings 
        /// </summary>
        public string IsHtmlMessagesAllowedBy { get; set; }

        /// <summary>
        /// gets or sets html messages settings changed on
        /// </summary>
        public DateTime? IsHtmlMessagesAllowedOn { get; set; }

        /// <summary>
        /// gets or sets e-mail expiration date as string
        /// </summary>
        public string EmailExpiryStr
        {
            // Shows the literal "undefined" when no expiry is set. The setter ignores its value.
            get
            {
                if (EmailExpiry.HasValue)
                    return EmailExpiry.Value.ToString("dd-MMM-yyyy HH:mm");
                else
                    return "undefined";
            }
            set { }
        }
    }
}
