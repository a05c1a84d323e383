/*
 * sqlite-net row for the locally stored user profile; UserID is the key and is not
 * auto-incremented, so callers set it.
 */
using SQLite;

namespace GalvoZo.Models;
public class UserProfileModel
{
    [PrimaryKey]
    public int UserID { get; set; }
    public Guid UserGuid { get; set; }
    public string UserName { get; set; }
    public int LastIndexOfNotificationReceived { get; set; }

    public string Password { get; set; }

}
