/*
 * Event data carrying name and version pairs, added one at a time through AddVersion to the list
 * the constructor creates.
 */
using System;
using System.Collections.Generic;
namespace Dortatro.Scope.Common.Library
{
    public class AboutBoxEventArgs : EventArgs
    {
        public AboutBoxEventArgs()
        {
            this.m_data = new List<Versions>();
        }

        private List<Versions> m_data = null;
        public List<Versions> AboutData
        {
            get { return this.m_data; }
            // Assigning null here makes a later AddVersion throw, because AddVersion adds without
            // a check.
            set { this.m_data = value; }
        }

        public void AddVersion(Versions value)
        {
            this.m_data.Add(value);
        }

        public struct Versions
        {
            public string m_name;
            public string m_version;

            public Versions(string name, string version)
            {
                this.m_name = name;
                this.m_version = version;
            }
        }
    }
}
