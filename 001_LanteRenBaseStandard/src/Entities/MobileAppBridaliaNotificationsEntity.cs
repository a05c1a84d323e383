/*
 * One notification to deliver to a contact about an asset: message type and body, a delivery flag,
 * the try count, the service that delivered it and the creation time. NoOfTries starts at zero.
 */
using System;

namespace LanteRen.BaseStandard.Entities
{
    public class MobileAppBridaliaNotificationsEntity
    {        
        public int MobileAppNotificationIndex { get; set; }
        public Guid NotificationUniqueID { get; set; }
        public Guid AssetGuid { get; set; }
        public string ContactToDeliver { get; set; }
        public string MessageType { get; set; }
        public string AssetName { get; set; }
        public string MessageBody { get; set; }
        public bool IsDelivered { get; set; }
        public int NoOfTries { get; set; }
        public string DeliveredByService { get; set; }
        public DateTime CreatedOn { get; set; }
    }
}
