/*
 * Short-backed SMS delivery statuses from -1 to 16; Failed is 0, so a default or uninitialized
 * value reads as Failed, while Unknown is -1.
 */
namespace LanteRen.BaseStandard.Enums
{
    public enum SmsDeliveryStatusCodes : short
    {
        Unknown = -1,
        Failed = 0,
        Delivered = 1,
        Pending = 2,
        Canceled = 3,
        Rejected = 4,
        acknowledged = 5,
        Expired = 6,
        Queued = 7,
        Sending = 8,
        Sent = 9,
        Undelivered = 10,
        Receiving = 11,
        Received = 12,
        Accepted = 13,
        Scheduled = 14,
        Read = 15,
        PartiallyDelivered = 16
    }

}
