using System;

namespace Valdavia.Common.Communication.Command
{
    /// <summary>
    /// The four bytes that name a command in a telegram.
    /// </summary>
    public class CommandPair
    {
        private readonly byte[] _bytes;

        public CommandPair(byte first, byte second, byte third, byte fourth)
        {
            _bytes = new[] { first, second, third, fourth };
        }

        public override string ToString()
        {
            return BitConverter.ToString(_bytes);
        }
    }
}
