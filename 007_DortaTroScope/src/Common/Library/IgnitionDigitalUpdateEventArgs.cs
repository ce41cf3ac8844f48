/*
 * Event data carrying an IgnitionDigitalValueList, which stays null until assigned through its
 * settable property.
 */
using System;

namespace Dortatro.Scope.Common.Library
{   
    public class IgnitionDigitalUpdateEventArgs : EventArgs
    {
		private IgnitionDigitalValueList m_ignitionDigitalList;
		public IgnitionDigitalValueList IgnitionDigitalValueList
		{
			get { return m_ignitionDigitalList; }
			set { m_ignitionDigitalList = value; }
		}

        public IgnitionDigitalUpdateEventArgs()
        {
        }      
    }
}
