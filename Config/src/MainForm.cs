/*
 * Holds the full set of configuration objects for one project, each starting with its own
 * constructor's defaults, and OpenProject replaces them from a saved file. Persistent.loadObject
 * reads the file as one ArrayList with fixed positions. Positions 0–3 hold the smoke-sensor
 * objects and 4–7 the airflow objects. Positions 8–17 hold the remaining settings, but only in
 * files with more than eight entries. A slot is taken only when its runtime type matches, and
 * afterwards any smoke-sensor object whose al2_empf is 0 gets its al2 values reset.
 */
using System;
using System.Runtime.Serialization.Formatters.Binary;
using System.Collections;


namespace Config
{
    /// <summary>
    /// Properties with private setters can only be replaced inside OpenProject. SpeedData and
    /// RelaisData also have public setters.
    /// </summary>
    public class MainForm
    {
        /// <summary>
        /// The sensor numbers 0 to 3 given here match the list positions 0 to 3 from which
        /// OpenProject reads these objects.
        /// </summary>
        public Rauchmelder SmokeSensorCh1Day { get; private set; } = new Rauchmelder(0);
        public Rauchmelder SmokeSensorCh1Night { get; private set; } = new Rauchmelder(1);
        public Rauchmelder SmokeSensorCh2Day { get; private set; } = new Rauchmelder(2);
        public Rauchmelder SmokeSensorCh2Night { get; private set; } = new Rauchmelder(3);
        /// <summary>
        /// Airflow numbers 0 to 3 correspond to list positions 4 to 7 in a loaded project.
        /// </summary>
        public Luftstrom Airflow1Day { get; private set; } = new Luftstrom(0);
        public Luftstrom Airflow1Night { get; private set; } = new Luftstrom(1);
        public Luftstrom Airflow2Day { get; private set; } = new Luftstrom(2);
        public Luftstrom Airflow2Night { get; private set; } = new Luftstrom(3);
        public ZeitsteuerungData DayNightContrlolData { get; private set; } = new ZeitsteuerungData();
        public AutolearningData AutolearningData { get; private set; } = new AutolearningData();
        public AlgEinstellungenData GeneralSettingsData { get; private set; } = new AlgEinstellungenData();
        public SpeedData SpeedData { get; set; } = new SpeedData();
        public SensorActData SensorActivationData { get; private set; } = new SensorActData();
        public SensorBetriebsartData SensorOperatingModeData { get; private set; } = new SensorBetriebsartData();
        public EventConfigData EventMemorySettingsData { get; private set; } = new EventConfigData();
        public ProjText ProjectText { get; private set; } = new ProjText();
        /// <summary>
        /// This field has no accessor, so OpenProject is the only code that replaces it.
        /// </summary>
        private ProjectData mProjectData = new ProjectData();
        public RelaisData RelaisData { get; set; } = new RelaisData();

