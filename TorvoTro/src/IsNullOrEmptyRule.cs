/*
 * WPF binding rule that rejects a null or zero-length string and passes any other string.
 */
using System.Globalization;
using System.Windows.Controls;

namespace TorvoTro
{
    public class IsNullOrEmptyRule : ValidationRule
    {
        public override ValidationResult Validate(object value, CultureInfo cultureInfo)
        {
            // Whitespace-only text such as " " passes.
            if (!string.IsNullOrEmpty((string)value))
                return new ValidationResult(true, null);
            return new ValidationResult(false, "Value cannot be empty");
        }
    }
}
