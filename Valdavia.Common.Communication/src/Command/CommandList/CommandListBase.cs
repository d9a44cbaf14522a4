namespace Valdavia.Common.Communication.Command.CommandList
{
    /// <summary>
    /// A list of commands whose CommandPairSet properties share one code.
    /// </summary>
    public abstract class CommandListBase
    {
        public abstract byte GetValue();
    }
}
