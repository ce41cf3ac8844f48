/*
 * Keeps one breadcrumb text list in a static field shared by every instance, and mirrors each
 * change to a host breadcrumb service from ServiceBroker. StartBreadCrumbTrail must run first,
 * because it resets the list to one entry and is the only place the service is looked up. Until
 * then, StepBack and StepForward change only the local list. GetTrailString renders the list for
 * display.
 */
using System;
using System.Collections.Generic;
using System.Text;

using DortaTro.Interfaces.Host;

namespace Dortatro.Scope.Common.Library
{
    public class BreadcrumbTrailManager
    {
        static IBreadcrumbManager m_manager = null;
        private static List<string> m_trail = new List<string>();

        public static List<string> Trail
        {
            get { return BreadcrumbTrailManager.m_trail; }
        }

        public void StartBreadCrumbTrail(Int32 contextkey, String text, string imagekey)
        {
            if (m_manager == null)
            {
                m_manager = (IBreadcrumbManager)ServiceBroker.GetService(typeof(IBreadcrumbManager));
            }

            if (m_trail != null)
            {
                m_trail.Clear();
                m_trail.Add(text);
            }

            if (m_manager != null)
            {
                m_manager.StartBreadCrumbTrail(contextkey, text, imagekey);
            }
        }

        public void StepBack(Int32 contextkey)
        {
            if (m_trail != null && m_trail.Count > 0)
            {
                // Only the last entry is dropped; on an empty list nothing is removed, but the
                // host is still told to step back.
                m_trail.RemoveAt(m_trail.Count - 1);
            }

            if (m_manager != null)
            {
                m_manager.StepBack(contextkey);
            }
        }

        public void StepForward(Int32 contextkey, string text)
        {
            if (m_trail != null)
            {
                m_trail.Add(text);
            }

            if (m_manager != null)
            {
                m_manager.StepForward(contextkey, text);
            }
        }

        public static string GetTrailString(string prefixString, char trailDelimiter)
        {
            StringBuilder trailString = new StringBuilder();

            if (BreadcrumbTrailManager.m_trail != null)
            {
                trailString.Append(prefixString);

                for (int i = 0; i < BreadcrumbTrailManager.m_trail.Count; i++)
                {
                    // Each entry follows the delimiter padded with spaces, e.g. prefix "Home",
                    // delimiter '>' and trail [A, B] give "Home > A > B".
                    trailString.Append(String.Format(" {0} ", trailDelimiter));
                    trailString.Append(BreadcrumbTrailManager.m_trail[i]);
                }
            }

            return trailString.ToString();
        }
    }
}
