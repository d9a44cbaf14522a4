/*
 * Holds one 32-bit relay configuration value and writes it into a byte buffer as four bytes, least
 * significant first.
 */
using System;

namespace Config
{
    [Serializable()]
    public class Relais
    {

        public uint relaiskonfig
        {
            get { return uikonfig; }
            set { uikonfig = value; }
        }

        /// <summary>
        /// For example, 0x00014000 written at start 4 gives data[4]=0x00, data[5]=0x40,
        /// data[6]=0x01 and data[7]=0x00. The buffer must have at least start+4 bytes.
        /// </summary>
        public void getRelaisData(ref byte[] data, byte start)
        {

            uihelp = uikonfig;
            data[start] = (byte)uihelp;
            uihelp >>= 8;
            data[start + 1] = (byte)uihelp;
            uihelp >>= 8;
            data[start + 2] = (byte)uihelp;
            uihelp >>= 8;
            data[start + 3] = (byte)uihelp;

        }

        private uint uikonfig;
        private uint uihelp;
    }
}
