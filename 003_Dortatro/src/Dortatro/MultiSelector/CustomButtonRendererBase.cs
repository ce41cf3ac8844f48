/*
 * Paints a button entirely from WM_PAINT using native GDI: a background bitmap for the current
 * state, then an optional image on the left and a centred caption. The button state picks a
 * ButtonDecorationScheme. Backgrounds are built once per width, height and scheme name and kept in
 * a static list shared by every renderer, so buttons of equal size in the same state reuse one
 * bitmap. Subclasses supply only IsPushed.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;

namespace Dortatro.MultiSelector
{
    abstract class CustomButtonRendererBase : CustomRenderer
    {
        /// <summary>
        /// Static, so a background rendered for one button serves every other button with the same
        /// size and scheme name.
        /// </summary>
        private static List<RenderedButtonBackground> renderedButtonBackgrounds =
            new List<RenderedButtonBackground>();
        
        public ButtonBase Button
        {
            get { return Control as ButtonBase; }
        }

        public abstract bool IsPushed
        {
            get;
        }

        public override void Paint()
        {
            const int LEFT_MARGIN_PIX = 10;
            const int RIGHT_MARGIN_PIX = 5;
            

            // FromWmPaint calls BeginPaint and disposing it calls EndPaint, so all drawing must
            // stay inside this using block.
            using (NativeGraphics nativeGraphics = NativeGraphics.FromWmPaint(this.Button.Handle))
            {
                ButtonDecorationScheme scheme = GetButtonDecorationScheme();

                // Drawn first because it covers the whole client area and would hide anything
                // drawn before it.
                DrawButtonBackground(nativeGraphics, Button, scheme);

                // Draw image
                if (Button.Image != null)
                {
                    // A GDI copy is made because GDI drawing needs an HBITMAP. The managed Bitmap
                    // copy is disposed once the HBITMAP has been taken from it.
                    Bitmap image = new Bitmap(Button.Image);

                    // The image sits 5 pixels in from the top-left corner, half the left margin,
                    // at its own size without scaling.
                    Rectangle imageRectangle = new Rectangle(new Point(LEFT_MARGIN_PIX / 2, LEFT_MARGIN_PIX / 2), Button.Image.Size);

                    IntPtr hbitmap  = image.GetHbitmap();
                    image.Dispose();
                    nativeGraphics.DrawBitmap(hbitmap, imageRectangle);
                    // GetHbitmap returns a new GDI object owned by the caller, so it is deleted
                    // once it has been drawn.
                    NativeMethods.DeleteObject(hbitmap);

                    // Draw text
                    Rectangle textRectangle = Button.ClientRectangle;
                    // The text area starts right of the image plus the margin; for a
                    // 200-pixel-wide button with a 32-pixel image, X is 42 and the width is 200
                    // minus 47, which is 153.
                    textRectangle.X += imageRectangle.Width + LEFT_MARGIN_PIX;
                    textRectangle.Width -= (imageRectangle.Width + LEFT_MARGIN_PIX + RIGHT_MARGIN_PIX);
        
                    nativeGraphics.DrawTextCentered(Button.Text, Button.Font, textRectangle, scheme.TextColor);
                }
                else
                {
                    // Draw text
                    Rectangle textRectangle = Button.ClientRectangle;
                    // Without an image the text area runs from X 10 with width reduced by 15, so a
                    // 200-pixel button gives 185 pixels for centred text.
                    textRectangle.X += LEFT_MARGIN_PIX;
                    textRectangle.Width -= (LEFT_MARGIN_PIX + RIGHT_MARGIN_PIX);

                    nativeGraphics.DrawTextCentered(Button.Text, Button.Font, textRectangle, scheme.TextColor);
                }
            }
        }

        private ButtonDecorationScheme GetButtonDecorationScheme()
        {
            ButtonDecorationScheme scheme = ButtonDecorationScheme.NormalButtonDecorationScheme;

            // Checks run in priority order: disabled, pushed and focused, focused, pushed, and
            // otherwise Normal.
            if (!Button.Enabled)
            {
                scheme = ButtonDecorationScheme.DisabledButtonDecorationScheme;
            }
            else if (IsPushed && Button.Focused)
            {
                scheme = ButtonDecorationScheme.SelectedPressedDownHoverButtonDecorationScheme;
            }
            else if (Button.Focused)
            {
                scheme = ButtonDecorationScheme.HoverFocusButtonDecorationScheme;
            }
            else if (IsPushed)
            {
                scheme = ButtonDecorationScheme.SelectedPressedDownButtonDecorationScheme;
            }

            return scheme;
        }

        private void DrawButtonBackground(NativeGraphics nativeGraphics, ButtonBase button, ButtonDecorationScheme scheme)
        {
            IntPtr renderedBitmap = IntPtr.Zero;
            foreach (RenderedButtonBackground renderedButtonBackground in renderedButtonBackgrounds)
            {
                // A cached bitmap matches on width, height and scheme name; if several match, the
                // last one in the list is used.
                if (renderedButtonBackground.Matches(button.Width, button.Height, scheme.Name))
                {
                    renderedBitmap = renderedButtonBackground.RenderedBitmap;
                }
            }

            if (renderedBitmap == IntPtr.Zero)
            {
                // Nothing cached for this size and state, so one is rendered at client size and
                // stored for later paints.
                renderedBitmap = CreateButtonBackground(
                    nativeGraphics,                                         
                    button.ClientRectangle.Size,
                    scheme);

                renderedButtonBackgrounds.Add(
                    new RenderedButtonBackground(button.Width, button.Height, scheme.Name, renderedBitmap));
            }

            nativeGraphics.DrawBitmap(renderedBitmap, button.ClientRectangle);
        }

        private IntPtr CreateButtonBackground(NativeGraphics nativeGraphics, Size size, ButtonDecorationScheme scheme)
        {
            IntPtr bitmap;
            
            const int outlineThickness = 1;
            const int edgingThickness = 3;

            // Disposing the back buffer deletes only its device context; the bitmap outlives the
            // block and is returned for caching.
            using (NativeGraphics backBuffer = nativeGraphics.CreateComaptibleBackBuffer(size.Width, size.Height))
            {
                Rectangle rectangle = new Rectangle(0, 0, size.Width, size.Height);

                // Outline
                
                backBuffer.FillRectangle(rectangle, scheme.OutlineColor);

                // Clear off corners so they don't show the outline color

                backBuffer.SetPixel(rectangle.Left, rectangle.Top, Color.White);
                // Right and Bottom lie one past the last pixel, hence the minus one; for a 100 by
                // 40 button the corners are 0 or 99 across and 0 or 39 down.
                backBuffer.SetPixel(rectangle.Right - 1, rectangle.Top, Color.White);
                backBuffer.SetPixel(rectangle.Left, rectangle.Bottom - 1, Color.White);
                backBuffer.SetPixel(rectangle.Right - 1, rectangle.Bottom - 1, Color.White);


                // Edging

                rectangle.Inflate(-outlineThickness, -outlineThickness);

                // For a 100 by 40 button the edging fills (1,1,98,38); the next shrink leaves the
                // face at (4,4,92,32).
                backBuffer.DrawLinearGradient(rectangle, scheme.EdgingStops);
                
                // Face
                
                rectangle.Inflate(-edgingThickness, -edgingThickness);

                backBuffer.DrawLinearGradient(rectangle, scheme.FaceStops);

                bitmap = backBuffer.BackBufferBitmap;
            }

            return bitmap;
        }
    }
}
