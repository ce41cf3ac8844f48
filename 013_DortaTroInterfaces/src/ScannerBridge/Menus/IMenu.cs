/*
 * Disposable menu with its item collection, title, instruction, id, sender type and a settable
 * back-navigation flag.
 */
using System;
using System.Collections.ObjectModel;
using BradaVio.Interfaces.ActionSelectionSMK;

namespace DortaTro.Interfaces.ScannerBridge.Menus
{
    public interface IMenu : IDisposable
    {
        Collection<IMenuElement> MenuItems { get; }

        string Title { get; }

        string Instruction { get; }

        long Id { get; }

        SenderType SenderType { get; }

        bool CanNavigateBack { get; set; }
    }
}
