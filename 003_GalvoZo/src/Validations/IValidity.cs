/*
 * Exposes one read-only flag that tells whether something is currently valid.
 */
namespace GalvoZo.Validations;

public interface IValidity
{
    bool IsValid { get; }
}
