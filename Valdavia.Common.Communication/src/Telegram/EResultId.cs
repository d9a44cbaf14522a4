namespace Valdavia.Common.Communication.Telegram
{
    /// <summary>
    /// The result a device answers with; Nok and LOGIC_NOK are one value, NokData and DATA_NOK
    /// another.
    /// </summary>
    public enum EResultId
    {
        Ok,
        LOGIC_NOK,
        DATA_NOK,
        Nok = LOGIC_NOK,
        NokData = DATA_NOK,
    }
}
