using System;
using System.Collections.Generic;

namespace DortaTro.Scanner.Bridge.VinSummary
{
    /// <summary>
    /// A VIN Summary communicates information about a displayed VIN Summary.
    /// </summary>
    public class VINSummary
    {
        private readonly List<VINSummaryItem> vinSummaryItems = new List<VINSummaryItem>();

        private String vinLabels;
        private String make;
        private int summaryType;

		/// <summary>
		/// Removes the most recently added VIN Item from the list.
		/// </summary>
		public void PopSummaryItem()
		{
			// Does nothing on an empty list.
			if (VINSummaryItems.Count > 0)
				VINSummaryItems.RemoveAt(VINSummaryItems.Count-1);
		}

        /// <summary>
        /// The VIN number if known.
        /// </summary>
        public String VIN
        {
            get
            {
                // Starts as 17 dashes, one per VIN position; any position no item supplies stays a
                // dash.
                char[] vin = "-----------------".ToCharArray();

                // Items are applied in list order, so a later item overwrites an earlier one at
                // the same position.
                for (int i = 0; i < vinSummaryItems.Count; i++)
                {
                    if (vinSummaryItems[i].VINLetterChars != null)
                    {
                        for (int j = 0; j < vinSummaryItems[i].VINLetterChars.Length; j++)
                        {
                            {
                                // Letters without a matching position, and positions outside 0 to
                                // 16, are ignored rather than throwing.
                                if (j < vinSummaryItems[i].VINLetterPositions.Length &&
                                    vinSummaryItems[i].VINLetterPositions[j] < vin.Length &&
                                    vinSummaryItems[i].VINLetterPositions[j] >= 0)
                                vin [vinSummaryItems[i].VINLetterPositions[j]] = vinSummaryItems[i].VINLetterChars[j];
                            }
                        }
                    }
                }
                return new String(vin);
            }
        }

        /// <summary>
        /// The list of VIN Summary items.
        /// </summary>
        public List<VINSummaryItem> VINSummaryItems
        {
            get { return vinSummaryItems; }
        }

        /// <summary>
        /// The labels to apply to the VIN
        /// </summary>
        public String VINLabels
        {
            get { return vinLabels; }
            set { vinLabels = value; }
        }

        /// <summary>
        /// The make of the VIN if known.
        /// </summary>
        public String Make
        {
            get { return make; }
            set { make = value; }
        }

        public int SummaryType
        {
            get { return summaryType; }
            set { summaryType = value; }
        }
    }
}
