/*
 * Keeps code list items in an untyped ArrayList. It adds a typed enumerator, and a two-key lookup
 * that scans items by code id and then their attributes by type.
 */
using BradaVio.Interfaces.ActionSelectionSMK;

namespace DortaTro.Scanner.Bridge.Codes
{
    public class CodeListItemArray : System.Collections.ArrayList
    {
        /// <summary>
        /// Enumerates the items as code list items.
        /// </summary>
        public new System.Collections.Generic.IEnumerator<CodeListItem> GetEnumerator()
        {
            System.Collections.IEnumerator items = base.GetEnumerator();
            while (items.MoveNext())
            {
                // The cast throws InvalidCastException for any element that is not a CodeListItem.
                yield return (CodeListItem)items.Current;
            }
        }

        /// <summary>
        /// Returns the first attribute of attrType found on any item whose CodeId equals codeid. An
        /// item with that id but no such attribute is passed over for later ones, and null comes
        /// back when nothing matches.
        /// </summary>
        public CodeListAttribute this[int codeid, CodeAttributeType attrType]
        {
            get
            {
                foreach (CodeListItem item in this)
                {
                    if (item.CodeId == codeid)
                        foreach (CodeListAttribute attr in item.CodeListAttributeList)
                            if (attr.CodeListAttributeType == attrType)
                                return attr;
                }
                return null;
            }
        }
    }
}
