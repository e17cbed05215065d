/*
 * Exposes the crypto class under a second namespace as a subclass with no behaviour of its own;
 * its static constructor calls the base class's hr method when the type is first initialized.
 */
using System;
using com.cg.crypto;

namespace com.cg.crypto {
    public class CGP11Crypt : com.galretra.crypto.CGP11Crypt {
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::System.Runtime.CompilerServices.SpecialName]
        public static void hs() {
        }

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.LineNumberTable((ushort)3)]
        public CGP11Crypt() {
            // Keeps the new instance reachable until the constructor body ends.
            global::System.GC.KeepAlive(this);
        }

        [global::IKVM.Attributes.HideFromJava]
        static CGP11Crypt() {
            global::com.galretra.crypto.CGP11Crypt.hr();
        }
    }
}
