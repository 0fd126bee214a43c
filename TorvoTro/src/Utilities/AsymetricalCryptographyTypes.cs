/*
 * Names the asymmetric cryptography algorithm types; RSA is the only member.
 */
namespace TorvoTro.Utilities {
    public enum AsymetricalCryptographyTypes {
        RSA
    }
}
