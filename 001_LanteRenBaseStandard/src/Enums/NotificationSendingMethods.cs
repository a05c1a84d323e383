/*
 * Short-backed sending methods, declared out of value order: SMS is 1 and EMAIL 2.
 */
namespace LanteRen.BaseStandard.Enums
{
    public enum NotificationSendingMethods : short
	{
		EMAIL = 2,
		SMS = 1,
		WhatsApp = 3
	}

}
