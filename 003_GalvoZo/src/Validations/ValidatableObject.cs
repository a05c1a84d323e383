/*
 * Holds a value of type T together with a list of rules. Validate runs every rule against the
 * current Value and publishes the messages of the failing rules as Errors, and the outcome as
 * IsValid, both with change notification. Setting Value does not revalidate, so Validate must be
 * called explicitly.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using System.Collections.Generic;
using System.Linq;


namespace GalvoZo.Validations
{
    public class IsNotNullOrEmptyRule<T> : IValidationRule<T>
    {
        public string ValidationMessage { get; set; }

        /// <summary>
        /// The value is cast with "as string", so for a non-string T this rule always fails. For a
        /// string it passes only when there is at least one non-whitespace character.
        /// </summary>
        public bool Check(T value)
        {
            var str = value as string;
            return str != null && !string.IsNullOrWhiteSpace(str);
        }
    }

    public class ValidatableObject<T> : ObservableObject, IValidity
    {
        #region Fields

        private IEnumerable<string> _errors = Enumerable.Empty<string>();

        private bool _isValid = true;

        private T _value;

        #endregion

        #region Properties

        public IEnumerable<string> Errors
        {
            get => _errors;
            private set => SetProperty(ref _errors, value);
        }

        public bool IsValid
        {
            get => _isValid;
            private set => SetProperty(ref _isValid, value);
        }

        public T Value
        {
            get => _value;
            set => SetProperty(ref _value, value);
        }

        public List<IValidationRule<T>> Validations { get; } = new();
        #endregion

        #region Public Methods

        public ValidatableObject()
        {
            _isValid = true;
            _errors = Enumerable.Empty<string>();
        }

        public bool Validate()
        {
            // Example: with two rules where only the second fails, Errors holds that rule's single
            // message and IsValid becomes false.
            Errors = Validations?.Where(v => !v.Check(Value))?
                                .Select(v => v.ValidationMessage)?
                                .ToArray() ?? Enumerable.Empty<string>();

            IsValid = !Errors.Any();

            return IsValid;
        }

        #endregion
    }
}
