/*
 * Plain data for a pop-up message: a recipient name, a source action name and a header, all empty
 * by default.
 */
namespace GalvoZo.Models;

public class PupUpNotificationModel
{
    public string ToUserName { get; set; } = string.Empty;
    public string FromActionName { get; set; } = string.Empty;
    public string MessageHeader { get; set; } = string.Empty;
}
