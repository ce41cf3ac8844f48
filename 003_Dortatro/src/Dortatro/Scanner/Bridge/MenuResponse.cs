/*
 * Menu outcome codes: zero for a selection, negatives for back and interrupt.
 */
namespace DortaTro.Scanner.Bridge
{
    public enum MenuResponse { Interrupt = -2, Back = -1, ItemSelected = 0 }
}
