using DortaTro.Interfaces.CommonControls;

namespace Dortatro.MultiSelector
{
    /// <summary>
    /// A selector button that shows a selection item and sizes itself to it.
    /// </summary>
    public interface IAtlasButtonControl
    {
        SelectionItem AssociatedSelectionItem { get; set; }
        void CalculateRequiredSize();
    }

    /// <summary>
    /// Paints a control in place of its own painting.
    /// </summary>
    internal interface ICustomRender
    {
        void Initialize(System.Windows.Forms.Control control);
    }
}
