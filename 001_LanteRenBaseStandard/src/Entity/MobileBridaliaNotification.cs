/*
 * A notification record for the mobile app: its type, body, creation time and notification type
 * index. The asset, network type and billing profile links are optional and may be null.
 */
using System;

namespace LanteRen.BaseStandard.Entity
{
    public class MobileBridaliaNotification
    {
        public int MobileAppNotificationIndex { get; set; }
        public Guid NotificationUniqueID { get; set; }
        public string MessageType { get; set; }
        public string MessageBody { get; set; }
        public DateTime CreatedOn { get; set; }
        public Guid? AssetGuid { get; set; }
        public string AssetName { get; set; }
        public short? NetworkType { get; set; }
        public short MobileAppNotificationTypesEnumIndex { get; set; }
        public int? BillingProfileIndex { get; set; }       
    }
}
