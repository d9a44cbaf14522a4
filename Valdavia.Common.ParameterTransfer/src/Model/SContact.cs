/*
 * Four contact strings in a serializable struct; each is null until set.
 */
using System;

namespace Valdavia.Common.ParameterTransfer.Model
{
    [Serializable]
    public struct SContact
    {
        public string Address;
        public string CompanyName;
        public string Location;
        public string PhoneNumber;
    }
}
