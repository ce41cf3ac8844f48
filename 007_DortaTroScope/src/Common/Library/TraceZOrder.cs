using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Dortatro.Scope.Common.Library
{
    /// <summary>
    /// Collection of Traces that specifies the display order and unique attributes of each.
    /// Only add new traces to the end of this enum, when added also to the end of the TraceId CapabilityList
    /// and TraceList collections.  Do not change the order of existing traces
    /// </summary>
    public class TraceZOrder
    {
        #region ATTRIBUTES

        /// <summary>
        /// The last element is drawn topmost. SetTopmost depends on this by moving an id to the
        /// end.
        /// </summary>
        private List<TraceId> m_zorder = new List<TraceId>();

        #endregion

        #region CONSTRUCTORS

        public TraceZOrder(TraceList traceList)
        {
            Initialize(traceList);
        }

        #endregion

        #region PUBLIC PROPERTIES

        /// <summary>
        /// Gets current Z order of TraceId objects
        /// </summary>
        public List<TraceId> ZOrder
        {
            // This returns the live list, not a copy, so changes made by callers alter the draw
            // order directly.
            get { return m_zorder; }
        }

        #endregion

        #region PROTECTED METHODS

        /// <summary>
        /// Initializes the Z order list
        /// </summary>
        /// <param name="traceList">The trace list to get the TraceId objects from</param>
        protected void Initialize(TraceList traceList)
        {
            // A null traceList leaves the order empty.
            m_zorder.Clear();

            if (traceList != null)
            {
                foreach (Trace trace in traceList)
                {
                    m_zorder.Add(trace.Id);
                }
            }

            // intialize z order should be the current trace list's updated order
            m_zorder.Reverse();
        }

        #endregion

        #region PUBLIC METHODS

        /// <summary>
        /// Sets specified trace as topmost in draw order
        /// </summary>
        /// <param name="id">Unique trace id</param>
        public void SetTopmost(TraceId id)
        {
            if (id != null)
            {
                m_zorder.Remove(id);
                m_zorder.Add(id);
            }
        }

        /// <summary>
        /// Makes sure that the trace z order manifest is up to date with the latest traces
        /// </summary>
        /// <param name="traceList">Updated list of configured traces.</param>
        /// <param name="idLastChanged">Id of the last trace to have been modified. For adds the id of the date trace or clones, 
        /// for deletes the id of the "parent" of the deleted trace</param> 
        public void Update(TraceList traceList, TraceId idLastChanged)
        {
            // A null list leaves the current order untouched.
            bool forceInitialize = false;
            if (traceList == null)
            {
                return;
            }

            // The order is rebuilt from the trace list when the counts differ, when a stored id no
            // longer resolves, or when idLastChanged does not resolve. Rebuilding discards any
            // earlier topmost changes.
            if (traceList.Count != m_zorder.Count)
            {
                forceInitialize = true;
            }
            else
            {
                foreach (TraceId zitem in m_zorder)
                {
                    if (traceList[zitem] == null)
                    {
                        forceInitialize = true;
                    }
                }
            }

            if ((idLastChanged != null) && (traceList[idLastChanged] == null))
            {
                forceInitialize = true;
            }

            if (forceInitialize)
            {
                Initialize(traceList);
            }

            // This runs after any rebuild, so the last changed trace always ends up drawn on top.
            if (idLastChanged != null)
            {
                SetTopmost(idLastChanged);
            }
        }

        #endregion

        #region OVERRIDES

        public override string ToString()
        {
            string result = "traceZOrder = [";
            bool firstElem = true;
            foreach (TraceId zId in ZOrder)
            {
                if (!firstElem)
                {
                    result += ",";
                }
                result += zId.Value;
                firstElem = false;
            }
            result += "]";
            return result;
        }

        #endregion
    }
}
