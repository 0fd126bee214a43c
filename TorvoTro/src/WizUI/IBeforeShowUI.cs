/*
 * Declares one parameterless BeforeShow method, with no return value, for implementers.
 */
namespace TorvoTro.WizUI {
    public interface IBeforeShowUI {
        void BeforeShow();
    }
}
