/*
 * Implemented by views whose current content can be sent to print.
 */
namespace DortaTro.Interfaces.WPFResources.CodeViewInformation.Views
{
    public interface IPrintableContentView
    {
        void PrintDocument();
    }
}
