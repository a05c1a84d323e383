/*
 * Result envelope: a success flag, error text, and an untyped Content that callers must cast.
 */
namespace GalvoZo.Models
{
    public class MainResponseModel
    {
        public bool IsSuccess { get; set; }

        public string Error { get; set; }

        public object Content { get; set; }
    }
}
