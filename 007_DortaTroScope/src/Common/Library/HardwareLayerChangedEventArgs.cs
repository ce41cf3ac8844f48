/*
 * Event data that carries one ScopeHardwareType value, set by the constructor and exposed
 * read-only.
 */
using System;

namespace Dortatro.Scope.Common.Library
{
	public class HardwareLayerChangedEventArgs : EventArgs
	{
		private ScopeHardwareType m_hardwareType;
		public ScopeHardwareType HardwareType
		{
			get { return m_hardwareType; }
		}

		public HardwareLayerChangedEventArgs(ScopeHardwareType hardwareType)
		{
			m_hardwareType = hardwareType;
		}
	}
}
