namespace syvebex.s050.common.vo
{
    using System;

    /// <summary>
    /// Pairs a pass/fail flag with a message; a plain EventArgs subclass with public fields, so any
    /// handler can read or overwrite both after construction.
    /// </summary>
    public class CallbackEventArgs : EventArgs
    {
        /// <summary>
        /// A public mutable field rather than a property, and nothing here keeps it consistent with
        /// Msg.
        /// </summary>
        public bool isValidate;
        public string Msg;

        /// <summary>
        /// Stores both arguments exactly as given; a null message is kept as null.
        /// </summary>
        public CallbackEventArgs(bool isValidate, string _Msg)
        {
            this.isValidate = isValidate;
            this.Msg = _Msg;
        }
    }
}

namespace syvebex.s050.common.vo
{
    using System;
    using System.Runtime.CompilerServices;

    /// <summary>
    /// Adds no members and passes the message straight to Exception, so it differs from Exception
    /// only by its type, which lets a catch block single it out.
    /// </summary>
    public class MyException : Exception
    {
        public MyException(string message) : base(message)
        {
        }
    }
}

namespace syvebex.s050.corba.client
{
    using System;

    /// <summary>
    /// Holds only static readonly codes, and the constructor does nothing, so instances carry no
    /// state.
    /// </summary>
    public class S020CorbaClient
    {
        public S020CorbaClient()
        {
        }

        /// <summary>
        /// Task IDs are 102000 plus the P number minus one: P01 is 102000, P09 is 102008 and P10 is
        /// 102009.
        /// </summary>
        protected static readonly int I020_P01_TASK_ID = 102000;
        protected static readonly int I020_P02_TASK_ID = 102001;
        protected static readonly int I020_P03_TASK_ID = 102002;
        protected static readonly int I020_P04_TASK_ID = 102003;
        protected static readonly int I020_P09_TASK_ID = 102008;
        protected static readonly int I020_P10_TASK_ID = 102009;
        /// <summary>
        /// P01, P02 and P10 share one layout: 0 valid, 1 not found, 2 LDAP error, 3 parameter error
        /// and 4 everything else.
        /// </summary>
        protected static readonly int I020_P01_RESULT_VALID = 0;
        protected static readonly int I020_P01_RESULT_NOT_FOUND = 1;
        protected static readonly int I020_P01_RESULT_LDAP_ERROR = 2;
        protected static readonly int I020_P01_RESULT_PARAMETER_ERROR = 3;
        protected static readonly int I020_P01_RESULT_ETC = 4;
        protected static readonly int I020_P02_RESULT_VALID = 0;
        protected static readonly int I020_P02_RESULT_NOT_FOUND = 1;
        protected static readonly int I020_P02_RESULT_LDAP_ERROR = 2;
        protected static readonly int I020_P02_RESULT_PARAMETER_ERROR = 3;
        protected static readonly int I020_P02_RESULT_ETC = 4;
        /// <summary>
        /// P03 and P04 add an invalid code at 1, so each later code sits one higher than in P01;
        /// for example, not found is 2 here but 1 there.
        /// </summary>
        protected static readonly int I020_P03_RESULT_VALID = 0;
        protected static readonly int I020_P03_RESULT_INVALID = 1;
        protected static readonly int I020_P03_RESULT_NOT_FOUND = 2;
        protected static readonly int I020_P03_RESULT_LDAP_ERROR = 3;
        protected static readonly int I020_P03_RESULT_PARAMETER_ERROR = 4;
        protected static readonly int I020_P03_RESULT_ETC = 5;
        protected static readonly int I020_P04_RESULT_VALID = 0;
        protected static readonly int I020_P04_RESULT_INVALID = 1;
        protected static readonly int I020_P04_RESULT_NOT_FOUND = 2;
        protected static readonly int I020_P04_RESULT_LDAP_ERROR = 3;
        protected static readonly int I020_P04_RESULT_PARAMETER_ERROR = 4;
        protected static readonly int I020_P04_RESULT_ETC = 5;
        /// <summary>
        /// P09 splits invalid into three codes, 1 to 3, which pushes not found to 4 and the
        /// catch-all code to 7.
        /// </summary>
        protected static readonly int I020_P09_RESULT_VALID = 0;
        protected static readonly int I020_P09_RESULT_INVALID_PERSONAL = 1;
        protected static readonly int I020_P09_RESULT_INVALID_COMPANY = 2;
        protected static readonly int I020_P09_RESULT_INVALID_BOTH = 3;
        protected static readonly int I020_P09_RESULT_NOT_FOUND = 4;
        protected static readonly int I020_P09_RESULT_LDAP_ERROR = 5;
        protected static readonly int I020_P09_RESULT_PARAMETER_ERROR = 6;
        protected static readonly int I020_P09_RESULT_ETC = 7;
        protected static readonly int I020_P10_RESULT_VALID = 0;
        protected static readonly int I020_P10_RESULT_NOT_FOUND = 1;
        protected static readonly int I020_P10_RESULT_LDAP_ERROR = 2;
        protected static readonly int I020_P10_RESULT_PARAMETER_ERROR = 3;
        protected static readonly int I020_P10_RESULT_ETC = 4;

        /// <summary>
        /// Public codes start at 100, above every per-task code here (the highest is 7), so the two
        /// sets never overlap.
        /// </summary>
        public static readonly int RESULT_VALID = 100;
        public static readonly int RESULT_INVALID = 101;
        public static readonly int RESULT_PARAM_ERROR = 102;
        public static readonly int RESULT_CONN_ERROR = 103;
    }
}
