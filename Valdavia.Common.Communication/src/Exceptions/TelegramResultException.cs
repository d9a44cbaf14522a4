using System;

namespace Valdavia.Common.Communication.Exceptions
{
    /// <summary>
    /// A reply whose result is not Ok; the Message carries the message and the detail.
    /// </summary>
    public class TelegramResultException : Exception
    {
        public TelegramResultException(string message, string detail)
            : base(message + Environment.NewLine + detail)
        {
        }
    }
}
