using System;
using System.Runtime.Serialization;

namespace Valdavia.Common.ParameterTransfer.Exceptions
{
    /// <summary>
    /// DataImporter Exceptions
    /// </summary>
    /// <seealso cref="System.Exception" />
    [Serializable]
    public sealed class DataImporterException : Exception
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="DataImporterException"/> class.
        /// </summary>
        public DataImporterException()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DataImporterException"/> class.
        /// </summary>
        /// <param name="msg">The MSG.</param>
        public DataImporterException(string msg)
            : base(msg)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DataImporterException"/> class.
        /// </summary>
        /// <param name="msg">The MSG.</param>
        /// <param name="inner">The inner.</param>
        public DataImporterException(string msg, Exception inner)
            : base(msg, inner)
        {
        }

        /// <summary>
        /// Serialization constructor: reads the two values stored by GetObjectData, so the key
        /// names here must match those written there.
        /// </summary>
        private DataImporterException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            this.StringInfo = info.GetString("StringInfo");
            this.BooleanInfo = info.GetBoolean("BooleanInfo");
        }

        /// <summary>
        /// Gets the string information.
        /// </summary>
        /// <value>
        /// The string information.
        /// </value>
        public string StringInfo { get; }

        /// <summary>
        /// Gets the boolean information.
        /// </summary>
        /// <value>
        /// The boolean information.
        /// </value>
        public bool BooleanInfo { get; }

        /// <summary>
        /// Initializes a new instance of the <see cref="DataImporterException"/> class.
        /// </summary>
        /// <param name="msg">The MSG.</param>
        /// <param name="stringInfo">The string information.</param>
        /// <param name="booleanInfo">if set to <c>true</c> [boolean information].</param>
        public DataImporterException(string msg, string stringInfo, bool booleanInfo)
            : this(msg)
        {
            // Set after chaining to the message constructor, so Message can append them.
            this.StringInfo = stringInfo;
            this.BooleanInfo = booleanInfo;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DataImporterException"/> class.
        /// </summary>
        /// <param name="msg">The MSG.</param>
        /// <param name="inner">The inner.</param>
        /// <param name="stringInfo">The string information.</param>
        /// <param name="booleanInfo">if set to <c>true</c> [boolean information].</param>
        public DataImporterException(string msg, Exception inner, string stringInfo, bool booleanInfo)
            : this(msg, inner)
        {
            this.StringInfo = stringInfo;
            this.BooleanInfo = booleanInfo;
        }

        /// <summary>
        /// When overridden in a derived class, retrieves information about the exception and handles exceptions.
        /// </summary>
        /// <param name="info">All relevant information about the exception.</param>
        /// <param name="context">A string containing information on the source.</param>
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // StringInfo may be null; these keys must stay identical to the ones read in the
            // serialization constructor.
            info.AddValue("StringInfo", this.StringInfo);
            info.AddValue("BooleanInfo", this.BooleanInfo);
            // The base call adds the message and the other standard exception fields alongside the
            // two values above.
            base.GetObjectData(info, context);
        }

        /// <summary>
        /// Gets a message that describes the current exception.
        /// </summary>
        /// <returns>
        /// The error message that explains the reason for the exception, or an empty string ("").
        /// </returns>
        public override string Message
        {
            get
            {
                var returnValue = base.Message;
                // Without StringInfo, only the base message is returned and BooleanInfo is not
                // shown.
                if (this.StringInfo != null)
                {
                    // Appended as "name = value" on a new line, e.g. message "Serializing fault",
                    // StringInfo "DataImporter", true gives "Serializing fault", newline,
                    // "DataImporter = True".
                    returnValue += System.Environment.NewLine + this.StringInfo + " = " + this.BooleanInfo;
                }

                return returnValue;
            }
        }
    }
}
