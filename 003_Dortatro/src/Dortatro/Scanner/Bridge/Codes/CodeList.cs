/*
 * Holds a titled list of code items addressed by code id and attribute type, and records which
 * attribute types have received a value so that only those need headers. It can also be switched
 * into a manual-codes view backed by a byte array whose size the caller picks. Two lists compare
 * equal when they hold the same number of items and every item of the first is contained in the
 * second.
 */
using System.Collections.Generic;
using BradaVio.Interfaces.ActionSelectionSMK;

namespace DortaTro.Scanner.Bridge.Codes
{
    public class CodeList
    {
        private readonly CodeListItemArray codeListItems = new CodeListItemArray();
        private readonly string codeListTitle;
        /// <summary>
        /// Starts with every value of the attribute enum mapped to false; AddAttribute flips a type
        /// to true once any item is given a value for it.
        /// </summary>
        private readonly Dictionary<CodeAttributeType, bool> headerDictionary = new Dictionary<CodeAttributeType, bool>();

        private readonly bool showContinueButton;
        private bool manualCodesView;

        /// <summary>
        /// Null until SetUpManualCodes runs.
        /// </summary>
        private byte[] selectedManualCodes;

        public CodeList(string title, bool showContinueButton)
        {
            codeListTitle = title;
            this.showContinueButton = showContinueButton;

            foreach (CodeAttributeType type in
                CodeAttributeType.GetValues(typeof(CodeAttributeType)))
            {
                headerDictionary.Add(type, false);
            }
        }

        public bool ManualCodesView
        {
            get { return manualCodesView;}
        }

        public byte[] SelectedManualCodes
        {
            get { return selectedManualCodes; }
        }

        public void SetUpManualCodes(int numberOfManualCodes)
        {
            manualCodesView = true;
            // Each call replaces the array with a new one of the given size, all zero.
            selectedManualCodes = new byte[numberOfManualCodes];
        }

        public void AddAttribute(int codeId, CodeAttributeType codeListAttributeType, string attributeValue)
        {
            codeListItems[codeId, codeListAttributeType].AttributeValue = attributeValue;
            headerDictionary[codeListAttributeType] = true;
        }

        public string Title
        {
            get { return codeListTitle; }
        }

        public bool ShowContinueButton
        {
            get { return showContinueButton; }
        }

        public CodeListItemArray CodeListItems
        {
            get { return codeListItems; }
        }

        public Dictionary<CodeAttributeType, bool> HeaderUsedDictionary
        {
            get { return headerDictionary; }
        }

        public static bool operator ==(CodeList x, CodeList y)
        {
            if ((ReferenceEquals(x, null)) && (ReferenceEquals(y, null))) { return true; }
            if ((ReferenceEquals(x, null)) || (ReferenceEquals(y, null))) { return false; }
            // Only the items are compared; the title, the continue button flag and the
            // manual-codes state play no part in equality.
            if (x.CodeListItems.Count != y.CodeListItems.Count) { return false; }
            foreach (var item in x.CodeListItems)
            {
                if (!y.CodeListItems.Contains(item))
                    return false;
            }
            return true;
        }

        public static bool operator !=(CodeList x, CodeList y)
        {
            return !(x == y);
        }

        public override bool Equals(object obj)
        {
            return (this == obj as CodeList);
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
    }
}
