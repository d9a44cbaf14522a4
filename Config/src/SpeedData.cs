/*
 * Stores a fan level as a byte and converts it into a Roman-numeral label. The default level of 2
 * gives "III".
 */
using System;

namespace Config
{
    [Serializable()]
    public class SpeedData 
    {
        public SpeedData()
        {
            m_fanLevel = 2;
        }

        public byte FanLevel
        {
            get   { return m_fanLevel; }
            set   { m_fanLevel = value;}
        }

        /// <summary>
        /// The label is one higher than the stored number, so 0 gives "I" and 4 gives "V". Any
        /// value above 4 falls through every case and returns an empty string.
        /// </summary>
        public String GetLevelTxt()
        {
            String levelTxt = "";
            switch (m_fanLevel)
            {
                case 0:
                    levelTxt = "I";
                    break;
                case 1:
                    levelTxt = "II";
                    break;
                case 2:
                    levelTxt = "III";
                    break;
                case 3:
                    levelTxt = "IV";
                    break;
                case 4:
                    levelTxt = "V";
                    break;
            }
            return levelTxt;
        }

        private byte m_fanLevel;
    }
}
