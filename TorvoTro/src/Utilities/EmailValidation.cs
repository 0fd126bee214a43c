using System.Text.RegularExpressions;

namespace TorvoTro.Utilities {
    public static class EmailValidation {
        private static readonly Regex EmailAddress = new Regex(@"^[^@\s]+@[^@\s]+\.[A-Za-z]{2,}$");

        /// <summary>
        /// One local part, an @ and a domain that ends in a dot and a top-level name.
        /// </summary>
        public static bool IsValidEmailAddress(string email) {
            return email != null && EmailAddress.IsMatch(email.Trim());
        }
    }
}
