/*
 * Pairs a code attribute type, fixed at construction, with a settable string value, and gives the
 * pair value equality: two instances compare equal when both the value and the type match.
 */
using BradaVio.Interfaces.ActionSelectionSMK;

namespace DortaTro.Scanner.Bridge.Codes
{
    public class CodeListAttribute
    {
        readonly CodeAttributeType codeListAttributeType;

        private string attributeValue;

        public CodeListAttribute(CodeAttributeType codeListAttributeType)
        {
            this.codeListAttributeType = codeListAttributeType;
        }

        public CodeAttributeType CodeListAttributeType { get { return codeListAttributeType; } }

        public string AttributeValue { get { return attributeValue; } set { attributeValue = value; } }

        /// <summary>
        /// Two nulls are equal and a single null is unequal; the casts to object keep these checks
        /// from recursing into this operator. Values are compared with string equality, so two null
        /// values match.
        /// </summary>
        public static bool operator ==(CodeListAttribute x, CodeListAttribute y)
        {
            if (((object)x == null) && ((object)y == null))
            {
                return true;
            }

            if (((object)x == null) || ((object)y == null))
            {
                return false;
            }

            if (x.AttributeValue != y.AttributeValue)
            {
                return false;
            }

            if (x.CodeListAttributeType != y.CodeListAttributeType)
            {
                return false;
            }

            // they must be equal
            return true;
        }

        public static bool operator !=(CodeListAttribute x, CodeListAttribute y)
        {
            return !(x == y);
        }

        /// <summary>
        /// Any argument that is not a CodeListAttribute becomes null through the as cast and so
        /// compares unequal to this instance.
        /// </summary>
        public override bool Equals(object obj)
        {
            return this == obj as CodeListAttribute;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
    }
}
