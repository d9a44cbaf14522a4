/*
 * Tests how MainForm.OpenProject loads a project file written by BinaryFormatter as an ArrayList,
 * and three of the data classes it fills. OldProject builds the shared eight-entry list: four
 * Rauchmelder, then four Luftstrom. Each test changes that list, saves it to a fresh temporary
 * file with Save, and opens it on a new MainForm. From the indices the tests use, entries 0 to 3
 * go to SmokeSensorCh1Day, Ch1Night, Ch2Day and Ch2Night. Entries 4 and 5 go to Airflow1Day and
 * Airflow1Night.
 */
using System;
using System.Collections;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using Config;
using NUnit.Framework;

namespace Valdavia.Test.Config
{
    [TestFixture]
    public class MainFormTest
    {
        private string _file;

        [SetUp]
        public void CreateFileName()
        {
            // A new GUID name per test keeps tests from reading each other's file; File.Delete in
            // TearDown does not throw when no file was written.
            _file = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".prj");
        }

        [TearDown]
        public void DeleteFile()
        {
            File.Delete(_file);
        }

        private static ArrayList OldProject()
        {
            var list = new ArrayList();
            for (byte i = 0; i < 4; i++)
            {
                // empf = 600 + index, so a loaded value shows which entry reached which property:
                // 603 comes from entry 3.
                list.Add(new Rauchmelder(i) { empf = 600u + i });
            }
            for (byte i = 0; i < 4; i++)
            {
                // Verz = 100 + index within the airflow block, so entry 5 (i = 1) carries 101.
                list.Add(new Luftstrom(i) { Verz = 100 + i });
            }
            return list;
        }

        private void Save(ArrayList list)
        {
            using (var stream = File.Create(_file))
            {
                new BinaryFormatter().Serialize(stream, list);
            }
        }

        [Test]
        public void OpenOldProject()
        {
            Save(OldProject());
            var form = new MainForm();

            // Eight entries are the old layout; here OpenProject is expected to return true.
            Assert.IsTrue(form.OpenProject(_file));
            Assert.AreEqual(603u, form.SmokeSensorCh2Night.empf);
            Assert.AreEqual(101, form.Airflow1Night.Verz);
        }

        [Test]
        public void OpenFullProject()
        {
            var list = OldProject();
            var relais = new RelaisData();
            relais.initRelais();
            var events = new EventConfigData();
            events.setEventKonfig(2, 7);
            // Ten more entries follow the eight, one of them null at index 16; each is later
            // checked on the MainForm property it should fill.
            list.AddRange(new object[]
            {
                new ProjText { Kunde = "Customer" }, new SpeedData { FanLevel = 4 }, new SensorActData { SensAct2 = 2 },
                new AutolearningData { Sicherheit = 3 }, new AlgEinstellungenData { Nachheizzeit = 9 },
                new ZeitsteuerungData { TagH = 7 }, new SensorBetriebsartData { Betriebsart2 = 1 }, relais, null, events
            });
            Save(list);
            var form = new MainForm();

            // With the full eighteen-entry list the test expects OpenProject to return false,
            // while the values below are still expected to be loaded.
            Assert.IsFalse(form.OpenProject(_file));
            Assert.AreEqual("Customer", form.ProjectText.Kunde);
            // FanLevel 4 is expected to read back as "V"; DataClassesComputeTheirValues shows the
            // default as "III" and 5 as "".
            Assert.AreEqual("V", form.SpeedData.GetLevelTxt());
            Assert.AreEqual(2, form.SensorActivationData.SensAct2);
            Assert.AreEqual(3, form.AutolearningData.Sicherheit);
            Assert.AreEqual(9, form.GeneralSettingsData.Nachheizzeit);
            Assert.AreEqual(7, form.DayNightContrlolData.TagH);
            Assert.AreEqual(1, form.SensorOperatingModeData.Betriebsart2);
            Assert.AreEqual(0x4000u, form.RelaisData.getRelais(5).relaiskonfig);
            Assert.AreEqual(7, form.EventMemorySettingsData.getEventKonfig(2));
        }

        [Test]
        public void ZeroSecondAlarmSensitivityGetsDefaults()
        {
            var list = OldProject();
            var sensor = (Rauchmelder)list[2];
            // An al2_empf of 0 is expected to bring in 1000, 2 and 20, so the 9s set below are
            // replaced too; entry 3's 1500 is kept.
            sensor.al2_empf = 0;
            sensor.al2_verz = 9;
            sensor.al2_spuelzeit = 9;
            ((Rauchmelder)list[3]).al2_empf = 1500;
            Save(list);
            var form = new MainForm();

            form.OpenProject(_file);

            Assert.AreEqual(1000u, form.SmokeSensorCh2Day.al2_empf);
            Assert.AreEqual(2, form.SmokeSensorCh2Day.al2_verz);
            Assert.AreEqual(20, form.SmokeSensorCh2Day.al2_spuelzeit);
            Assert.AreEqual(1500u, form.SmokeSensorCh2Night.al2_empf);
        }

        [Test]
        public void EntryOfWrongTypeLeavesCurrentObject()
        {
            var list = OldProject();
            // Swapping types at indices 0 and 4 checks that a wrong-typed entry leaves the
            // existing object in place (AreSame, not just equal values), while entry 1 still
            // loads.
            list[0] = new Luftstrom(9);
            list[4] = new Rauchmelder(9);
            Save(list);
            var form = new MainForm();
            var sensor = form.SmokeSensorCh1Day;
            var airflow = form.Airflow1Day;

            form.OpenProject(_file);

            Assert.AreSame(sensor, form.SmokeSensorCh1Day);
            Assert.AreSame(airflow, form.Airflow1Day);
            Assert.AreEqual(601u, form.SmokeSensorCh1Night.empf);
        }

        [Test]
        public void UnloadableProjectRaisesException()
        {
            var form = new MainForm();
            // Assert.Throws matches the exact type, so OpenProject must throw System.Exception
            // itself; the first call comes before any file has been saved.
            Assert.Throws<Exception>(() => form.OpenProject(_file));

            var tooShort = OldProject();
            tooShort.Add(new ProjText());
            Save(tooShort);
            Assert.Throws<Exception>(() => form.OpenProject(_file));

            var foreign = OldProject();
            foreign.Add(new Version(1, 2));
            Save(foreign);
            Assert.Throws<Exception>(() => form.OpenProject(_file));
        }

        [Test]
        public void DataClassesComputeTheirValues()
        {
            var relais = new RelaisData();
            relais.initRelais();
            var data = new byte[6];
            // Offset 1 places the relay's bytes after data[0]; the expected array has only data[3]
            // set.
            relais.getRelais(10).getRelaisData(ref data, 1);
            CollectionAssert.AreEqual(new byte[] { 0, 0x00, 0x00, 0x01, 0x00, 0 }, data);
            Assert.IsNotNull(relais.getRelais(14));

            var sensors = new SensorActData();
            // 0x20 is expected to give SensAct2 = 2 and 0x13 to give SensAct2 = 1, with SensAct1 =
            // 0 both times.
            sensors.resultGetSensorAct(0x20);
            Assert.AreEqual(2, sensors.SensAct2);
            Assert.AreEqual(0, sensors.SensAct1);
            sensors.resultGetSensorAct(0x13);
            Assert.AreEqual(1, sensors.SensAct2);
            Assert.AreEqual(0, sensors.SensAct1);

            var speed = new SpeedData();
            Assert.AreEqual("III", speed.GetLevelTxt());
            speed.FanLevel = 5;
            Assert.AreEqual("", speed.GetLevelTxt());
        }
    }
}
