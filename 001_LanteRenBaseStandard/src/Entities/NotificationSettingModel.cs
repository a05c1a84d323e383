/*
 * Notification settings per asset. NotificationSettingModel holds one recipient: the sending
 * method, contact details, chosen report types and report formats per channel, plus derived
 * display text for the destination and status. AssetNotificationSettingsModel groups these
 * recipients under one asset and provider. The two small entity classes describe the report types
 * and formats that the lists hold.
 */
using System;
using System.Collections.Generic;
using LanteRen.BaseStandard.Enums;

namespace LanteRen.BaseStandard.Entities
{
    public class NotificationSettingModel
    {
        public Guid AssetGuid { get; set; }
        
        public int NotificationSettingIndex { get; set; }
        public short NotificationSendingMethodIndex { get; set; }
        public string NotificationSendingMethod { get; set; }
        public string ToUserName { get; set; }
        public string Designation { get; set; }
        public short ReportFormatIndex { get; set; }
        public string ReportFormatDisplayName { get; set; }

        /// <summary>
        /// Report types chosen for this recipient; each entry carries its own IsEnabled flag.
        /// </summary>
        public List<NotificationReportTypeEntity> ListOfReportTypes { get; set; }

        /// <summary>
        /// Format choices are kept in separate lists for SMS, WhatsApp and email. SendingMethodType
        /// on each entry is a plain short and is not checked against the list it sits in.
        /// </summary>
        public List<NotificationReportFormatEntity> NotificationsRerportforSms { get; set; }
        public List<NotificationReportFormatEntity> NotificationsRerportforWhatsApp { get; set; }
        public List<NotificationReportFormatEntity> NotificationsRerportForEmail { get; set; }

        public string CountryCode { get; set; }
        public string MobileNumber { get; set; }
        public string EmailAddress { get; set; }
        public string CreatedBy { get; set; }
        public DateTime CreatedOn { get; set; }
        public string ModifiedBy { get; set; }
        public DateTime ModifiedOn { get; set; }
        public bool IsActive { get; set; }
        /// <summary>
        /// Address text for the sending method. SMS and WhatsApp build "+" followed by the country
        /// code and number, so code 44 and number 7700 give "+447700". With both empty the result
        /// is just "+". EMAIL returns the email address, which may be null. Any other method
        /// gives an empty string.
        /// </summary>
        public string DestinationAddressToShow 
        { 
            get 
            {
                switch (NotificationSendingMethodIndex)
                {
                    case (short)NotificationSendingMethods.SMS:
                    case (short)NotificationSendingMethods.WhatsApp:
                        return "+" + CountryCode + MobileNumber;
                    case (short)NotificationSendingMethods.EMAIL:
                        return EmailAddress;
                    default:
                        return "";
                }
 
            } 

        }
        /// <summary>
        /// Derived only from IsActive, whatever the sending method: true gives "Active" and false
        /// gives "Freezed".
        /// </summary>
        public string EmailSendingStatus
        {
            get
            {
                if (IsActive)
                    return "Active";
                return "Freezed";
            }
        }
        /// <summary>
        /// A plain settable string that is not built from ListOfReportTypes, so callers must keep
        /// the two in step.
        /// </summary>
        public string ReportTypesDisplayNames { get; set; }
    }

    /// <summary>
    /// One asset with every recipient's settings. NotificationSettings has no initializer, so it is
    /// null until a caller sets it.
    /// </summary>
    public class AssetNotificationSettingsModel
    {
        public int AssetIndex { get; set; }
        public string AssetName { get; set; }
        public Guid AssetGuid { get; set; }
        public Guid CustomerGuid { get; set; }
        public short ServiceProviderID { get; set; }
        public List<NotificationSettingModel> NotificationSettings { get; set; }
    }

    public class NotificationReportTypeEntity
    {
        public short NotificationReportIndex { get; set; }
        public string NotificationReportDisplayName { get; set; }
        public string NotificationReportShortName { get; set; }
        public bool IsEnabled { get; set; }
        public string Title { get; set; }
    }

    public class NotificationReportFormatEntity
    {
        public short NotificationFormatIndex { get; set; }
        public string NotificationFormatDispalyName { get; set; }
        public short SendingMethodType { get; set; }
        public bool IsActive { get; set; }
    }
}
