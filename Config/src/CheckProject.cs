using System;
using System.Reflection;
using System.Runtime.Serialization;

namespace Config
{
    /// <summary>
    /// Restricts deserialization to the project types below. Any other type that resolves is
    /// rejected with SerializationException.
    /// </summary>
    sealed class CheckProject : SerializationBinder
    {
        private static readonly Type[] ProjectTypes =
        {
            typeof(Rauchmelder),
            typeof(Luftstrom),
            typeof(ProjText),
            typeof(SpeedData),
            typeof(SensorActData),
            typeof(AutolearningData),
            typeof(AlgEinstellungenData),
            typeof(ZeitsteuerungData),
            typeof(SensorBetriebsartData),
            typeof(RelaisData),
            typeof(Relais),
            typeof(Relais[]),
            typeof(ProjectData),
            typeof(EventConfigData)
        };

        public override Type BindToType(string assemblyName, string typeName)
        {
            String s = typeName;
            string[] array = s.Split('.');

            // The Rauchmelder namespace serves as the target namespace for every project type.
            // ArrayList is the container type and keeps its own name. Every other name is rebuilt
            // from its second dot-separated segment, so "X.Rauchmelder" resolves to the
            // Rauchmelder type in this assembly.
            if (typeName != "System.Collections.ArrayList")
            {
                s = typeof(Rauchmelder).Namespace + "." + array[1];
            }

            String executingAssemblyName = Assembly.GetExecutingAssembly().FullName;

            Type result = Type.GetType(String.Format("{0}, {1}", s, executingAssemblyName));
            // A name that does not resolve fails, except for ArrayList, which falls through and
            // returns null.
            if (result == null && typeName != "System.Collections.ArrayList")
            {
                throw new SerializationException();
            }
            if (result != null && Array.IndexOf(ProjectTypes, result) < 0)
            {
                throw new SerializationException();
            }
            return result;
        }

    }
}
