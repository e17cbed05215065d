/*
 * Wraps a crypto object so that many callers can share one token session under a count.
 * openSession opens the session on first use and increments the count, and closeSession decrements
 * it and closes the session at zero, both under a lock on the wrapper instance. Login, key lookup
 * and certificate export use the stored session handle, so they belong between openSession and the
 * matching closeSession.
 */
using System;
using com.galretra.crypto;

namespace com.galretra.crypto {
    /// <summary>
    /// Holds a context handle, an integer reference and an init type as plain fields, with no logic
    /// of its own.
    /// </summary>
    [global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Super)]
    [global::IKVM.Attributes.SourceFile("CGP11Crypt.java")]
    internal sealed class TokenReference : java.lang.Object {
        internal long ctx;

        internal int reference;

        internal long inittype;

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.LineNumberTable((ushort)12)]
        internal TokenReference() {
        }
    }

    public class P11Reference : java.lang.Object {
        private com.galretra.crypto.CGP11Crypt p11crypt;

        /// <summary>
        /// Session handle shared by all callers; zero means no session is open.
        /// </summary>
        private long iSession;

        /// <summary>
        /// Number of openSession calls not yet matched by closeSession.
        /// </summary>
        private int iSessionCount;

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.LineNumberTable(new byte[] { 159, 150, 104, 103, 104, 103 })]
        public P11Reference(com.galretra.crypto.CGP11Crypt cgpc) {
            p11crypt = cgpc;
            iSession = 0L;
            iSessionCount = 0;
        }

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.LineNumberTable(new byte[] { 159, 157, 98, 104, 109, 113, 140, 110, 127, 14 })]
        public virtual int openSession() {
            int i;
            i = 0;
            // Locking this instance keeps the check, the open and the count from interleaving with
            // closeSession on another thread.
            global::System.Threading.Monitor.Enter((object)this);
            try {
                // Only the first caller opens a session; later callers reuse the handle, so two
                // openSession calls followed by one closeSession leave it open.
                if (iSession == 0L) {
                    iSession = p11crypt.P11OpenSession();
                    // The error is read only after a real open, so calls that reuse an open
                    // session return 0.
                    i = p11crypt.GetErrorCode();
                }

                iSessionCount++;
            } finally {
                global::System.Threading.Monitor.Exit((object)this);
            }

            return i;
        }

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.LineNumberTable(new byte[] { 159, 169, 104, 110, 107, 113, 136, 127, 14 })]
        public virtual void closeSession() {
            global::System.Threading.Monitor.Enter((object)this);
            try {
                iSessionCount--;
                // When the last caller leaves, the session is closed and the handle reset to zero
                // so the next openSession opens a new one.
                if (iSessionCount == 0) {
                    p11crypt.P11CloseSession(iSession);
                    iSession = 0L;
                }
            } finally {
                global::System.Threading.Monitor.Exit((object)this);
            }
        }

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.LineNumberTable(new byte[] { 159, 179, 115 })]
        public virtual int login(string str) {
            // Logs in on the current shared session handle and reports the result through the
            // wrapped object's error code.
            p11crypt.XP11Login(iSession, str);
            return p11crypt.GetErrorCode();
        }

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.LineNumberTable((ushort)42)]
        public virtual long getPrivateKey(string str) {
            return p11crypt.XP11CryptGetPrivateKey(iSession, str, 0);
        }

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.LineNumberTable((ushort)45)]
        public virtual long getPublicKey(string str) {
            return p11crypt.XP11CryptGetPublicKey(iSession, str, 0);
        }

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.LineNumberTable(new byte[] { 159, 190, 131, 116, 111, 159, 9 })]
        public virtual byte[] getCert(string str) {
            long obj;
            obj = 0L;
            try {
                // If this lookup throws, obj is still zero when the finally block frees it.
                obj = p11crypt.XP11CryptGetCertificate(iSession, str, 0);
                return p11crypt.XEncodeObject(obj, 1, 0);
            } finally {
                // Frees the certificate handle whether encoding succeeds or throws; the encoded
                // bytes are already computed when this runs.
                p11crypt.XFreeHandle(obj);
            }
        }

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.LineNumberTable((ushort)59)]
        public virtual int getErrorCode() {
            return p11crypt.GetErrorCode();
        }

        /// <summary>
        /// Reads the count without taking the lock.
        /// </summary>
        public virtual int getSessionCount() {
            return iSessionCount;
        }
    }
}
