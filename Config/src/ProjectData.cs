/*
 * Stores 128 general-purpose configuration bytes addressed by index. Indices above 127 read as 0,
 * and writes to them are ignored. The class has no access modifier, so it is internal to this
 * assembly.
 */
using System;

namespace Config
{
    [Serializable()]
    class ProjectData
    {
        /// <summary>
        /// With no constructor, all 128 bytes start at 0.
        /// </summary>
        private byte[] m_konfig = new byte[128];

        internal byte getProjectData(int ident)
        {
            if (ident <= m_konfig.GetUpperBound(0))
            {
                return m_konfig[ident];
            }
            return 0;
        }

        internal void setProjectData(int ident, byte value)
        {
            if (ident <= m_konfig.GetUpperBound(0))
            {
                m_konfig[ident] = value;
            }
        }

    }
}
