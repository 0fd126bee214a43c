/*
 * Interop struct for native object attributes; default sequential layout means field order must
 * not change.
 */
using System;

namespace TorvoTro
{
    internal struct LSA_OBJECT_ATTRIBUTES
    {
        internal int Length;
        internal IntPtr RootDirectory;
        internal IntPtr ObjectName;
        internal int Attributes;
        internal IntPtr SecurityDescriptor;
        internal IntPtr SecurityQualityOfService;
    }
}
