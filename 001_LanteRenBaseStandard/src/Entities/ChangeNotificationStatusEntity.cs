/*
 * Carries a new active state for one asset notification, together with a comment.
 */
using System;

namespace LanteRen.BaseStandard.Entities
{
    public class ChangeNotificationStatusEntity
    {        
        public int NotificationIndex { get; set; }
        public Guid AssetGuid { get; set; }
        public bool IsActive { get; set; }
        public string Comment { get; set; }
    }
}
