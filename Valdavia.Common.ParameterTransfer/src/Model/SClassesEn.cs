/*
 * Eight doubles, A1 through G, in a serializable struct; assignment copies all of them, and
 * defaults are zero.
 */
using System;

namespace Valdavia.Common.ParameterTransfer.Model
{
    [Serializable]
    public struct SClassesEn
    {
        public double A1;//1
        public double A2;//2
        public double B;//3
        public double C;//4
        public double D;//5
        public double E;//6
        public double F;//7
        public double G;//8
    }
}
