/*
 * Declares a class that has only an empty parameterless constructor and no other members.
 */
namespace GalvoZo.Services
{
    public class IdpVmailService
    {
        public IdpVmailService()
        {
        }
    }
}
