/*
 * Exception for the S050 code whose constructors treat the message argument as a key looked up
 * with Message.getMsg. When the lookup returns the text "No Define Message.", the key string
 * itself becomes the message.
 */
using System;
using System.Runtime.Serialization;
using syvebex.s050.common.util;

namespace syvebex.s050.common.exception
{

    /// <summary>
    /// S050系統專用錯誤訊息
    /// </summary>
    public class S050Exception : Exception
    {
        public S050Exception() : base("S050Exception") {}

        public S050Exception(string message)
            : base(("No Define Message.".Equals(syvebex.s050.common.util.Message.getMsg(message)))? message : syvebex.s050.common.util.Message.getMsg(message)) {}

        public S050Exception(string message, Exception inner)
            : base(("No Define Message.".Equals(syvebex.s050.common.util.Message.getMsg(message)))? message : syvebex.s050.common.util.Message.getMsg(message), inner) { }

        /// <summary>
        /// With one extra parameter, " : " plus that parameter is appended only when the key
        /// resolves. For an unresolved key the bare key is used and the parameter is dropped.
        /// </summary>
        public S050Exception(string msgKey, string msgParamOne, Exception inner)
            : base(("No Define Message.".Equals(syvebex.s050.common.util.Message.getMsg(msgKey)))? msgKey : syvebex.s050.common.util.Message.getMsg(msgKey) + " : " + msgParamOne, inner ) { }

        public S050Exception(string msgKey, string msgParamOne)
            : base(("No Define Message.".Equals(syvebex.s050.common.util.Message.getMsg(msgKey)))? msgKey : syvebex.s050.common.util.Message.getMsg(msgKey) + " : " + msgParamOne ) { }

        /// <summary>
        /// The two-parameter forms pass both values to Message.getMsg for substitution and have no
        /// fallback, so whatever getMsg returns becomes the message.
        /// </summary>
        public S050Exception(string msgKey, string msgParamOne, string msgParamTwo)
            : base((syvebex.s050.common.util.Message.getMsg(msgKey, new string[]{msgParamOne, msgParamTwo}))) { }

        public S050Exception(string msgKey, string msgParamOne, string msgParamTwo, Exception inner)
            : base((syvebex.s050.common.util.Message.getMsg(msgKey, new string[]{msgParamOne, msgParamTwo})), inner) { }

        protected S050Exception(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }
    }
}
