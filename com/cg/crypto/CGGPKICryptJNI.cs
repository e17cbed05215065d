/*
 * Holds the per-instance state for a native PKI crypto library and exposes part of that state to
 * callers. The static constructor loads the native library once, before any member of the type is
 * used. Each new instance starts with its counters, indices and 64-bit handle fields at zero.
 * get_lastError and GPKI_GetErrorPINCount read ErrorCode and VerifyPinErrCounter. Finalization
 * hands cleanup to Release.
 */
using System;
using ikvm.@internal;
using IKVM.Attributes;
using java.io;
using java.lang;
using System.Runtime.CompilerServices;

namespace com.cg.crypto
{

	public partial class CGGPKICryptJNI : java.lang.Object
	{
		/// <summary>
		/// Touch has an empty body, but calling any static method first runs the static
		/// constructor, so a call to Touch forces the native library to load at a chosen moment.
		/// </summary>
		[System.Runtime.CompilerServices.SpecialName]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void Touch()
		{
		}

		[LineNumberTable(new byte[]
		{
			159, 171, 232, 47, 135, 103,
			104, 104, 104, 104, 103, 231,
			74
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public CGGPKICryptJNI()
		{
			// ErrorCode is not assigned here and keeps the runtime default of 0, so get_lastError
			// returns 0 on a fresh instance.
			this.VerifyPinErrCounter = 0;
			this.szFilePath = 0;
			this.FilePath = 0L;
			this.ctx = 0L;
			this.session = 0L;
			this.paryAllCerts = 0L;
			this.cntAllCerts = 0;
			this.selectInx = 0;
			// Keeps the instance reachable until the constructor finishes, so it cannot be
			// collected and finalized, which would run Release, while its fields are still being
			// set.
			GC.KeepAlive(this);
		}

		[LineNumberTable(new byte[] { 159, 176, 102 })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected internal
			override void finalize()
		{
			// All cleanup on finalization goes through Release.
			this.Release();
		}

		public virtual int get_lastError()
		{
			return this.ErrorCode;
		}

		public virtual int GPKI_GetErrorPINCount()
		{
			return this.VerifyPinErrCounter;
		}

		[LineNumberTable(new byte[] { 159, 136, 101, 111 })]
		static CGGPKICryptJNI()
		{
			// callerId must exist before the next line, because loadLibrary receives it.
			CGGPKICryptJNI.callerId = new CGGPKICryptJNI.LoaderCallerId();
			// If loading fails, the exception escapes the static constructor and the type cannot
			// be initialized, so every later use of the class fails as well.
			java.lang.System.loadLibrary(FileName, CGGPKICryptJNI.callerId);
		}

		private int VerifyPinErrCounter;

		private int szFilePath;

		private long FilePath;

		private long ctx;

		private long session;

		private long paryAllCerts;

		private int cntAllCerts;

		private int selectInx;

		private int ErrorCode;

		[System.Runtime.CompilerServices.SpecialName]
		private static object nativeContext;

		internal static nint NativeHandleC;

		internal static nint NativeHandleD;

		internal static nint NativeHandleE;

		internal static nint NativeHandleF;

		internal static nint NativeHandleG;

		internal static nint NativeHandleH;

		internal static nint NativeHandleJ;

		internal static nint NativeHandleK;

		internal static nint NativeHandleM;

		internal static nint NativeHandleN;

		internal static nint NativeHandleO;

		internal static nint NativeHandleP;

		internal static nint NativeHandleQ;

		internal static nint NativeHandleR;

		internal static nint NativeHandleS;

		internal static nint NativeHandleT;

		internal static nint NativeHandleU;

		internal static nint NativeHandleV;

		internal static nint NativeHandleW;

		internal static nint NativeHandleX;

		internal static nint NativeHandleY;

		internal static nint NativeHandleZ;

		internal static nint NativeHandleAa;

		internal static nint NativeHandleAb;

		internal static nint NativeHandleAc;

		internal static nint NativeHandleAd;

		internal static nint NativeHandleAe;

		internal static nint NativeHandleAf;

		internal static nint NativeHandleAg;

		internal static nint NativeHandleAh;

		internal static nint NativeHandleAi;

		internal static nint NativeHandleAj;

		internal static nint NativeHandleAk;

		internal static nint NativeHandleAl;

		internal static nint NativeHandleAm;

		internal static nint NativeHandleAn;

		internal static nint NativeHandleAo;

		internal static nint NativeHandleAp;

		internal static nint NativeHandleAq;

		internal static nint NativeHandleAr;

		internal static nint NativeHandleAt;

		internal static nint NativeHandleAu;

		internal static nint NativeHandleAv;

		internal static nint NativeHandleAw;

		internal static nint NativeHandleAx;

		internal static nint NativeHandleAy;

		internal static nint NativeHandleAz;

		internal static nint NativeHandleBa;

		internal static nint NativeHandleBb;

		[System.Runtime.CompilerServices.SpecialName]
		private static readonly CallerID callerId;

		/// <summary>
		/// An empty CallerID subclass whose only role is to give loadLibrary an instance tied to
		/// this class.
		/// </summary>
		private sealed class LoaderCallerId : CallerID
		{
			internal LoaderCallerId()
			{
			}
		}

		/// <summary>
		/// loadLibrary maps this base name to the platform's own library file name.
		/// </summary>
		private const string FileName = "CGGPKICryptJNI";
	}
}
