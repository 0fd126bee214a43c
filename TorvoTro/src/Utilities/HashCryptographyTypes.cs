/*
 * Names hash algorithms; members take implicit values zero through four, in order.
 */
namespace TorvoTro.Utilities {
    public enum HashCryptographyTypes {
        MD5, SHA1, SHA256, SHA384, SHA512
    }
}
