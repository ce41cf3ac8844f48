using System;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Drawing;

namespace Dortatro.MultiSelector
{
    /// <summary>
    /// This class performs almost the exact functions and GDI+, but uses only native calls for
    /// greater speed.
    /// </summary>
    class NativeGraphics : IDisposable
    {
        /// <summary>
        /// One HFONT is created for each Font instance, keyed by reference, and is never deleted.
        /// Fonts created anew each time add entries that are never removed.
        /// </summary>
        private static Dictionary<Font, IntPtr> hfontMap = new Dictionary<Font, IntPtr>();

        enum NativeGraphicsCreator
        {
            CreatedByBeginPaint,
            CreatedAsCompatibleDC
        }

        private NativeGraphicsCreator creator;

        private IntPtr windowHandle;
        private NativeMethods.PAINTSTRUCT ps;

        private IntPtr hdc;
        private IntPtr backBufferBitmap;

        public IntPtr BackBufferBitmap
        {
            get
            {
                if (creator != NativeGraphicsCreator.CreatedAsCompatibleDC)
                {
                    // Only a back buffer owns a bitmap. A WM_PAINT instance has no such bitmap to
                    // return.
                    throw new Exception(
                        "The back buffer bitmap is only available for graphics instances " +
                        "that are drawing to a back buffer and created using the " +
                        "CreateCompatibleBackBuffer method.");
                }

                return backBufferBitmap;
            }
        }

        private NativeGraphics(IntPtr windowHandle)
        {
            this.creator = NativeGraphicsCreator.CreatedByBeginPaint;
            this.windowHandle = windowHandle;

            this.ps = new NativeMethods.PAINTSTRUCT();
            // Must only be created while handling WM_PAINT, and must be paired with EndPaint
            // through Dispose.
            NativeMethods.BeginPaint(this.windowHandle, out this.ps);
            this.hdc = ps.hdc;
        }

        public static NativeGraphics FromWmPaint(IntPtr windowHandle)
        {
            return new NativeGraphics(windowHandle);
        }

        private NativeGraphics(NativeGraphics g, int width, int height)
        {
            this.creator = NativeGraphicsCreator.CreatedAsCompatibleDC;

            this.hdc = NativeMethods.CreateCompatibleDC(
                g.hdc);
            this.backBufferBitmap = NativeMethods.CreateCompatibleBitmap(
                g.hdc, width, height);

            // The DC's original 1x1 bitmap returned by SelectObject is not restored before the DC
            // is deleted, which leaves the back buffer bitmap usable afterwards.
            NativeMethods.SelectObject(this.hdc, this.backBufferBitmap);

            // NOTE - Even if we only need the width and height 
            // for the NativeGraphicsObject, we use the original 
            // bitmap to construct our compatible device context since 
            // we want to inherit any properties that may have been 
            // previously selected into that device context.
        }

        public NativeGraphics CreateComaptibleBackBuffer(int width, int height)
        {
            return new NativeGraphics(this, width, height);
        }

        public void DrawTextCentered(string text, Font font, Rectangle rect,
            Color color)
        {
            // Draw text
            NativeMethods.RECT marginRect = NativeMethods.RECT.FromRectangle(rect);
            // 1 is TRANSPARENT, so text draws over the gradient without filling its own
            // background.
            NativeMethods.SetBkMode(hdc, 1);
            // Replaces the DC font without restoring the previous one.
            NativeMethods.SelectObject(hdc, GetHFontFromFont(font));
            NativeMethods.SetTextColor(hdc, ColorTranslator.ToWin32(color));
            NativeMethods.DrawText(hdc, text, text.Length, ref marginRect, NativeMethods.DrawTextFlags.DT_SINGLELINE | NativeMethods.DrawTextFlags.DT_CENTER | NativeMethods.DrawTextFlags.DT_VCENTER | NativeMethods.DrawTextFlags.DT_NOCLIP | NativeMethods.DrawTextFlags.DT_WORD_ELLIPSIS);
        }

        public void DrawBitmap(IntPtr bitmap, Rectangle rectangle)
        {
            // A fresh memory DC is made for each call to hold the source bitmap, then deleted. The
            // bitmap itself belongs to the caller.
            IntPtr sourceDC = NativeMethods.CreateCompatibleDC(hdc);
            NativeMethods.SelectObject(sourceDC, bitmap);

            // SRCCOPY at 1:1, so the bitmap must be at least as large as the rectangle or the rest
            // comes from outside the source.
            NativeMethods.BitBlt(hdc,
                rectangle.Left,
                rectangle.Top,
                rectangle.Width,
                rectangle.Height,
                sourceDC, 0, 0,
                NativeMethods.TernaryRasterOperations.SRCCOPY);

            NativeMethods.DeleteDC(sourceDC);
        }

