/*
 * Results a data-collection-limit dialog can return: clear, save then clear, continue, exit.
 */
namespace DortaTro.Scanner.UI.PidsDisplay.Dialogs
{
    enum DataCollectionLimitReachedDialogResult
    {
        Clear,
        SaveThenClear,
        Continue,
        Exit
    }
}
