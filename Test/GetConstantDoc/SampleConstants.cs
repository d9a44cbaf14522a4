namespace Valdavia.Test.GetConstantDoc
{
    /// <summary>
    /// Constants that the GetConstantDoc tests and the README's start command document.
    /// </summary>
    public static class SampleConstants
    {
        /// <summary>Longest pipe in metres.</summary>
        public static int MaxPipeLength => 100;

        /// <summary>Unit of the pressure values.</summary>
        public static string PressureUnit => "Pa";
    }

    /// <summary>
    /// An ordinary class without a static constructor, whose properties are read from an instance.
    /// </summary>
    public class SampleInstanceConstants
    {
        /// <summary>Number of channels.</summary>
        public int ChannelCount => 2;
    }
}
