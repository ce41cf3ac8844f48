/*
 * Holds one answered question of a vehicle selection together with two index-paired lists: VIN
 * characters and their zero-based VIN positions. VINSummary.VIN reads both arrays and writes the
 * character at index j into the position at index j of its placeholder string. It skips any pair
 * whose position is missing or falls outside that string.
 */
using System;
using System.Collections.Generic;

namespace DortaTro.Scanner.Bridge.VinSummary
{
    public class VINSummaryItem
    {
        private string label;
        private string data;
        private string dataUnits;
        /// <summary>
        /// Paired by index with vinLetterPositions; the lengths can differ, and VINSummary.VIN
        /// ignores characters that have no matching position.
        /// </summary>
        private List<char> vinLetters = new List<char>();
        private List<int> vinLetterPositions = new List<int>();

        /// <summary>
        /// One answered question of the vehicle selection. vinLetters are the VIN characters the
        /// answer stands for and vinInfo their VIN positions (1 to 17), separated by commas.
        /// </summary>
        public VINSummaryItem(string question, string answer, string vinLetters, string vinInfo)
        {
            label = question;
            data = answer;
            if (!string.IsNullOrEmpty(vinLetters))
            {
                // Each character is added as it stands, including spaces or commas, because the
                // string is not split.
                foreach (char vinLetter in vinLetters)
                {
                    AddVINLetterChar(vinLetter);
                }
            }
            if (!string.IsNullOrEmpty(vinInfo))
            {
                // Example: "10, 11,x" splits into "10", " 11" and "x"; trimming lets " 11" parse,
                // and "x" is skipped, so 9 and 10 are stored. A skipped entry shifts the pairing
                // of later letters.
                foreach (string position in vinInfo.Split(','))
                {
                    int vinPosition;
                    if (int.TryParse(position.Trim(), out vinPosition))
                    {
                        // Subtracting one turns the 1-based position into an index into
                        // VINSummary's 17-character array.
                        AddVINLetterPosition(vinPosition - 1);
                    }
                }
            }
        }

        public String Label
        {
            get { return label; }
            set { label = value; }
        }

        public String Data
        {
            get { return data; }
            set { data = value; }
        }

        public String DataUnits
        {
            get { return dataUnits; }
            set { dataUnits = value; }
        }

        public void AddVINLetterChar(char vinLetter)
        {
            vinLetters.Add(vinLetter);
        }

        public void AddVINLetterPosition(int position)
        {
            vinLetterPositions.Add(position);
        }

        public Char[] VINLetterChars
        {
            // ToArray returns a new array on each call, so changing it does not change this item.
            get { return vinLetters.ToArray(); }
        }

        public int[] VINLetterPositions
        {
            get { return vinLetterPositions.ToArray(); }
        }
    }
}
