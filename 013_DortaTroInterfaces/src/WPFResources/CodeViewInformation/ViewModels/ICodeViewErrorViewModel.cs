/*
 * Error view model that splits its message into a first line and the remainder.
 */
namespace DortaTro.Interfaces.WPFResources.CodeViewInformation.ViewModels
{
    public interface ICodeViewErrorViewModel
    {
        string ErrorMessageLineOne { get; }
        string ErrorMessageRemainder { get; }
    }
}
