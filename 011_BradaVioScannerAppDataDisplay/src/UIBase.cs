/*
 * Keeps process-wide font and message box providers in static properties so callers can swap in
 * their own implementations. The static constructor installs defaults before any of these
 * properties can be read. The default font provider takes its font and change notification from
 * Windows Forms Control, and the default message box provider passes each call straight to
 * MessageBox.Show.
 */
using System;
using System.Windows.Forms;

namespace BradaVio.ScannerApp.DataDisplay
{
  public class UIBase
  {
    private static BradaVio.Interfaces.Module.IFontProvider m_fontProvider = null;
    /// <summary>
    /// Assigning this replaces the provider for every later reader in the process. The setter does
    /// not check for null.
    /// </summary>
    public static BradaVio.Interfaces.Module.IFontProvider FontProvider
    {
      get { return m_fontProvider; }
      set { m_fontProvider = value; }
    }

    private static ShopStreamXt.ServiceInterfaces.ISSXtFontProvider m_xtFontProvider = null;
    public static ShopStreamXt.ServiceInterfaces.ISSXtFontProvider XtFontProvider
    {
      get { return m_xtFontProvider; }
      set { m_xtFontProvider = value; }
    }

    private static BradaVio.Interfaces.Module.IMessageBoxProvider m_messageBoxProvider = null;
    public static BradaVio.Interfaces.Module.IMessageBoxProvider MessageBoxProvider
    {
      get { return m_messageBoxProvider; }
      set { m_messageBoxProvider = value; }
    }

    /// <summary>
    /// Runs before the first static member is accessed, so each property starts with a default
    /// provider rather than null.
    /// </summary>
    static UIBase()
    {
      m_fontProvider = new DefaultFontProvider();
      m_messageBoxProvider = new DefaultMessageBoxProvider();
      m_xtFontProvider = new DefaultXtFontProvider();
    }
    
    public class DefaultFontProvider : Control, BradaVio.Interfaces.Module.IFontProvider
    {
      public DefaultFontProvider()
        : base()
      { }

      /// <summary>
      /// Explicit interface implementation that routes subscriptions to Control.FontChanged, so
      /// interface listeners are raised when this control's Font changes.
      /// </summary>
      event EventHandler BradaVio.Interfaces.Module.IFontProvider.FontChanged
      {
        add { this.FontChanged += value; }
        remove { this.FontChanged -= value; }
      }
    }

    public class DefaultXtFontProvider : Control, ShopStreamXt.ServiceInterfaces.ISSXtFontProvider
    {
      public event EventHandler<ShopStreamXt.ServiceInterfaces.FontChangedEventArgs> FontChanged;

      public ShopStreamXt.ServiceInterfaces.ShellFontSize FontSize
      {
        get
        {
          throw new Exception("The method or operation is not implemented.");
        }
        set
        {
          throw new Exception("The method or operation is not implemented.");
        }
      }
    }

    public class DefaultMessageBoxProvider : BradaVio.Interfaces.Module.IMessageBoxProvider
    {
      public DialogResult ShowMessageBox(System.Windows.Forms.IWin32Window owner, string message, string title, MessageBoxButtons buttons, MessageBoxIcon icon)
      {
        return System.Windows.Forms.MessageBox.Show(owner, message, title, buttons, icon);
      }

      public DialogResult ShowMessageBox(string message, string title, MessageBoxButtons buttons, MessageBoxIcon icon)
      {
        return System.Windows.Forms.MessageBox.Show(message, title, buttons, icon);
      }

      public DialogResult ShowMessageBox(string message, MessageBoxButtons buttons, MessageBoxIcon icon)
      {
        // With no title argument, the caption is fixed to "Data Display".
        return System.Windows.Forms.MessageBox.Show(message, "Data Display", buttons, icon);
      }
    }
  }
}
