/*
 * Keeps sixteen event configuration bytes in a fixed array addressed by index. The CONFIG enum
 * names the first two slots.
 */
using System;


namespace Config
{
    [Serializable()]
    public class EventConfigData 
    {
        /// <summary>
        /// The enum values are used directly as indices into m_konfig.
        /// </summary>
        public enum CONFIG : int
        {
            RESET = 0,
            VORSIGNAL = 1
        }

        /// <summary>
        /// The other fourteen slots stay 0 because a new byte array is zero-filled.
        /// </summary>
        public EventConfigData()
        {
            m_konfig[(int)CONFIG.RESET] = 0;
            m_konfig[(int)CONFIG.VORSIGNAL] = 0xff;
        }

        /// <summary>
        /// Indices 0 to 15 return the stored byte, and any larger index returns 0.
        /// </summary>
        public byte getEventKonfig(int ident)
        {
            if (ident <= m_konfig.GetUpperBound(0))
            {
                return m_konfig[ident];
            }
            return 0;
        }

        /// <summary>
        /// A write to an index above 15 is ignored without error.
        /// </summary>
        public void setEventKonfig(int ident, byte value)
        {
            if (ident <= m_konfig.GetUpperBound(0))
            {
                m_konfig[ident] = value;
            }
        }

        private byte[] m_konfig = new byte[16];
    }
}
