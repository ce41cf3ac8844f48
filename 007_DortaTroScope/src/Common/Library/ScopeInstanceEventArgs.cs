/*
 * Event data carrying one ScopeInstanceType, fixed by the constructor and exposed read-only
 * through the ScopeInstanceType property.
 */
using System;

namespace Dortatro.Scope.Common.Library
{
    #region Events

    public class ScopeInstanceEventArgs : EventArgs
    {
        private ScopeInstanceType m_instanceType;

        public ScopeInstanceEventArgs(ScopeInstanceType instanceType)
        {
            m_instanceType = instanceType;
        }

        public ScopeInstanceType ScopeInstanceType
        {
            get { return m_instanceType; }
        }
    }

    #endregion
}
