using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace DortaTro.Scanner.Utilities
{
    /// <summary>
    /// Natural sort comparer for comparing strings that contains numbers that need to be sorted by their numeric value and not their character value e.g. "1, 10, 2, 3" sorted
    /// by comparer is "1, 2, 3, 10" and not "1, 10, 2, 3"
    /// </summary>
    public class KeyValueNaturalSortComparer : IComparer<KeyValuePair<int, string>>
    {
        /// <summary>
        /// Lookup table of split strings
        /// </summary>
        private Dictionary<string, string[]> table;

        /// <summary>
        /// Constructor
        /// </summary>
        public KeyValueNaturalSortComparer()
        {
            // Split results are cached per string, so each distinct value is parsed once for the
            // whole sort.
            table = new Dictionary<string, string[]>();
        }

        /// <summary>
        /// Dispose of objects
        /// </summary>
        public void Dispose()
        {
            table.Clear();
            table = null;
        }

        //x is the first object, and y is the second object
        int IComparer<KeyValuePair<int, string>>.Compare(KeyValuePair<int, string> x, KeyValuePair<int, string> y)
        {
            // Get input strings
            string left = x.Value;
            string right = y.Value;

            // Check if strings are equal
            if (left == right)
                return 0;

            // Get split strings
            string[] leftSplit;
            if (!this.table.TryGetValue(left, out leftSplit))
            {
                // Spaces are dropped and the capture group keeps the digit runs, so "Item 10a"
                // splits into "Item", "10", "a".
                List<string> anychar = new List<string>(Regex.Split(left.Replace(" ", ""), "([0-9]+)"));
                // Regex.Split yields empty strings when the text starts or ends with digits, and
                // they would shift part positions.
                anychar.RemoveAll(string.IsNullOrEmpty);
                leftSplit = anychar.ToArray();
                this.table.Add(left, leftSplit);
            }

            string[] rightSplit;
            if (!this.table.TryGetValue(right, out rightSplit))
            {
                List<string> anychar = new List<string>(Regex.Split(right.Replace(" ", ""), "([0-9]+)"));
                anychar.RemoveAll(string.IsNullOrEmpty);
                rightSplit = anychar.ToArray();
                this.table.Add(right, rightSplit);
            }

            // Check if strings are numeric
            float l;
            float r;
            // Wholly numeric values compare as numbers, so "2.5" sorts before "10" even though the
            // decimal point would split it into parts.
            if (float.TryParse(left, out l) && float.TryParse(right, out r))
            {
                return l.CompareTo(r);
            }

            // Compare parts of split string
            for (int i = 0; i < leftSplit.Length && i < rightSplit.Length; i++)
            {
                if (leftSplit[i] != rightSplit[i])
                {
                    return PartCompare(leftSplit[i], rightSplit[i]);
                }
            }

            // Default compare
            if (rightSplit.Length > leftSplit.Length)
                return -1;

            if (leftSplit.Length > rightSplit.Length)
                return 1;

            // Strings must be equal
            return 0;
        }

        /// <summary>
        /// Compares two string parts numerically when both are integers, otherwise as text
        /// </summary>
        /// <param name="left">First part</param>
        /// <param name="right">Second part</param>
        /// <returns>Result of the comparison</returns>
        private static int PartCompare(string left, string right)
        {
            int x, y;
            // Parts that are not integers, or digit runs too long for an int, fall back to
            // ordinal-style string comparison.
            if (!int.TryParse(left, out x))
                return left.CompareTo(right);

            if (!int.TryParse(right, out y))
                return left.CompareTo(right);

            return x.CompareTo(y);
        }
    }
}
