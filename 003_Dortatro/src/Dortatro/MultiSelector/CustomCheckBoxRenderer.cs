/*
 * Paints check boxes with the shared button renderer and treats a checked box as pushed.
 */
using System.Windows.Forms;

namespace Dortatro.MultiSelector
{
    class CustomCheckBoxRenderer : CustomButtonRendererBase, ICustomRender
    {
        public override bool IsPushed
        {
            get { return (Button as CheckBox).Checked; }
        }
    }
}
