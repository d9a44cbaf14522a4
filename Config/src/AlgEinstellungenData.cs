/*
 * Holds thirteen general settings as one serializable object, each stored as a single byte. Each
 * public property reads and writes one private field with no range check, so any value from 0 to
 * 255 is accepted. MainForm creates one with these defaults. MainForm.OpenProject replaces it only
 * when list position 12 of a loaded project holds this type.
 */
using System;

namespace Config
{
    /// <summary>
    /// BinaryFormatter writes and reads the private fields, so renaming or retyping a field changes
    /// how saved project files map onto this class.
    /// </summary>
    [Serializable()]
    public class AlgEinstellungenData 
    {

        /// <summary>
        /// BinaryFormatter does not run this constructor when it loads an object, so these defaults
        /// only apply to objects created in code. Most settings start at 0. ResetTaste, UhrSt,
        /// AlgSH and MCMInterval start at 1, and Nachheizzeit starts at 2.
        /// </summary>
        public AlgEinstellungenData()
        {
            m_ResTast = 1;
            m_MotStoe = 0;
            m_MotStoeSH = 0;
            m_VoltStoe = 0;
            m_UhrStoe = 1;
            m_AlgVerzHB = 0;
            m_AlgVerzLB = 0;
            m_AlgSH = 1;
            m_SensURres = 0;
            m_MCMPeakMemory = 0;
            m_MCMInterval = 1;
            m_Nachheizzeit = 2;
            m_Features = 0;
        }

        /// <summary>
        /// The setter stores the byte unchanged and applies no mask, so callers decide what each
        /// bit means.
        /// </summary>
        public byte Features
        {
            get { return m_Features; }
            set { m_Features = value; }
        }

        public byte ResetTaste
        {
            get { return m_ResTast; }
            set { m_ResTast = value; }
        }

        public byte MotorSt
        {
            get { return m_MotStoe; }
            set { m_MotStoe = value; }
        }

        public byte MotorStSH
        {
            get { return m_MotStoeSH; }
            set { m_MotStoeSH = value; }
        }

        public byte LowVoltStoe
        {
            get { return m_VoltStoe; }
            set { m_VoltStoe = value; }
        }

        public byte UhrSt
        {
            get { return m_UhrStoe; }
            set { m_UhrStoe = value; }
        }

        /// <summary>
        /// AlgVerzHB and AlgVerzLB are independent bytes that this class never combines, so a
        /// caller working with both must read and write each one.
        /// </summary>
        public byte AlgVerzHB
        {
            get { return m_AlgVerzHB; }
            set { m_AlgVerzHB = value; }
        }

        public byte AlgVerzLB
        {
            get { return m_AlgVerzLB; }
            set { m_AlgVerzLB = value; }
        }

        public byte AlgSH
        {
            get { return m_AlgSH; }
            set { m_AlgSH = value; }
        }

        public byte UrRes
        {
            get { return m_SensURres; }
            set { m_SensURres = value; }
        }

        public byte Nachheizzeit
        {
            get { return m_Nachheizzeit; }
            set { m_Nachheizzeit = value; }
        }

        public byte MCMInterval
        {
            get { return m_MCMInterval; }
            set { m_MCMInterval = value; }
        }

        public byte MCMPeakMemory
        {
            get { return m_MCMPeakMemory; }
            set { m_MCMPeakMemory = value; }
        }

        /// <summary>
        /// The property names differ from these field names, for example ResetTaste reads m_ResTast
        /// and UrRes reads m_SensURres. The field names are what define the serialized layout.
        /// </summary>
        private byte m_ResTast;
        private byte m_MotStoe;
        private byte m_MotStoeSH;
        private byte m_VoltStoe;
        private byte m_UhrStoe;
        private byte m_AlgVerzHB;
        private byte m_AlgVerzLB;
        private byte m_AlgSH;
        private byte m_SensURres;
        private byte m_Nachheizzeit;
        private byte m_MCMInterval;
        private byte m_Features;
        private byte m_MCMPeakMemory;
    }
}
