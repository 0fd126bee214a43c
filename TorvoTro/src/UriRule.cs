/*
 * WPF binding rule that accepts only absolute URIs whose scheme is ftp, http or https.
 */
using System;
using System.Globalization;
using System.Windows.Controls;

namespace TorvoTro
{
    public class UriRule : ValidationRule
    {
        public override ValidationResult Validate(object value, CultureInfo cultureInfo)
        {
            // Relative input such as "files/setup.zip" fails with UriKind.Absolute and drops to
            // the error result.
            if (Uri.TryCreate((string)value, UriKind.Absolute, out var uri))
            {
                if(uri.Scheme == Uri.UriSchemeFtp || uri.Scheme == Uri.UriSchemeHttp || uri.Scheme == Uri.UriSchemeHttps)
                {
                    return new ValidationResult(true, null);
                }
            }

            return new ValidationResult(false, "Source path must be full qualified http or ftp address");
        }
    }
}
