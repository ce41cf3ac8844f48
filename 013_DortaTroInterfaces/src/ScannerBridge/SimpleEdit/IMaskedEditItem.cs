/*
 * Masked edit entry with its valid characters, mask and template strings.
 */
using System.ComponentModel;

namespace DortaTro.Interfaces.ScannerBridge.SimpleEdit
{
    public interface IMaskedEditItem : IEditItem, INotifyPropertyChanged
    {
        string ValidCharacters { get; }

        string MaskValue { get; }

        string TemplateValue { get; }
    }
}
