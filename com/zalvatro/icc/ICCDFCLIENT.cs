/*
 * Loads the ICCDFCLIENT native library once, when the type is first used, and wraps a read that
 * takes a reader name, a PIN and a serial number. readUserData hands these to readUserDataIn and
 * returns its int result unchanged. getUserData and getUserDataLen expose the public outData
 * field, which starts null.
 */
namespace com.zalvatro.icc
{
	public partial class ICCDFCLIENT : global::java.lang.Object
	{
		[global::IKVM.Attributes.LineNumberTable(new byte[]
		{
			159, 178, 232, 59, 103, 231, 70, 223, 36, 5,
			97, 134
		})]
		public ICCDFCLIENT()
		{
			this.outData = null;
			this.inReaderName = null;
			try
			{
				this.jbInit();
			}
			catch (global::java.lang.Exception ex)
			{
				// Exceptions from jbInit are printed, not rethrown, so construction still
				// completes.
				global::java.lang.Throwable.instancehelper_printStackTrace(ex);
			}
		}

		[global::IKVM.Attributes.Throws(new string[]
		{
			"java.lang.Exception"
		})]
		private void jbInit()
		{
		}

		[global::IKVM.Attributes.LineNumberTable(55)]
		public virtual int readUserData(string readerName, string userPIN, string sno)
		{
			return this.readUserDataIn(readerName, userPIN, sno);
		}

		public virtual byte[] getUserData()
		{
			return this.outData;
		}

		[global::IKVM.Attributes.LineNumberTable(71)]
		public virtual int getUserDataLen()
		{
			// Throws when outData is still null, as it is right after construction.
			return this.outData.Length;
		}

		[global::IKVM.Attributes.LineNumberTable(new byte[]
		{
			159, 124, 165, 107, 111
		})]
		static ICCDFCLIENT()
		{
			callerId = new ICCDFCLIENT.CallerIdImpl();
			global::java.lang.System.getProperty("java.library.path");
			// A failed library load here makes the type's static initialization fail, so no
			// instance can be created.
			global::java.lang.System.loadLibrary("ICCDFCLIENT", callerId);
		}

		public byte[] outData;

		public string inReaderName;

		public const int E_NOT_LOAD_DLL = 29441;

		public const int E_NOT_SUPPORT_FUNCTION = 29442;

		public const int E_SLOT = 29443;

		public const int READER_NOT_SELECT_ERROR = 28929;

		public const int BUFFER_TO_SMALL = 29697;

		public const int SNO_EXIST = 29713;

		public const int SNO_NO_EXIST = 29714;

		public const int INDEX_FORMAT_ERROR = 29715;

		public const int CARDSPACE_NOT_ENOUGH = 29716;

		public const int DATA_TO_LARGE = 29717;

		private static readonly global::ikvm.@internal.CallerID callerId;

		private sealed class CallerIdImpl : global::ikvm.@internal.CallerID
		{
			internal CallerIdImpl()
			{
			}
		}
	}
}
