/*
 * Defines an exception type whose constructors each pass their arguments unchanged to the matching
 * TormetoException constructor, adding no state of its own.
 */
using System;

using TORMETO.BaseFramework;

namespace TORMETO.EITool
{
    [Serializable()]
    public class EInvoiceException : TormetoException
    {
        public EInvoiceException()
            : base()
        {
        }

        public EInvoiceException(string message)
            : base(message)
        {
        }

        public EInvoiceException(string message, System.Diagnostics.EventLogEntryType type)
            : base(message, type)
        {
        }


        public EInvoiceException(string message, Exception exp)
            : base(message, exp)
        {
        }

        public EInvoiceException(string message, Exception exp, System.Diagnostics.EventLogEntryType type)
            : base(message, exp, type)
        {
        }

        /// <summary>
        /// The runtime calls this constructor when it deserializes an instance. Together with the
        /// Serializable attribute, it lets the exception be serialized and rebuilt; without it,
        /// deserialization fails.
        /// </summary>
        protected EInvoiceException(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
            : base(info, context)
        {
        }
    }
}
