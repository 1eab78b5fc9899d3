/*
 * Internal eight-byte native value; its single long field spans the whole declared Size.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Localization
{
    [StructLayout(LayoutKind.Sequential, Size = 8), NativeCppClass]
    internal struct LanguageSupport
    {
        #region Fields
        private long _nLangID;
        #endregion
    }
}
