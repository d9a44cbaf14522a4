/*
 * Holds two operating-mode bytes, one per sensor. With no constructor both start at 0, and the
 * setters accept any byte.
 */
using System;

namespace Config
{
    [Serializable()]
    public class SensorBetriebsartData
    {
        public byte Betriebsart1
        {
            get { return betriebsart1; }
            set { betriebsart1 = value; }
        }
        public byte Betriebsart2
        {
            get { return betriebsart2; }
            set { betriebsart2 = value; }
        }

        private byte betriebsart1;
        private byte betriebsart2;
    }
}
