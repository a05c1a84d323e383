/*
 * A rule that checks one value of type T and carries a settable message describing it.
 */
namespace GalvoZo.Validations;

public interface IValidationRule<T>
{
    string ValidationMessage { get; set; }
    bool Check(T value);
}
