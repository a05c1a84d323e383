/*
 * sqlite-net row for one stored notification, keyed by an auto-incremented
 * MobileNotificationIndex. DisplayCreatedOn gives a short age label computed from ReceivedOn, not
 * CreatedOn, on every read.
 */
using SQLite;

namespace GalvoZo.Models
{
    public class NotificationsModel
    {
        [PrimaryKey]
        [AutoIncrement]
        public int MobileNotificationIndex { get; set; }

        public int? BillingProfileIndex { get; set; }

        public Guid? AssetGuid { get; set; }

        public string AssetName { get; set; }

        public string MessageType { get; set; } = string.Empty;

        public string MessageBody { get; set; } = string.Empty;

        public DateTime ReceivedOn { get; set; }

        public bool IsRead { get; set; } = false;

        public DateTime CreatedOn { get; set; } = DateTime.UtcNow;

        public string DisplayCreatedOn { get => receivedOnDateTime(); }

        /// <summary>
        /// Measured against local DateTime.Now: under a minute gives 'now', 45 minutes gives '45m',
        /// 5.5 hours gives '5h' and 3.2 days gives '3d'. Anything past five days keeps the
        /// dd/MM/yyyy date, where '/' is the culture's date separator.
        /// </summary>
        private string receivedOnDateTime()
        {
            string toReturn = $"{ReceivedOn:dd/MM/yyyy}";

            if ((DateTime.Now - ReceivedOn).TotalMinutes < 1)
            {
                toReturn = "now";
            }
            else if ((DateTime.Now - ReceivedOn).TotalMinutes >= 1 && (DateTime.Now - ReceivedOn).TotalHours < 1)
            {
                toReturn = $"{(DateTime.Now - ReceivedOn).Minutes}m";
            }
            else if ((DateTime.Now - ReceivedOn).TotalHours > 1 && (DateTime.Now - ReceivedOn).TotalHours < 24)
            {
                toReturn = $"{Math.Floor((DateTime.Now - ReceivedOn).TotalHours)}h";
            }
            else if ((DateTime.Now - ReceivedOn).TotalHours > 24 && ((DateTime.Now - ReceivedOn).TotalDays) <= 5)
            {
                toReturn = $"{Math.Floor((DateTime.Now - ReceivedOn).TotalDays)}d";
            }

            return toReturn;
        }

    }
}