        public void DrawLinearGradient(Rectangle rectangle, GradientStop[] gradientStops)
        {
            // Stops are read in pairs, so fewer than two stops draws nothing.
            for (int i = 0; i < gradientStops.Length - 1; i++)
            {
                // The percentage is mapped onto the height and truncated. For example, with a
                // height of 32, 50 gives 16 and 50.5 gives 16, so that band has zero height.
                int gradientStopTop = (int)(rectangle.Top + rectangle.Height * gradientStops[i].Percentage / 100);
                int gradientStopBottom = (int)(rectangle.Top + rectangle.Height * gradientStops[i + 1].Percentage / 100);

                Rectangle fillRect = new Rectangle(
                    rectangle.Left, gradientStopTop,
                    rectangle.Width, gradientStopBottom - gradientStopTop);

                FillSingleGradient(fillRect, gradientStops[i].Color, gradientStops[i + 1].Color);
            }
        }

        private void FillSingleGradient(Rectangle rectangle, Color color1, Color color2)
        {
            // NOTE - Because we're scaling the bitmap we should set the color mode
            // to improve the quality of the scaled image.  The default behavior of
            // windows is to use DELETESCALE which will essentially do a linear 
            // sampling of the original image.  HALFTONE will smooth the transition
            // between pixels and provides a much better looking result.
            
            // Were setting the color mode every time through the loop because we
            // might have alternating gradients using two different sets of colors.
            // If you cached a bitmap and then changed the colors around, this must
            // be set each time through the loop.
                
            NativeMethods.SetStretchBltMode(hdc, NativeMethods.StretchMode.STRETCH_HALFTONE);
                
            // We need to create a compatible device context into which we will
            // build up our bitmap.  This must be compatible with the destination device
            // context in order for the call to StretchBlt below to work.
                                            
            // We create a compatible device context so that we can select our bitmap into it
            // and blit it out to the screen using StretchBlt.
            IntPtr gradientDC = NativeMethods.CreateCompatibleDC(hdc);
                
            // Create a single bitmap that we'll use when filling our button
            IntPtr gradientBitmap = NativeMethods.CreateCompatibleBitmap(hdc, 128, 128);
            // The gradient is drawn once at 128x128 and then stretched, so the cost does not grow
            // with the button size.
            NativeMethods.SelectObject(gradientDC, gradientBitmap);
                                
            // Create vertices and gradient objects for the gradation as well as set the color bledning mode.
            NativeMethods.TRIVERTEX[] vert = new NativeMethods.TRIVERTEX[2];
            vert[0] = new NativeMethods.TRIVERTEX(0, 0, color1);
            // TRIVERTEX runs from (0,0) to (128,128) with one GRADIENT_RECT and mode 1, which is a
            // vertical top-to-bottom fill.
            vert[1] = new NativeMethods.TRIVERTEX(128, 128, color2);
            NativeMethods.GRADIENT_RECT[] gradientRects = new NativeMethods.GRADIENT_RECT[] {
                new NativeMethods.GRADIENT_RECT(0, 1) };

            // Draw the gradient
            NativeMethods.GradientFill(gradientDC, vert, (uint)vert.Length,
                gradientRects, (uint)gradientRects.Length, 1);
                                            
            // StretchBlt the small gradient that we made into the destination DC
            NativeMethods.StretchBlt(hdc, 
                rectangle.Left, rectangle.Top, rectangle.Width, rectangle.Height,
                gradientDC, 0, 0, 128, 128, NativeMethods.TernaryRasterOperations.SRCCOPY);         
                            
            // Free unmanaged resources
            NativeMethods.DeleteObject(gradientBitmap);
            NativeMethods.DeleteDC(gradientDC);       
        }
        
        public void FillRectangle(Rectangle rect, Color color)
        {
            IntPtr brush = NativeMethods.CreateSolidBrush(ColorTranslator.ToWin32(color));

            NativeMethods.RECT outlineRect = NativeMethods.RECT.FromRectangle(rect);
            NativeMethods.FillRect(hdc, ref outlineRect, brush);

            // The brush is deleted right after use. Nothing caches it.
            NativeMethods.DeleteObject(brush);
        }
        
        public void SetPixel(int x, int y, Color color)
        {
            NativeMethods.SetPixel(hdc, x, y, ColorTranslator.ToWin32(color));
        }

        private static IntPtr GetHFontFromFont(Font font)
        {
            if (!hfontMap.ContainsKey(font))
            {
                // ToHfont allocates a GDI font that this map holds for good, so every key pins a
                // GDI handle.
                hfontMap.Add(font, font.ToHfont());
            }

            return hfontMap[font];
        }

        #region IDisposable Members

        public void Dispose()
        {
            if (creator == NativeGraphicsCreator.CreatedByBeginPaint)
            {
                NativeMethods.EndPaint(windowHandle, ref ps);
            }
            else
            {
              // Deletes the memory DC but not backBufferBitmap, which is left for the caller to
              // own and free.
              NativeMethods.DeleteDC(hdc);
            }
        }

        #endregion
    }
}
