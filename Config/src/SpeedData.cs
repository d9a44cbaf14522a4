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
        /// Maps fan levels 0..4 to the Roman numerals I..V, so the default level 2 gives "III". Any
        /// other value gives an empty string.
        /// </summary>
        public String GetLevelTxt()
        {
            String GetLevelTxt = "";
            switch (m_fanLevel)
            {
                case 0:
                    GetLevelTxt = "I";
                    break;
                case 1:
                    GetLevelTxt = "II";
                    break;
                case 2:
                    GetLevelTxt = "III";
                    break;
                case 3:
                    GetLevelTxt = "IV";
                    break;
                case 4:
                    GetLevelTxt = "V";
                    break;
            }
            return GetLevelTxt;
        }

        private byte m_fanLevel;
    }
}
