/*
 * Keeps a raw sensor activation byte plus two per-sensor values. resultGetSensorAct derives those
 * two values from a packed integer, taking the high nibble for sensor 2 and the low nibble for
 * sensor 1.
 */
using System;

namespace Config
{
    [Serializable()]
    public class SensorActData
    {
        public byte SensorActiv
        {
            get { return m_sensoract; }
            set { m_sensoract = value; }  
        }

        /// <summary>
        /// Only nibble values 0 to 2 are recognized, and any other nibble leaves that sensor's
        /// value unchanged. For example, 0x21 sets sensor 2 to 2 and sensor 1 to 1, while 0x35
        /// changes neither. m_sensoract itself is not updated.
        /// </summary>
        public void resultGetSensorAct(int sensoract)
        {
            switch (sensoract & 0xF0)
            {
                case 0x00:
                    this.Sens2Active = 0;
                    break;
                case 0x10:
                    this.Sens2Active = 1;
                    break;
                case 0x20:
                    this.Sens2Active = 2;
                    break;
            }
            switch (sensoract & 0x0F)
            {
                case 0x00:
                    this.Sens1Active = 0;
                    break;
                case 0x01:
                    this.Sens1Active = 1;
                    break;
                case 0x02:
                    this.Sens1Active = 2;
                    break;
            }
        }

        public byte SensAct1
        {
            get
            {
                return Sens1Active;
            }
            set
            {
                Sens1Active = value;
            }
        }

        public byte SensAct2
        {
            get 
            {
                return Sens2Active;
            }
            set 
            {
                Sens2Active = value;
            }
        }

        /// <summary>
        /// Both values start at 1, matching the default raw byte 0x11 split into its two nibbles.
        /// </summary>
        private byte Sens1Active = 1;
        private byte Sens2Active = 1;
        private byte m_sensoract = 0x11;
    }
}
