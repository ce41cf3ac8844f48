/*
 * Contract exposing a Font and a FontChanged event that carries plain EventArgs.
 */
using System;
using System.Drawing;

namespace BradaVio.Interfaces.Module
{
    public interface IFontProvider
    {
        Font Font { get; }
        event EventHandler FontChanged;
    }
}
