/*
 * Holds ten byte-valued settings as a serializable record, each property mapping directly to one
 * private field with no validation. MainForm takes it from list position 11 of a loaded project.
 */
using System;


namespace Config
{
    [Serializable()]
    public class AutolearningData 
    {
        /// <summary>
        /// If each Hi/Lo pair is read as the high and low byte of one 16-bit value, BeoZeit starts
        /// at 0x10E0, which is 4320, and VerZeit starts at 0. Sicherheit starts at 0x0F, and State
        /// and the four Rauch bytes start at 0.
        /// </summary>
        public AutolearningData()
        {
            m_state = 0;
            m_BeoZeitHiByte = 0x10;
            m_BeoZeitLoByte = 0xE0;
            m_Sicherheit = 0xF;
            m_VerZeitHiByte = 0x00;
            m_VerZeitLoByte = 0x00;
            m_RauchM1T = 0;
            m_RauchM1N = 0;
            m_RauchM2T = 0;
            m_RauchM2N = 0;
        }

        public byte State
        {
            get { return m_state; }
            set { m_state = value; }
        }

        /// <summary>
        /// The Hi and Lo halves are set independently, so a caller changing the pair as a whole
        /// must write both. Writing only one leaves a mix of old and new halves.
        /// </summary>
        public byte BeoZeitHiB
        {
            get { return m_BeoZeitHiByte; }
            set { m_BeoZeitHiByte = value; }
        }

        public byte BeoZeitLoB
        {
            get { return m_BeoZeitLoByte; }
            set { m_BeoZeitLoByte = value; }
        }

        public byte Sicherheit
        {
            get { return m_Sicherheit; }
            set { m_Sicherheit = value; }
        }

        public byte VerZeitHiB
        {
            get { return m_VerZeitHiByte; }
            set { m_VerZeitHiByte = value; }
        }

        public byte VerZeitLoB
        {
            get { return m_VerZeitLoByte; }
            set { m_VerZeitLoByte = value; }
        }

        public byte RauchM1T
        {
            get { return m_RauchM1T; }
            set { m_RauchM1T = value; }
        }

        public byte RauchM1N
        {
            get { return m_RauchM1N; }
            set { m_RauchM1N = value; }
        }

        public byte RauchM2T
        {
            get { return m_RauchM2T; }
            set { m_RauchM2T = value; }
        }

        public byte RauchM2N
        {
            get { return m_RauchM2N; }
            set { m_RauchM2N = value; }
        }

        /// <summary>
        /// These field names, not the property names, make up the serialized form that saved
        /// projects are matched against.
        /// </summary>
        private byte m_state;
        private byte m_BeoZeitHiByte;
        private byte m_BeoZeitLoByte;
        private byte m_Sicherheit;
        private byte m_VerZeitHiByte;
        private byte m_VerZeitLoByte;
        private byte m_RauchM1T;
        private byte m_RauchM1N;
        private byte m_RauchM2T;
        private byte m_RauchM2N;
    }
}
