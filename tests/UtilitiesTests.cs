/*
 * Checks SettingsHelper's settings-file round trip and string encryption, and EmailValidation's
 * address check. The round-trip test starts from a minimal XML file, stores two encrypted values,
 * writes and rereads the file, and confirms untouched elements survive and secrets appear only in
 * encrypted form.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using TorvoTro.Utilities;
using Xunit;

namespace TorvoTro.Tests
{
    public class UtilitiesTests
    {
        [Fact]
        public void SettingsFileWithEncryptedValuesReadsBackAndDecrypts()
        {
            string file = Path.GetTempFileName();
            try
            {
                File.WriteAllText(file, "<Settings><PortNumber>8080</PortNumber><Mail><SmtpServer><Host>mail</Host></SmtpServer></Mail></Settings>");
                Settings settings = SettingsHelper.ReadSettingFile(file);
                // Only the encrypted form is stored on the object; DencryptedString reverses it
                // after the file is read back.
                settings.DatabaseConnectString = SettingsHelper.EncryptedString("Data Source=db;Password=pw");
                settings.Mail.SmtpServer.Password = SettingsHelper.EncryptedString("smtp");
                SettingsHelper.WriteSettingFile(file, settings);

                string written = File.ReadAllText(file);
                Settings read = SettingsHelper.ReadSettingFile(file);

                Assert.DoesNotContain("Password=pw", written);
                // Elements the test never set must survive a read and write unchanged.
                Assert.Contains("<PortNumber>8080</PortNumber>", written);
                Assert.Contains("<Host>mail</Host>", written);
                Assert.Equal("Data Source=db;Password=pw", SettingsHelper.DencryptedString(read.DatabaseConnectString));
                Assert.Equal("smtp", SettingsHelper.DencryptedString(read.Mail.SmtpServer.Password));
                // The file never sets a secondary connection string, so it reads back as a value
                // that decrypts to null instead of throwing.
                Assert.Null(SettingsHelper.DencryptedString(read.SecondaryDatabaseConnectString));
            }
            finally
            {
                File.Delete(file);
            }
        }

        [Theory]
        [InlineData("Data Source=db;Integrated Security=True")]
        [InlineData("Secret12")]
        public void DecryptingPlainTextThrows(string plain)
        {
            // Either exception type is accepted, so the test doesn't depend on whether the text
            // fails at decoding or at decryption.
            Exception error = Record.Exception(() => SettingsHelper.DencryptedString(plain));

            Assert.True(error is FormatException || error is CryptographicException);
        }

        [Theory]
        [InlineData("admin@example.com", true)]
        [InlineData("admin", false)]
        [InlineData("admin@example", false)]
        [InlineData("ad min@example.com", false)]
        public void EmailAddressesAreValidated(string email, bool valid)
        {
            Assert.Equal(valid, EmailValidation.IsValidEmailAddress(email));
        }
    }
}
