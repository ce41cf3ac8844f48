/*
 * Represents one code entry by its number and id, plus a list of attributes that the constructor
 * fills with one entry per CodeAttributeType value. Equality compares the code number and the
 * attribute lists position by position, and the id takes no part in it. Equals goes through
 * operator ==, so both always give the same answer.
 */
using System;
using System.Collections.Generic;
using BradaVio.Interfaces.ActionSelectionSMK;

namespace DortaTro.Scanner.Bridge.Codes
{
    public class CodeListItem
    {
        private readonly string codeNumber;
        private readonly int codeId;
        private readonly List<CodeListAttribute> codeListAttributeList = new List<CodeListAttribute>();

        public CodeListItem(string codeNumber, int codeId)
        {
            this.codeNumber = codeNumber;
            this.codeId = codeId;
            // Enum.GetValues yields the values in the same order on every call, so two items built
            // here line up index by index for the comparison in operator ==.
            foreach (CodeAttributeType type in Enum.GetValues(typeof(CodeAttributeType)))
            {
                var x = new CodeListAttribute(type);
                codeListAttributeList.Add(x);
            }
        }

        public string CodeNumber
        {
            get { return codeNumber; }
        }

        public int CodeId
        {
            get { return codeId; }
        }
        
        public List<CodeListAttribute> CodeListAttributeList
        {
            get { return codeListAttributeList; }
        }

        public static bool operator ==(CodeListItem x, CodeListItem y)
        {
            // Two nulls are equal, and one null against an item is unequal, so Equals with an
            // object that is not a CodeListItem casts it to null and returns false.
            if ((ReferenceEquals(x, null) == true) && (ReferenceEquals(y, null) == true))
                return true;

            if ((ReferenceEquals(x, null) == true) || (ReferenceEquals(y, null) == true))
                return false;

            if (x.CodeListAttributeList.Count != y.CodeListAttributeList.Count)
            {
                return false;
            }
            if (x.CodeNumber != y.CodeNumber)
            {
                return false;
            }
            for (int i = 0; i < x.CodeListAttributeList.Count; ++i)
            {
                if (x.CodeListAttributeList[i] != y.CodeListAttributeList[i])
                {
                    return false;
                }
            }
            return true;
        }

        public static bool operator !=(CodeListItem x, CodeListItem y)
        {
            return !(x == y);
        }

        public override bool Equals(object obj)
        {
            return this == (obj as CodeListItem);
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
    }
}
