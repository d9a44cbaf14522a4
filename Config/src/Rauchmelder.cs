/*
 * Settings record for one smoke sensor, numbered by the constructor argument. MainForm keeps four
 * of them, for channel 1 and 2 by day and by night. Each property reads and writes one private
 * field without range checks. After loading, MainForm.OpenProject restores the al2 group to this
 * constructor's values whenever al2_empf is 0.
 */
using System;


namespace Config
{
    [Serializable()]
    public class Rauchmelder 
    {
        /// <summary>
        /// The constructor never assigns m_program, so programmplatz starts at 0. The three FW
        /// bytes also start at 0.
        /// </summary>
        public Rauchmelder(byte meldernummer)
        {
            m_meldernummer = meldernummer;
            m_melderFWhB = 0;
            m_melderFWmB = 0;
            m_melderFWlB = 0;
            m_melderTyp = 3;
            m_merderArt = 1;
            // empf and al2_empf are uint rather than byte because their defaults of 500 and 1000
            // exceed 255.
            m_empf = 500;
            m_alarmverz = 2;
            m_alarmselbsthaltung = 1;
            m_mittelwert = 4;
            m_verstaubung = 50;
            m_verstaubungselbsthaltung = 1;
            m_verschmutzung = 75;
            m_verschmutzungselbsthaltung = 1;
            m_stoerungverz = 30;
            // v1, v2 and v3 start in ascending order, but the setters do not enforce any ordering
            // between them.
            m_v1 = 3;
            m_v2 = 5;
            m_v3 = 7;
            m_vorsignalverz = 2;
            m_vorsignalselbsthaltung = 0;

            // MainForm.OpenProject repeats these al2 defaults, so a change here must be made there
            // as well.
            m_al2_aktivierung = 0;
            m_al2_empf = 1000;
            m_al2_verz = 2;
            m_al2_selbsthaltung = 1;
            m_al2_spuelzeit = 20;
            m_kaskadierung = 0;
        }

        /// <summary>
        /// The setter accepts any uint including 0. OpenProject only treats 0 specially in
        /// al2_empf, not in empf.
        /// </summary>
        public uint empf
        {
            get { return m_empf; }
            set { m_empf = value; }
        }

        public byte mittelwert
        {
            get { return m_mittelwert; }
            set { m_mittelwert = value; }
        }
        public byte alarmverz
        {
            get { return m_alarmverz; }
            set { m_alarmverz = value; }
        }

        public byte alarmselbsthaltung
        {
            get { return m_alarmselbsthaltung; }
            set { m_alarmselbsthaltung = value; }
        }

        public byte v3
        {
            get { return m_v3; }
            set { m_v3 = value; }
        }
        public byte v2
        {
            get { return m_v2; }
            set { m_v2 = value; }
        }
        public byte v1
        {
            get { return m_v1; }
            set { m_v1 = value; }
        }
        public byte vorsignalverz
        {
            get { return m_vorsignalverz; }
            set { m_vorsignalverz = value; }
        }
        public byte vorsignalselbsthaltung
        {
            get { return m_vorsignalselbsthaltung; }
            set { m_vorsignalselbsthaltung = value; }
        }
        public byte verstaubung
        {
            get { return m_verstaubung; }
            set { m_verstaubung = value; }
        }

        public byte verstaubungselbsthaltung
        {
            get { return m_verstaubungselbsthaltung; }
            set { m_verstaubungselbsthaltung = value; }
        }
        public byte verschmutzung
        {
            get { return m_verschmutzung; }
            set { m_verschmutzung = value; }
        }

        public byte verschmutzungselbsthaltung
        {
            get { return m_verschmutzungselbsthaltung; }
            set { m_verschmutzungselbsthaltung = value; }
        }

        public byte stoerungsverz
        {
            get { return m_stoerungverz; }
            set { m_stoerungverz = value; }
        }

        public byte melderNummer
        {
            get { return m_meldernummer; }
            set { m_meldernummer = value; }
        }

        public byte melderArt
        {
            get { return m_merderArt; }
            set { m_merderArt = value; }
        }
        public byte melderTyp
        {
            get { return m_melderTyp; }
            set { m_melderTyp = value; }
        }

        /// <summary>
        /// fwLoB, fwMiB and fwHiB are three separate bytes that this class never combines.
        /// </summary>
        public byte fwLoB
        {
            get { return m_melderFWlB; }
            set { m_melderFWlB = value; }
        }
        public byte fwMiB
        {
            get { return m_melderFWmB; }
            set { m_melderFWmB = value; }
        }
        public byte fwHiB
        {
            get { return m_melderFWhB; }
            set { m_melderFWhB = value; }
        }

        public byte programmplatz
        {
            get { return m_program; }
            set { m_program = value; }
        }

        public byte al2_aktivierung
        {
            get { return m_al2_aktivierung; }
            set { m_al2_aktivierung = value; }
        }

        public uint al2_empf
        {
            get { return m_al2_empf; }
            set { m_al2_empf = value; }
        }

        public byte al2_verz
        {
            get { return m_al2_verz; }
            set { m_al2_verz = value; }
        }

        public byte al2_selbsthaltung
        {
            get { return m_al2_selbsthaltung; }
            set { m_al2_selbsthaltung = value; }
        }

        public byte al2_spuelzeit
        {
            get { return m_al2_spuelzeit; }
            set { m_al2_spuelzeit = value; }
        }

        public byte Kaskadierung
        {
            get { return m_kaskadierung; }
            set { m_kaskadierung = value; }
        }

        /// <summary>
        /// The field spelled m_merderArt backs melderArt. Field names, including this spelling,
        /// define the serialized layout, so renaming one changes which stored value it receives.
        /// </summary>
        private byte m_merderArt;
        private byte m_melderTyp;
        private byte m_melderFWhB;
        private byte m_melderFWmB;
        private byte m_melderFWlB;
        private byte m_meldernummer;
        private byte m_program;
        private uint m_empf;
        private byte m_alarmverz;
        private byte m_alarmselbsthaltung;
        private byte m_mittelwert;
        private byte m_v1;
        private byte m_v2;
        private byte m_v3;
        private byte m_vorsignalverz;
        private byte m_vorsignalselbsthaltung;
        private byte m_verschmutzung;
        private byte m_verschmutzungselbsthaltung;
        private byte m_verstaubung;
        private byte m_verstaubungselbsthaltung;
        private byte m_stoerungverz;
        private byte m_al2_aktivierung;
        private uint m_al2_empf;
        private byte m_al2_verz;
        private byte m_al2_selbsthaltung;
        private byte m_al2_spuelzeit;
        private byte m_kaskadierung;
    }
}
