using Valdavia.Common.Communication.Exceptions;

namespace Valdavia.Common.Communication.Telegram
{
    /// <summary>
    /// A device's reply: its data and its result. IsValid stays false until Validate is called.
    /// </summary>
    public class TelegramResponse
    {
        public TelegramResponse(byte[] data, EResultId result)
        {
            Data = data;
            Result = result;
        }

        public byte[] Data { get; }

        public EResultId Result { get; }

        public bool IsValid { get; private set; }

        /// <summary>
        /// Sets IsValid from the result (Ok); with throwIfInvalid, a reply that is not valid throws
        /// TelegramResultException.
        /// </summary>
        public void Validate(bool throwIfInvalid = false)
        {
            IsValid = Result == EResultId.Ok;
            if (throwIfInvalid && !IsValid)
            {
                throw new TelegramResultException("The device did not accept the telegram.", "Result: " + Result);
            }
        }
    }
}
