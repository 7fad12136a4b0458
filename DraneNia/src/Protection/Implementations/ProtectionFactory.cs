/*
 * Chooses the IProtection implementation: CreateProtection returns a new ArmadilloProtection for
 * any feature value. It also declares a native protection-state query from mdspproc.dll, and
 * GetProtectionState returns -1 if that call leaves its out value untouched.
 */
using System.Runtime.InteropServices;
using DraneNia.Core;

namespace DraneNia.Protection.Implementations
{
    public class ProtectionFactory
    {
        private const int UNPROTECTED_STATE     = 2;
        private const int NONE_PROTECTION_STATE = 3;
        internal class ImportedFunctions
        {
            [DllImport("mdspproc.dll", EntryPoint = "wGetProtectionState")]
            public static extern int dll_GetProtectionState
            (
                [In, Out] ref int protectionState
            );
        }

        private static int GetProtectionState()
        {
            int protectionState = -1;
            ImportedFunctions.dll_GetProtectionState(ref protectionState);
            return protectionState;
        }

        public static IProtection CreateProtection(int feature)
        {
            return new ArmadilloProtection();
        }
    }
}
