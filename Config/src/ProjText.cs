/*
 * Holds eight free-text project fields as a serializable record, each string property mapping to
 * one private field without validation. MainForm takes it from list position 8 of a loaded
 * project.
 */
using System;


namespace Config
{
    [Serializable()]
    public class ProjText
    {
        /// <summary>
        /// Every field starts as an empty string rather than null, so a new object can be read
        /// without null checks. The setters accept null, so this only holds until a caller assigns
        /// null.
        /// </summary>
        public ProjText()
        {
            m_auftNr      = "";
            m_kunde       = "";
            m_proj        = "";
            m_standort    = "";
            m_projBerab   = "";
            m_inbetrDatum = "";
            m_aenderDatum = "";
            m_bem         = "";
        }

        public String AuftragsNr
        {
            get { return m_auftNr; }
            set { m_auftNr = value; }
        }

        public String Kunde
        {
            get { return m_kunde; }
            set { m_kunde = value; }
        }

        public String Projekt
        {
            get { return m_proj; }
            set { m_proj = value; }
        }

        public String Standort
        {
            get { return m_standort; }
            set { m_standort = value; }
        }

        public String ProjBearbeiter
        {
            get { return m_projBerab; }
            set { m_projBerab = value; }
        }

        /// <summary>
        /// The dates are kept as plain strings, and nothing here parses them or checks their
        /// format.
        /// </summary>
        public String InbetriebDatum
        {
            get { return m_inbetrDatum; }
            set { m_inbetrDatum = value; }
        }

        public String AenderDatum
        {
            get { return m_aenderDatum; }
            set { m_aenderDatum = value; }
        }

        public String Bemerkung
        {
            get { return m_bem; }
            set { m_bem = value; }
        }

        /// <summary>
        /// These field names, not the property names, form the serialized layout that saved
        /// projects are matched against.
        /// </summary>
        private String m_auftNr;
        private String m_kunde;
        private String m_proj;
        private String m_standort;
        private String m_projBerab;
        private String m_inbetrDatum;
        private String m_aenderDatum;
        private String m_bem;
    }
}
