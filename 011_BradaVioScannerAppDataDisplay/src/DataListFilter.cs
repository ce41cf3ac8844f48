/*
 * Keeps an ordered list of every known item id from a DisplayData source, a visibility flag per
 * id, and a derived list of only the visible ids in that order. Reordering and visibility calls
 * change the ordered list or the flags, then RecreateVisibleSortedList rebuilds the visible list
 * and raises SortingDataChanged. Count, Contains, CopyTo and enumeration read only the visible
 * list. When the source reports a change, the handler pauses rebuilds, adds new ids as visible,
 * drops ids that are gone, then rebuilds once.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace BradaVio.ScannerApp.DataDisplay
{
    public class DataListFilter:ICollection<int>
    {
        public event EventHandler SortingDataChanged;
        /// <summary>
        /// Ordered list of all known ids, hidden ones included; it also serves as the lock object
        /// for the order-changing operations.
        /// </summary>
        List<int> m_sortedDataItemIdList = new List<int>();
        /// <summary>
        /// Only RecreateVisibleSortedList writes this list, and it always rebuilds it from scratch.
        /// </summary>
        List<int> m_visibleSortedIdList = new List<int>();
        /// <summary>
        /// Each id in m_sortedDataItemIdList needs an entry here, because RecreateVisibleSortedList
        /// indexes the map directly and throws KeyNotFoundException for a missing key.
        /// </summary>
        Dictionary<int, bool> m_visibilityMap = new Dictionary<int, bool>();
        /// <summary>
        /// While true, the per-item Add and Remove calls skip the rebuild and its event, so a sync
        /// does one rebuild at the end.
        /// </summary>
        bool m_updatesSuspended;
        protected DisplayData m_dataItemsData;

        public DataListFilter(DisplayData dataItemsData)
        {
            m_dataItemsData = dataItemsData;
            m_dataItemsData.DataListItemsChanged += new EventHandler(m_dataItemsData_DataItemListItemsChanged);
        }

        /// <summary>
        /// Example: source ids [1,3] and known ids [1,2] give 3 added as visible and 2 removed,
        /// then one rebuild into [1,3].
        /// </summary>
        void m_dataItemsData_DataItemListItemsChanged(object sender, EventArgs e)
        {
            m_updatesSuspended = true;
            for (int i = 0; i < m_dataItemsData.DataItemIds.Count; i++)
	        {
                if (!m_sortedDataItemIdList.Contains(m_dataItemsData.DataItemIds[i]))
		        {
			        Add (m_dataItemsData.DataItemIds[i]);
		        }
	        }

            // Remove changes m_sortedDataItemIdList, so the loop walks a copy; enumerating the
            // list itself would throw InvalidOperationException.
            List<int> copy = new List<int>();
            copy.AddRange(m_sortedDataItemIdList);
            foreach (int dataItemIdInOriginalList in copy)
            {
                if (!m_dataItemsData.DataItemIds.Contains(dataItemIdInOriginalList))
		        {
			        Remove (dataItemIdInOriginalList);
		        }
	        }
            // Must be cleared before the rebuild, or RecreateVisibleSortedList would return at
            // once.
            m_updatesSuspended = false;
            RecreateVisibleSortedList();
        }

        public void Clear()
        {
            lock (m_sortedDataItemIdList)
            {
                m_sortedDataItemIdList.Clear();
            }
            m_visibilityMap.Clear();
            RecreateVisibleSortedList();
        }

        void RecreateVisibleSortedList()
        {
            if (m_updatesSuspended)
            {
                return;
            }
            m_visibleSortedIdList.Clear();
            foreach (int dataItemId in m_sortedDataItemIdList)
            {
                if (m_visibilityMap[dataItemId])
                {
                    m_visibleSortedIdList.Add(dataItemId);
                }
            }
            // Raised after every rebuild, even when the visible list came out unchanged.
            OnSortingDataChanged();
        }

        public void Swap(int dataItemA, int dataItemB)
        {
            int indexA;
            int indexB;
            lock (m_sortedDataItemIdList)
            {
                // Both ids must be known; IndexOf gives -1 otherwise, and the index assignment
                // then throws ArgumentOutOfRangeException.
                indexA = m_sortedDataItemIdList.IndexOf(dataItemA);
                indexB = m_sortedDataItemIdList.IndexOf(dataItemB);
                m_sortedDataItemIdList[indexA] = dataItemB;
                m_sortedDataItemIdList[indexB] = dataItemA;
            }
            RecreateVisibleSortedList();
        }

        public void Move(int dataItem, int dataItemBefore)
        {
            lock (m_sortedDataItemIdList)
            {
                // Example: [1,2,3,4] with Move(4,2) removes 4 to get [1,2,3], finds 2 at index 1
                // and inserts there, giving [1,4,2,3]. dataItemBefore must be known, or Insert
                // gets -1 and throws.
                m_sortedDataItemIdList.Remove(dataItem);
                m_sortedDataItemIdList.Insert(m_sortedDataItemIdList.IndexOf(dataItemBefore), dataItem);
            }
            RecreateVisibleSortedList();
        }

        protected void OnSortingDataChanged()
        {
            if (SortingDataChanged != null)
            {
                SortingDataChanged(this, EventArgs.Empty);
            }
        }

        public void AlphabeticallySort()
        {
            lock (m_sortedDataItemIdList)
            {
                // Keyed by item name, so names must be unique; Add throws ArgumentException on a
                // repeated name. Values come out in ascending key order.
                System.Collections.Generic.SortedDictionary <string, int> tempSortingCollection = new System.Collections.Generic.SortedDictionary <string, int>();
                foreach (int dataItem in m_sortedDataItemIdList)
                {
                    tempSortingCollection.Add(
                        m_dataItemsData.GetDataItemName(dataItem),
                        dataItem);
                }
                m_sortedDataItemIdList.Clear();
                foreach (int dataItem in tempSortingCollection.Values)
                {
                    m_sortedDataItemIdList.Add(dataItem);
                }
                RecreateVisibleSortedList();
            }
        }
 
        /// <summary>
        /// The base class returns false for every id; subclasses can override it.
        /// </summary>
        public virtual bool IsAlwaysRetrieved(int dataItem)
        {
            return false;
        }

        public virtual void CustomiseListItems()
        {
            int selectedDataItemCounter = 0;
            bool[] previouslyVisible;

            previouslyVisible = new bool[m_sortedDataItemIdList.Count];

            foreach (int dataItem in m_sortedDataItemIdList)
            {
                previouslyVisible[selectedDataItemCounter++] = this.VisibleDataItems.Contains(
                    dataItem);
            }
        }

        /// <summary>
        /// A read-only wrapper over the live list, so it shows later reorders and includes hidden
        /// ids.
        /// </summary>
        public ReadOnlyCollection<int> AllKnownDataItemIds
        {
            get { return m_sortedDataItemIdList.AsReadOnly(); }
        }

        public bool IsDataItemVisible(int dataItemId)
        {
            // Throws KeyNotFoundException for an id that was never added.
            return m_visibilityMap[dataItemId];
        }

        public ICollection<int> VisibleDataItems
        {
            get {
                List<int> result = new List<int>();
                // Order follows the dictionary's key enumeration, not the sorted order, and each
                // call builds a new list.
                foreach (int dataItemId in m_visibilityMap.Keys)
                {
                    if (m_visibilityMap[dataItemId])
                    {
                        result.Add(dataItemId);
                    }
                }
                return result;
            }
            set {
                // Only known ids are updated: every known id not in value becomes hidden, and ids
                // in value that are not known are ignored.
                foreach (int dataItemId in m_sortedDataItemIdList)
                {
                    m_visibilityMap[dataItemId] = value.Contains(dataItemId);
                }
                RecreateVisibleSortedList();
            }
        }

	    public void ShowAllKnownItems ()
	    {
            // Enumerates a copy of the keys, because setting entries while enumerating Keys itself
            // would throw.
            foreach (int dataItemId in new List<int>(m_visibilityMap.Keys))
            {
                m_visibilityMap[dataItemId]=true;
            }
            RecreateVisibleSortedList();
	    }

	    #region ICollection<int> Members

	    public void Add(int item)
	    {
	        lock (m_sortedDataItemIdList)
	        {
	            if (!m_sortedDataItemIdList.Contains(item))
	            {
	                m_sortedDataItemIdList.Add(item);
	            }
	        }
	        m_visibilityMap[item] = true;
	        RecreateVisibleSortedList();
	    }

	    public bool Contains(int item)
	    {
	        // Checks the visible list only, so a known but hidden id returns false.
	        return m_visibleSortedIdList.Contains(item);
	    }

	    public void CopyTo(int[] array, int arrayIndex)
	    {
	        m_visibleSortedIdList.CopyTo(array,arrayIndex);
	    }

	    public int Count
	    {
	        get
	        {
	            return m_visibleSortedIdList.Count;
	        }
	    }

	    public bool IsReadOnly
	    {
	        get
	        {
	            return true;
	        }
	    }

	    public bool Remove(int item)
	    {
            lock (m_sortedDataItemIdList)
            {
                if (m_sortedDataItemIdList.Contains(item))
                {
                    m_sortedDataItemIdList.Remove(item);
                }
            }

            // The result is true only if the id had a visibility entry, meaning it was known.
            bool result = m_visibilityMap.Remove(item);
            RecreateVisibleSortedList();
            return result;
	    }

	    #endregion

	    #region IEnumerable<int> Members

	    public IEnumerator<int> GetEnumerator()
	    {
            return m_visibleSortedIdList.GetEnumerator();
	    }

	    #endregion

	    #region IEnumerable Members

	    System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
	    {
            return m_visibleSortedIdList.GetEnumerator();
	    }

	    #endregion
    }
}
