/*
 * Login form view model holding username and password text, an error message, focus and
 * remember-me flags, two radio-button choices and a cancel event.
 */
using System;

namespace DortaTro.Interfaces.WPFResources.IntelligentDiagnostics.ViewModels
{
    public interface IUserLoginViewModel
    {
        event EventHandler CancelCommandClick;
        string ErrorText { get; }
        string UsernameText { get; set; }
        string PasswordText { get; set; }
        bool IsUserNameFocused { get; set; }
        bool IsRememberMeSelected { get; set; }
        bool IsShopkeyProRadioButtonChecked { get; set; }
        bool IsProDemandRadioButtonChecked { get; set; }
    }
}
