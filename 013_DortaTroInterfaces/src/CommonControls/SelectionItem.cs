using System;
using System.Drawing;

namespace DortaTro.Interfaces.CommonControls
{
    /// <summary>
    /// A selection item is effectively a button that we'll want to allow the
    /// user to select which has a specific text and image associated with it.
    /// </summary>
    public class SelectionItem
    {
        /// <summary>
        /// Contructor that allows specifying an object who's string
        /// representation we'll use as the text value and a "value"
        /// of the object to return when this item is selected.
        /// </summary>
        /// <param name="displayValue"></param>
        /// <param name="value"></param>
        public SelectionItem(string displayValue, object value)
            : this(displayValue, null, value)
        { }

        /// <summary>
        /// constructor that allows specifying just an image and a
        /// value to return when this item is selected.
        /// </summary>        
        /// <param name="image"></param>
        /// <param name="value"></param>
        public SelectionItem(Image image, object value)
            : this(null, image, value)
        { }

        /// <summary>
        /// constructor that allows specifying text, and image, and a
        /// value to return when this item is selected.
        /// </summary>
        /// <param name="displayValue"></param>
        /// <param name="image"></param>
        /// <param name="value"></param>
        public SelectionItem(string displayValue, Image image, object value)
        {
            // Value is what callers read back on selection, so it is required even when a display
            // value is given.
            if (value == null)
            {
                throw new ArgumentNullException("value");
            }
            // At least one of text or image must be present so the button has something to show.
            // The first argument here is passed as the parameter name.
            if (displayValue == null && image == null)
            {
                throw new ArgumentNullException("At least one displayValue or image is required.");
            }

            this.DisplayValue = displayValue;
            this.Image = image;
            this.Value = value;
            // New items start enabled and unselected.
            this.Enabled = true;
        }

        public string DisplayValue { get; set; }

        public Image Image { get; set; }

        /// <summary>
        /// Fixed at construction. Text, image, enabled state and selection can change later.
        /// </summary>
        public object Value { get; private set; }

        public bool Enabled { get; set; }

        /// <summary>
        /// Set by the panels on click and read back when items are loaded again.
        /// </summary>
        public bool Selected { get; set; }
    }
}
