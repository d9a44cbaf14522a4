using System;

namespace Config
{
    /// <summary>
    /// Holds up to 15 relay entries addressed by index.
    /// </summary>
    [Serializable()]
    public class RelaisData 
    {
        public RelaisData()
        {
            // GetUpperBound returns 14, so this loop fills indices 0..14.
            for (int i = 0; i <= mRelaisArray.GetUpperBound(0); i++)
            {
                mRelaisArray[i] = new Relais();
            }
        }

        /// <summary>
        /// Only indices up to 14 are served, and any higher index returns null. setRelais uses the
        /// same limit and silently ignores indices above it.
        /// </summary>
        public Relais getRelais(int relaisnr)
        {
            if (relaisnr <= mRelaisArray.GetUpperBound(0))
            {
                return mRelaisArray[relaisnr];
            }
            return null;
        }

        public void setRelais(int relaisnr, Relais relais)
        {
            if (relaisnr <= mRelaisArray.GetUpperBound(0))
            {
                mRelaisArray[relaisnr] = relais;
            }
        }

        /// <summary>
        /// Gives relays 0..10 one bit each. The entries must already exist, as the constructor
        /// leaves them.
        /// </summary>
        public void initRelais()
        {
            mRelaisArray[0].relaiskonfig = 0x80;
            mRelaisArray[1].relaiskonfig = 0x02;
            mRelaisArray[2].relaiskonfig = 0x04;
            mRelaisArray[3].relaiskonfig = 0x08;

            mRelaisArray[4].relaiskonfig = 0x40;
            mRelaisArray[5].relaiskonfig = 0x4000;

            mRelaisArray[6].relaiskonfig = 0x100;
            mRelaisArray[7].relaiskonfig = 0x200;

            mRelaisArray[8].relaiskonfig = 0x400;
            mRelaisArray[9].relaiskonfig = 0x2000;

            mRelaisArray[10].relaiskonfig = 0x10000;
        }

        private const int MAXRELAIS = 15;
        private Relais[] mRelaisArray = new Relais[MAXRELAIS];
    }
}
