/*
 * Shows a print dialog, then prints a paginated WPF document with a description.
 */
using System.Windows.Documents;

namespace DortaTro.Interfaces.Wrappers
{
    public interface IPrintDialogWrapper
    {
        bool? ShowDialog();

        void PrintDocument(DocumentPaginator documentPaginator, string description);
    }
}
