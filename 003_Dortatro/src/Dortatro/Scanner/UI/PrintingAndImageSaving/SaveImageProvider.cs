/*
 * Saves a control's bitmap, or any given image, to a file chosen in a save dialog. The dialog
 * starts in the screenshots folder under the user's documents folder. The filter the user picks
 * decides the format: index 1 gives JPEG, 2 gives BMP and 3 gives GIF. The file is opened through
 * the dialog and closed after writing.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using System.Drawing;

using DortaTro.Scanner.Properties;

namespace DortaTro.Scanner.UI.PrintingAndImageSaving
{
    static class SaveImageProvider
    {
        public static void SaveControl(Control controlToSave)
        {
            SaveImage ( ControlToImageUtility.GetControlBitmap(controlToSave) );
        }

        public static void SaveImage(Image imageToSave )
        {
            SaveFileDialog saveImageDialog = new SaveFileDialog();
            saveImageDialog.Filter = Resources.FileFilter2;
            saveImageDialog.Title = Resources.SaveImageDialogTitle;
            saveImageDialog.InitialDirectory = System.IO.Path.Combine(
                Environment.GetFolderPath(Environment.SpecialFolder.Personal),
                Properties.Settings.Default.ScannerScreenshotsFolder );
            saveImageDialog.RestoreDirectory = true;
            
            saveImageDialog.ShowDialog();

            // A cancelled dialog leaves FileName empty, so nothing is opened or written.
            if (saveImageDialog.FileName != String.Empty)
            {
                FileStream fs = (FileStream)saveImageDialog.OpenFile();
                // Filter indexes start at 1; an index outside 1 to 3 writes nothing, which leaves
                // the newly opened file empty.
                switch (saveImageDialog.FilterIndex)
                {
                    // jpeg
                    case 1:
                        imageToSave.Save(fs, ImageFormat.Jpeg);
                        break;
                    // bmp
                    case 2:
                        imageToSave.Save(fs, ImageFormat.Bmp);
                        break;
                    // gif
                    case 3:
                        imageToSave.Save(fs, ImageFormat.Gif);
                        break;
                }
                fs.Close();
            }
        }
    }
}
