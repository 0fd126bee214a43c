/*
 * Names symmetric cipher types; DES comes first, so it is the default value.
 */
namespace TorvoTro.Utilities {
    public enum SymetricalCryptographyTypes {
        DES, TripleDES, Rijndael, RC2, Aes
    }
}
