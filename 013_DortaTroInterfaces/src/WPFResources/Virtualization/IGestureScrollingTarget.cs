/*
 * Describes an element that gesture scrolling drives through its IScrollInfo; it can capture the
 * mouse and raises StopScrolling.
 */
using System;
using System.Windows;
using System.Windows.Controls.Primitives;

namespace DortaTro.Interfaces.WPFResources.Virtualization
{
    public interface IGestureScrollingTarget
    {
        event EventHandler StopScrolling;
        UIElement Element { get; }
        IScrollInfo ScrollInfo { get; }

        bool CaptureMouse(object originalSource);
    }
}
