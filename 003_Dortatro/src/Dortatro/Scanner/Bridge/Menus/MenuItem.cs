/*
 * One option of a menu, with a description, id, VIN mask and children flag fixed at construction;
 * Enabled is the only value that can change afterwards.
 */
namespace DortaTro.Scanner.Bridge.Menus
{
    /// <summary>
    /// One option of a menu. VINMask marks the VIN characters the option stands for, with '-' for
    /// the positions it does not set.
    /// </summary>
    public class MenuItem
    {
        private readonly string optionDescription;
        private readonly int id;
        private readonly string vinMask;
        private readonly bool hasChildren;
        /// <summary>
        /// Starts true; the four-argument constructor also passes true, so an item is disabled only
        /// when asked for.
        /// </summary>
        private bool enabled = true;

        public MenuItem(string optionDescription, int id, string vinMask, bool hasChildren)
            : this(optionDescription, id, vinMask, hasChildren, true)
        {
        }

        public MenuItem(string optionDescription, int id, string vinMask, bool hasChildren, bool enabled)
        {
            this.enabled = enabled;
            this.optionDescription = optionDescription;
            this.id = id;
            // An empty mask is stored as null, so callers test only for null: both "" and null
            // give VINMask null.
            this.vinMask = string.IsNullOrEmpty(vinMask) ? null : vinMask;
            this.hasChildren = hasChildren;
        }

        public string OptionDescription
        {
            get { return optionDescription; }
        }

        public int Id
        {
            get { return id; }
        }

        public string VINMask
        {
            get { return vinMask; }
        }

        public bool HasChildren
        {
            get { return hasChildren; }
        }

        public bool Enabled
        {
            get { return enabled; }
            set { enabled = value; }
        }

        public override string ToString()
        {
            // The item's text wherever ToString is used is its description, not its id or mask.
            return optionDescription;
        }
    }
}
