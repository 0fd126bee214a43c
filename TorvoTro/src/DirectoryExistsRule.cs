/*
 * WPF binding rule that passes a value only when it names a directory that exists on disk.
 */
using System.Globalization;
using System.IO;
using System.Windows.Controls;

namespace TorvoTro
{
    public class DirectoryExistsRule : ValidationRule
    {
        public override ValidationResult Validate(object value, CultureInfo cultureInfo)
        {
            // A null value yields false here; a non-string value throws on the cast.
            if (Directory.Exists((string)value))
                return new ValidationResult(true, null);
            return new ValidationResult(false, "Directory does not exist");
        }
    }
}
