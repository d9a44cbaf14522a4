/*
 * Settings record for one airflow monitor, identified by the number passed to the constructor.
 * MainForm creates four of them, numbered 0 to 3 for channel 1 and 2 by day and by night. The
 * properties map straight to fields with no validation, and two helpers render the deviation
 * limits as decimal text.
 */
using System;


namespace Config
{
    [Serializable()]
    public class Luftstrom 
    {
        /// <summary>
        /// As a const, this value is not an instance field and is not serialized, so saved files
        /// never carry or override it.
        /// </summary>
        private const byte TGMLAENGE = 14;  

        /// <summary>
        /// The constructor never assigns m_programm, so it starts at 0.
        /// </summary>
        public Luftstrom(byte meldernummer)
        {
            m_meldernummer = meldernummer;

            m_posAbw = 20;
            m_negAbw = 20;
            m_posAbwSelbsthaltung = 1;
            m_negAbwSelbsthaltung = 1;
            // Verz is an int rather than a byte because its default of 300 exceeds the byte range
            // of 0 to 255.
            m_verz = 300;
            m_mittelwert = 20;
        }

        public byte posAbw
        {
            get { return m_posAbw; }
            set { m_posAbw = value; }
        }

        /// <summary>
        /// Convert.ToString on a byte yields plain decimal digits, for example 20 becomes "20".
        /// </summary>
        public String posAbwAsString()
        {
            return Convert.ToString(m_posAbw);
        }

        public byte ShPosAbw
        {
            get { return m_posAbwSelbsthaltung; }
            set { m_posAbwSelbsthaltung = value; }
        }

        public byte negAbw
        {
            get { return m_negAbw; }
            set { m_negAbw = value; }
        }

        public String negAbwAsString()
        {
            return Convert.ToString(m_negAbw);
        }

        public byte ShNegAbw
        {
            get { return m_negAbwSelbsthaltung; }
            set { m_negAbwSelbsthaltung = value; }
        }

        public int Verz
        {
            get { return m_verz; }
            set { m_verz = value; }
        }

        public byte mittelwert
        {
            get { return m_mittelwert; }
            set { m_mittelwert = value; }
        }

        public byte melder
        {
            get { return m_meldernummer; }
            set { m_meldernummer = value; }
        }

        public byte program
        {
            get { return m_programm; }
            set { m_programm = value; }
        }

        /// <summary>
        /// This property is read-only and always returns the constant 14.
        /// </summary>
        public byte tgmlaenge
        {
            get { return TGMLAENGE; }
        }

        private byte m_programm;
        private byte m_meldernummer;
        private byte m_posAbw;
        private byte m_posAbwSelbsthaltung;
        private byte m_negAbw;
        private byte m_negAbwSelbsthaltung;
        private int m_verz;
        private byte m_mittelwert;
    }
}
