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
}
