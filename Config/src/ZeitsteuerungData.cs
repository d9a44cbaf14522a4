/*
 * Holds day/night switching settings as a serializable record. They are a control value, a mode,
 * the hour and minute at which day and night start, and a weekend byte. The properties map
 * straight to fields with no range checks.
 */
using System;


namespace Config
{
    [Serializable()]
    public class ZeitsteuerungData 
    {
        /// <summary>
        /// Day starts at 6:00 and night at 20:00. m_Mode is never assigned and stays 0, and Weekend
        /// starts at 0xFF.
        /// </summary>
        public ZeitsteuerungData()
        {
            m_Steuerung = 0;
            m_TagH = 6;
            m_TagM = 0;
            m_NachtH = 20;
            m_NachtM = 0;
            m_weekend = 0xff;
        }

        public int Steuerung
        {
            get { return m_Steuerung; }
            set { m_Steuerung = value; }
        }

        public int Mode
        {
            get { return m_Mode; }
            set { m_Mode = value; }
        }

        /// <summary>
        /// Hours and minutes are plain ints, and nothing limits them to 0–23 or 0–59.
        /// </summary>
        public int TagH
        {
            get { return m_TagH; }
            set { m_TagH = value; }
        }

        public int TagM
        {
            get { return m_TagM; }
            set { m_TagM = value; }
        }

        public int NachtH
        {
            get { return m_NachtH; }
            set { m_NachtH = value; }
        }

        public int NachtM
        {
            get { return m_NachtM; }
            set { m_NachtM = value; }
        }

        public byte Weekend
        {
            get { return m_weekend; }
            set { m_weekend = value; }
        }

        private int m_Steuerung;
        private int m_Mode;
        private int m_TagH;
        private int m_TagM;
        private int m_NachtH;
        private int m_NachtM;
        private byte m_weekend;
    }
}
