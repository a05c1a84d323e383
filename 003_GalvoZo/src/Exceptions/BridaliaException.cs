/*
 * Application exception type that carries only a message string.
 */
namespace GalvoZo.Exceptions
{
    public class BridaliaException : Exception
    {
        public BridaliaException(string message) : base(message) { }
    }
}
