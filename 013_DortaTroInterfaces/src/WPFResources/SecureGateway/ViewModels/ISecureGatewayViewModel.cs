/*
 * Describes a secure gateway indicator: whether one applies, whether it is locked, a feature name
 * and a learn-more command.
 */
using System.Windows.Input;

namespace DortaTro.Interfaces.WPFResources.SecureGateway.ViewModels
{
    public interface ISecureGatewayViewModel
    {
        bool IsSecureGateway { get; }
        bool IsLocked { get; }
        string Feature { get; }
        ICommand LearnMoreCommand { get; }
    }
}
