using System.Reflection;
using System.Runtime.InteropServices;

namespace Jalrono.Net {
    /// <summary>
    /// Verifies the public key token of an assembly.
    /// </summary>
    public class Security {
        /// <summary>
        /// Compares the assembly's public key token byte by byte with abCompKey.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public static bool VerifyAssembly(Assembly xAsmFile) {
            /**
             * Change the comparison key here only
             */
            byte[] abCompKey = new byte[] {0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00};

            // The assembly is expected to be signed with a strong-name key file
            var abLocalKey = xAsmFile.GetName().GetPublicKeyToken();
            uint iLenKey = (uint)abCompKey.Length;

            // A token of another length fails before any byte is compared.
            if(iLenKey != abLocalKey.Length) {
                return false;
            }

            for(var i = 0; i < iLenKey; ++i) {
                if(abCompKey[i] != abLocalKey[i]) {
                    return false;
                }
            }

            return true;
        }
    }
}