        /// <summary>
        /// Returns true when the file holds eight or fewer entries and false when it holds more.
        /// Any failure is rethrown as a new Exception with no message or inner exception, including
        /// a missing file or a list with fewer than eight entries. Assignments already made are not
        /// undone, so a failure partway through leaves a mix of loaded and previous objects.
        /// </summary>
        public Boolean OpenProject(String fileName)
        {
            Boolean altesProjekt = true;
            // This list exists only to satisfy the ref parameter, and loadObject replaces it with
            // the deserialized list.
            System.Collections.ArrayList arrList = new System.Collections.ArrayList();
            try
            {
                Persistent.loadObject(fileName, ref arrList);
                // The is check is false for null or for a different type, so the current object is
                // kept in either case.
                if (arrList[0] is Rauchmelder)
                {
                    this.SmokeSensorCh1Day = (Rauchmelder)arrList[0];
                }
                if (arrList[1] is Rauchmelder)
                {
                    this.SmokeSensorCh1Night = (Rauchmelder)arrList[1];
                }
                if (arrList[2] is Rauchmelder)
                {
                    this.SmokeSensorCh2Day = (Rauchmelder)arrList[2];
                }
                if (arrList[3] is Rauchmelder)
                {
                    this.SmokeSensorCh2Night = (Rauchmelder)arrList[3];
                }
                if (arrList[4] is Luftstrom)
                {
                    this.Airflow1Day = (Luftstrom)arrList[4];
                }
                if (arrList[5] is Luftstrom)
                {
                    this.Airflow1Night = (Luftstrom)arrList[5];
                }
                if (arrList[6] is Luftstrom)
                {
                    this.Airflow2Day = (Luftstrom)arrList[6];
                }
                if (arrList[7] is Luftstrom)
                {
                    this.Airflow2Night = (Luftstrom)arrList[7];
                }
                // More than eight entries means the longer layout, which is read up to index 17. A
                // list of 9 to 17 entries makes a later index throw, and the catch turns that into
                // an Exception.
                if (arrList.Count > 8)
                {
                    altesProjekt = false;
                    if (arrList[8] is ProjText)
                    {
                        this.ProjectText = (ProjText)arrList[8];
                    }
                    if (arrList[9] is SpeedData)
                    {
                        this.SpeedData = (SpeedData)arrList[9];
                    }
                    if (arrList[10] is SensorActData)
                    {
                        this.SensorActivationData = (SensorActData)arrList[10];
                    }
                    if (arrList[11] is AutolearningData)
                    {
                        this.AutolearningData = (AutolearningData)arrList[11];
                    }
                    if (arrList[12] is AlgEinstellungenData)
                    {
                        this.GeneralSettingsData = (AlgEinstellungenData)arrList[12];
                    }
                    if (arrList[13] is ZeitsteuerungData)
                    {
                        this.DayNightContrlolData = (ZeitsteuerungData)arrList[13];
                    }
                    if (arrList[14] is SensorBetriebsartData)
                    {
                        this.SensorOperatingModeData = (SensorBetriebsartData)arrList[14];
                    }
                    if (arrList[15] is RelaisData)
                    {
                        this.RelaisData = (RelaisData)arrList[15];
                    }
                    if (arrList[16] is ProjectData)
                    {
                        this.mProjectData = (ProjectData)arrList[16];
                    }
                    if (arrList[17] is EventConfigData)
                    {
                        this.EventMemorySettingsData = (EventConfigData)arrList[17];
                    }

                }
                // When al2_empf is 0, all five al2 values are reset to the same defaults the
                // Rauchmelder constructor uses: 1000, 0, 1, 20 and 2. If al2_empf is nonzero, the
                // other four values stay as loaded. The same check repeats for the other three
                // sensors.
                if (this.SmokeSensorCh1Day.al2_empf == 0)
                {
                    SmokeSensorCh1Day.al2_empf = 1000;
                    SmokeSensorCh1Day.al2_aktivierung = 0;
                    SmokeSensorCh1Day.al2_selbsthaltung = 1;
                    SmokeSensorCh1Day.al2_spuelzeit = 20;
                    SmokeSensorCh1Day.al2_verz = 2;
                }
                if (this.SmokeSensorCh1Night.al2_empf == 0)
                {
                    SmokeSensorCh1Night.al2_empf = 1000;
                    SmokeSensorCh1Night.al2_aktivierung = 0;
                    SmokeSensorCh1Night.al2_selbsthaltung = 1;
                    SmokeSensorCh1Night.al2_spuelzeit = 20;
                    SmokeSensorCh1Night.al2_verz = 2;
                }
                if (this.SmokeSensorCh2Day.al2_empf == 0)
                {
                    SmokeSensorCh2Day.al2_empf = 1000;
                    SmokeSensorCh2Day.al2_aktivierung = 0;
                    SmokeSensorCh2Day.al2_selbsthaltung = 1;
                    SmokeSensorCh2Day.al2_spuelzeit = 20;
                    SmokeSensorCh2Day.al2_verz = 2;
                }
                if (this.SmokeSensorCh2Night.al2_empf == 0)
                {
                    SmokeSensorCh2Night.al2_empf = 1000;
                    SmokeSensorCh2Night.al2_aktivierung = 0;
                    SmokeSensorCh2Night.al2_selbsthaltung = 1;
                    SmokeSensorCh2Night.al2_spuelzeit = 20;
                    SmokeSensorCh2Night.al2_verz = 2;
                }
            }
            catch
            {
                throw new Exception();
            }
            return altesProjekt;
        }


    }
}
