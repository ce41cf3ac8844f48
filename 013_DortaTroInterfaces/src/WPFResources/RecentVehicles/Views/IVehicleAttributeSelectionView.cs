/*
 * WinForms view for vehicle attribute selection: a plain panel, breadcrumb text, a disposal event
 * and flag, and a check that identifies its own controls.
 */
using System;
using System.Windows.Forms;

namespace DortaTro.Interfaces.WPFResources.RecentVehicles.Views
{
    public interface IVehicleAttributeSelectionView
    {
        event EventHandler Disposed;

        Panel PlainPanel { get; }

        bool Disposing { get; }

        void SetAttributeBreadcrumbText(string text);

        void SelectOne(Action selectOne);

        bool IsControlVasView(Control control);
    }
}
