/*
 * Paints custom scroll bars in one of three ways: from caller-supplied bitmaps, through a
 * visual-style theme handle, or with classic frame controls when no theme handle is available.
 * DrawBitmapTheme clears the surface, makes sure a thumb buffer exists, and hands off to the
 * horizontal or vertical bitmap routine. DrawSystemTheme picks the themed or classic path and the
 * matching orientation. Each path draws the track before the thumb, so the thumb lands on top. The
 * only state carried between calls is the thumbDisplay image, which the caller owns and passes by
 * ref so it can be reused from paint to paint.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;

namespace Dortatro.Scope.Presentation
{
    /// <summary>
    /// Holds only static drawing routines and no fields, so calls share nothing beyond what callers
    /// pass in, chiefly the thumbDisplay buffer passed by ref.
    /// </summary>
    public class ThemeEngine
    {
        /// <summary>
        /// Horizontal bars use Left and Right, and vertical bars use Up and Down; None, or a value
        /// from the other axis, means no jump shading and no thumb mirroring.
        /// </summary>
        public enum ScrollDirection
        {
            None = 0,
            Left = 1,
            Right = 2,
            Up = 3,
            Down = 4,
        }

        /// <summary>
        /// Paints the up arrow, the down arrow, the track and the thumb, in that order. Each part
        /// with no image falls back to a solid brush fill. Every image drawn is cast to Bitmap to
        /// read its top-left pixel, so a non-Bitmap Image throws InvalidCastException. Because the
        /// track is painted after the arrows, a barArea that overlaps the arrow areas covers them.
        /// </summary>
        static public void DrawVerticalBitmapTheme(Graphics graphics,
            Brush arrowBrush,
            Brush arrowDownBrush,
            Brush barBrush,
            Image upArrowImage,
            Image upArrowClickImage,
            Image downArrowImage,
            Image downArrowClickImage,
            Image verticalScrollImage,
            Rectangle barArea,
            Rectangle thumbArea,
            Rectangle arrowUpArea,
            Rectangle arrowDownArea,
            bool mouseDownUpArrow,
            bool mouseDownDownArrow,
            ref Image thumbDisplay,
            Image thumbCurrent)
        {
            Color transparencyColor = Color.Magenta;
            // One ImageAttributes serves every draw below; each SetColorKey call replaces the
            // previous key, so every image is keyed by its own top-left pixel rather than by a
            // common color.
            ImageAttributes imageAttrib = new ImageAttributes();

            // up arrow
            if (upArrowImage == null)
            {
                // With no normal up image, the pressed flag alone picks the brush, and a click
                // image is ignored here even if one was given.
                if (mouseDownUpArrow)
                {
                    graphics.FillRectangle(arrowDownBrush, arrowUpArea);
                }
                else
                {
                    graphics.FillRectangle(arrowBrush, arrowUpArea);
                }
            }
            else
            {
                if (mouseDownUpArrow)
                {
                    // A click image is consulted only when a normal image exists; pressed with no
                    // click image falls back to the flat pressed brush, not to the normal image.
                    if (upArrowClickImage == null)
                    {
                        graphics.FillRectangle(arrowDownBrush, arrowUpArea);
                    }
                    else
                    {
                        // Every pixel exactly equal to the one at (0,0) is skipped when drawing,
                        // e.g. a magenta corner makes all magenta pixels transparent. The whole
                        // source image is stretched into arrowUpArea.
                        transparencyColor = ((Bitmap)upArrowClickImage).GetPixel(0, 0);
                        imageAttrib.SetColorKey(transparencyColor, transparencyColor);
                        graphics.DrawImage(upArrowClickImage, arrowUpArea, 0, 0, upArrowClickImage.Width, upArrowClickImage.Height, GraphicsUnit.Pixel, imageAttrib);
                    }
                }
                else
                {
                    // Unpressed state uses the same corner-pixel keying and stretching as the
                    // pressed case, applied to the normal image.
                    transparencyColor = ((Bitmap)upArrowImage).GetPixel(0, 0);
                    imageAttrib.SetColorKey(transparencyColor, transparencyColor);
                    graphics.DrawImage(upArrowImage, arrowUpArea, 0, 0, upArrowImage.Width, upArrowImage.Height, GraphicsUnit.Pixel, imageAttrib);
                }
            }

            // down arrow
            if (downArrowImage == null)
            {
                // Down arrow repeats the up arrow's three-way choice, driven by mouseDownDownArrow
                // and the down images.
                if (mouseDownDownArrow)
                {
                    graphics.FillRectangle(arrowDownBrush, arrowDownArea);
                }
                else
                {
                    graphics.FillRectangle(arrowBrush, arrowDownArea);
                }
            }
            else
            {
                if (mouseDownDownArrow)
                {
                    if (downArrowClickImage == null)
                    {
                        graphics.FillRectangle(arrowDownBrush, arrowDownArea);
                    }
                    else
                    {
                        transparencyColor = ((Bitmap)downArrowClickImage).GetPixel(0, 0);
                        imageAttrib.SetColorKey(transparencyColor, transparencyColor);
                        graphics.DrawImage(downArrowClickImage, arrowDownArea, 0, 0, downArrowClickImage.Width, downArrowClickImage.Height, GraphicsUnit.Pixel, imageAttrib);
                    }
                }
                else
                {
                    transparencyColor = ((Bitmap)downArrowImage).GetPixel(0, 0);
                    imageAttrib.SetColorKey(transparencyColor, transparencyColor);
                    graphics.DrawImage(downArrowImage, arrowDownArea, 0, 0, downArrowImage.Width, downArrowImage.Height, GraphicsUnit.Pixel, imageAttrib);
                }
            }

            // vertical
            if (verticalScrollImage == null)
            {
                // Track without an image becomes a plain barBrush fill over barArea.
                graphics.FillRectangle(barBrush, barArea);
            }
            else
            {
                // Track image is stretched to fill barArea whatever its pixel size, e.g. a 16x16
                // image into a 17x200 bar, and is keyed by its own top-left pixel.
                transparencyColor = ((Bitmap)verticalScrollImage).GetPixel(0, 0);
                imageAttrib.SetColorKey(transparencyColor, transparencyColor);
                graphics.DrawImage(verticalScrollImage, barArea, 0, 0, verticalScrollImage.Width, verticalScrollImage.Height, GraphicsUnit.Pixel, imageAttrib);
            }

            // thumb
            if (thumbArea.Width != 0 && thumbArea.Height != 0 && thumbDisplay != null && thumbCurrent != null)
            {
                // thumbCurrent is copied into the thumbDisplay buffer at its native size from the
                // origin. Graphics.FromImage needs a non-indexed pixel format, which the Bitmap
                // allocated in DrawBitmapTheme has. The using disposes this Graphics before the
                // buffer is read back.
                using (Graphics graphicsThumbArea = Graphics.FromImage(thumbDisplay))
                {
                    graphicsThumbArea.DrawImage(thumbCurrent, 0, 0, thumbCurrent.Width, thumbCurrent.Height);
                }
                // Transparency key comes from the composed buffer rather than from thumbCurrent;
                // the buffer is then stretched into thumbArea.
                transparencyColor = ((Bitmap)thumbDisplay).GetPixel(0, 0);
                imageAttrib.SetColorKey(transparencyColor, transparencyColor);
                graphics.DrawImage(thumbDisplay, thumbArea, 0, 0, thumbDisplay.Width, thumbDisplay.Height, GraphicsUnit.Pixel, imageAttrib);
            }
        }

        /// <summary>
        /// Draws the bitmap version of the horizontal scroll bar
        /// </summary>
        static public void DrawHorizontalBitmapTheme(
            Graphics graphics,
            Brush arrowBrush,
            Brush arrowDownBrush,
            Brush barBrush,
            Image leftArrowImage,
            Image leftArrowClickImage,
            Image rightArrowImage,
            Image rightArrowClickImage,
            Image horizontalScrollImage,
            Rectangle barArea,
            Rectangle thumbArea,
            Rectangle arrowLeftArea,
            Rectangle arrowRightArea,
            bool mouseDownLeftArrow,
            bool mouseDownRightArrow,
            ref Image thumbDisplay,
            Image thumbCurrent,
            ScrollDirection direction
        )

        {
            Color transparencyColor = Color.Magenta;
            // Mirrors the vertical routine with left and right arrows and the horizontal track;
            // the only added step is that the thumb buffer may be flipped according to direction.
            ImageAttributes imageAttrib = new ImageAttributes();

            // left arrow
            if (leftArrowImage == null)
            {
                // With no normal left image, the pressed flag alone picks between the pressed and
                // normal brushes.
                if (mouseDownLeftArrow)
                {
                    graphics.FillRectangle(arrowDownBrush, arrowLeftArea);
                }
                else
                {
                    graphics.FillRectangle(arrowBrush, arrowLeftArea);
                }
            }
            else
            {
                if (mouseDownLeftArrow)
                {
                    // Pressed left arrow with no click image falls back to the pressed brush even
                    // though a normal image exists.
                    if (leftArrowClickImage == null)
                    {
                        graphics.FillRectangle(arrowDownBrush, arrowLeftArea);
                    }
                    else
                    {
                        transparencyColor = ((Bitmap)leftArrowClickImage).GetPixel(0, 0);
                        imageAttrib.SetColorKey(transparencyColor, transparencyColor);
                        graphics.DrawImage(leftArrowClickImage, arrowLeftArea, 0, 0, leftArrowClickImage.Width, leftArrowClickImage.Height, GraphicsUnit.Pixel, imageAttrib);
                    }
                }
                else
                {
                    transparencyColor = ((Bitmap)leftArrowImage).GetPixel(0, 0);
                    imageAttrib.SetColorKey(transparencyColor, transparencyColor);
                    graphics.DrawImage(leftArrowImage, arrowLeftArea, 0, 0, leftArrowImage.Width, leftArrowImage.Height, GraphicsUnit.Pixel, imageAttrib);
                }
            }

            // right arrow
            if (rightArrowImage == null)
            {
                // Right arrow follows the same three-way choice as the left arrow, driven by
                // mouseDownRightArrow.
                if (mouseDownRightArrow)
                {
                    graphics.FillRectangle(arrowDownBrush, arrowRightArea);
                }
                else
                {
                    graphics.FillRectangle(arrowBrush, arrowRightArea);
                }
            }
            else
            {
                if (mouseDownRightArrow)
                {
                    if (rightArrowClickImage == null)
                    {
                        graphics.FillRectangle(arrowDownBrush, arrowRightArea);
                    }
                    else
                    {
                        transparencyColor = ((Bitmap)rightArrowClickImage).GetPixel(0, 0);
                        imageAttrib.SetColorKey(transparencyColor, transparencyColor);
                        graphics.DrawImage(rightArrowClickImage, arrowRightArea, 0, 0, rightArrowClickImage.Width, rightArrowClickImage.Height, GraphicsUnit.Pixel, imageAttrib);
                    }
                }
                else
                {
                    transparencyColor = ((Bitmap)rightArrowImage).GetPixel(0, 0);
                    imageAttrib.SetColorKey(transparencyColor, transparencyColor);
                    graphics.DrawImage(rightArrowImage, arrowRightArea, 0, 0, rightArrowImage.Width, rightArrowImage.Height, GraphicsUnit.Pixel, imageAttrib);
                }
            }

            // horizontal
            if (horizontalScrollImage == null)
            {
                graphics.FillRectangle(barBrush, barArea);
            }
            else
            {
                // Track image is stretched over barArea and keyed by its top-left pixel, after
                // both arrows are painted.
                transparencyColor = ((Bitmap)horizontalScrollImage).GetPixel(0, 0);
                imageAttrib.SetColorKey(transparencyColor, transparencyColor);
                graphics.DrawImage(horizontalScrollImage, barArea, 0, 0, horizontalScrollImage.Width, horizontalScrollImage.Height, GraphicsUnit.Pixel, imageAttrib);
            }
            // thumb
            if (thumbArea.Width != 0 && thumbArea.Height != 0 && thumbDisplay != null && thumbCurrent != null)
            {
                // Thumb is drawn only when thumbArea has non-zero width and height and both thumb
                // images exist; thumbCurrent is first copied into the buffer at native size.
                using (Graphics graphicsThumbArea = Graphics.FromImage(thumbDisplay))
                {
                    graphicsThumbArea.DrawImage(thumbCurrent, 0, 0, thumbCurrent.Width, thumbCurrent.Height);
                }
                // Key is sampled before the flip below, so it is taken from the unflipped top-left
                // pixel, which sits at the top-right after a horizontal flip.
                transparencyColor = ((Bitmap)thumbDisplay).GetPixel(0, 0);
                imageAttrib.SetColorKey(transparencyColor, transparencyColor);
                // Only Left mirrors the thumb. RotateFlip changes thumbDisplay itself, the image
                // the caller holds through ref, rather than a copy.
                if (direction == ScrollDirection.Left)
                {
                    thumbDisplay.RotateFlip(RotateFlipType.RotateNoneFlipX);
                }
                graphics.DrawImage(thumbDisplay, thumbArea, 0, 0, thumbDisplay.Width, thumbDisplay.Height, GraphicsUnit.Pixel, imageAttrib);
            }
        }

        /// <summary>
        /// Entry point for bitmap drawing. It clears graphics to backColor, then draws only the
        /// requested orientation, ignoring the other orientation's images, areas and pressed flags.
        /// Any orientation other than HorizontalScroll takes the vertical path. Fallback colors are
        /// fixed here: white arrows, dark gray pressed arrows and a black track.
        /// </summary>
        static public void DrawBitmapTheme(Graphics graphics, ref Image thumbDisplay, Image thumbCurrent, Color backColor, ScrollOrientation orientation, Image upArrowImage, Image upArrowClickImage, Image leftArrowImage, Image leftArrowClickImage, Image downArrowImage, Image downArrowClickImage, Image rightArrowImage, Image rightArrowClickImage, Image horizontalScrollImage, Image verticalScrollImage, Rectangle barArea, Rectangle thumbArea, Rectangle arrowLeftArea, Rectangle arrowRightArea, Rectangle arrowUpArea, Rectangle arrowDownArea, bool mouseDownLeftArrow, bool mouseDownRightArrow, bool mouseDownUpArrow, bool mouseDownDownArrow, ScrollDirection horizontalDirection, ScrollDirection verticalDirection)
        {
            // Allocates the thumb buffer once, sized to thumbCurrent, e.g. 17x40 for a 17x40
            // thumb. Because thumbDisplay is ref, later calls reuse it without resizing even if
            // thumbCurrent changes size. If thumbCurrent is null, thumbDisplay stays null and no
            // thumb is drawn.
            if (thumbDisplay == null && thumbCurrent != null)            
                thumbDisplay = new Bitmap(thumbCurrent.Width, thumbCurrent.Height);

            // Nested using blocks dispose every brush when drawing ends, including on the early
            // return from the horizontal branch.
            using (Brush arrowBrush = new SolidBrush(Color.White))
            {
                using (Brush arrowDownBrush = new SolidBrush(Color.DarkGray))
                {
                    using (Brush barBrush = new SolidBrush(Color.Black))
                    {
                        using (Brush transparencyBrush = new SolidBrush(Color.White))
                        {
                            using (Brush disposeOnlyBrush = new SolidBrush(Color.Transparent))
                            {
                                // Clearing first means any pixel not covered by a part shows
                                // backColor.
                                graphics.Clear(backColor);
                                if (orientation == ScrollOrientation.HorizontalScroll)
                                {
                                    DrawHorizontalBitmapTheme(graphics, arrowBrush, arrowDownBrush, barBrush,
                                        leftArrowImage, leftArrowClickImage, rightArrowImage, rightArrowClickImage, horizontalScrollImage,
                                        barArea, thumbArea, arrowLeftArea, arrowRightArea,
                                        mouseDownLeftArrow, mouseDownRightArrow,
                                        ref thumbDisplay, thumbCurrent, horizontalDirection);
                                    // Return keeps the vertical routine from also running for a
                                    // horizontal bar.
                                    return;
                                }
                                DrawVerticalBitmapTheme(graphics, arrowBrush, arrowDownBrush, barBrush,
                                    upArrowImage, upArrowClickImage, downArrowImage, downArrowClickImage,
                                    verticalScrollImage,
                                    barArea, thumbArea, arrowUpArea, arrowDownArea,
                                    mouseDownUpArrow, mouseDownDownArrow,
                                    ref thumbDisplay, thumbCurrent);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Chooses between theme rendering and classic rendering. A non-zero theme handle from the
        /// caller is used as given. A Zero handle is replaced by one opened for "Scrollbar", but
        /// only when NativeRoutines.IsThemeActive returns 1 and Application.RenderWithVisualStyles
        /// is true. With no handle, the classic routines draw, and only they use backColor, jumped
        /// and the pressed flags.
        /// </summary>
        static public void DrawSystemTheme(Graphics graphics,
           IntPtr theme,
           IntPtr handle,
           Rectangle clientRect,
           Rectangle barArea,
           Rectangle thumbArea,
           Rectangle arrowLeftArea,
           Rectangle arrowRightArea,
           Rectangle arrowUpArea,
           Rectangle arrowDownArea,
           ScrollOrientation orientation,
           ScrollDirection horizontalDirection,
           ScrollDirection verticalDirection,
           Color backColor,
           bool jumped,
           bool enabled,
           bool leftPressed,
           bool rightPressed,
           bool upPressed,
           bool downPressed
    )
        {
            // Records ownership so that only a handle opened here is closed here; a
            // caller-supplied handle is left for the caller to close.
            bool openedTheme = false;
            if (NativeRoutines.IsThemeActive() == 1 && Application.RenderWithVisualStyles && theme == IntPtr.Zero)
            {
                openedTheme = true;
                theme = NativeRoutines.OpenThemeData(handle, "Scrollbar");
            }

            // A handle still Zero after the open attempt sends drawing to the classic path.
            if (theme != IntPtr.Zero)
            {
                if (orientation == ScrollOrientation.HorizontalScroll)
                {
                    DrawHorizontalScrollbarSystem(graphics, theme, clientRect,
                        barArea, arrowLeftArea, arrowRightArea, thumbArea, enabled);
                }
                else
                {
                    DrawVerticalScrollbarSystem(graphics, theme, clientRect,
                        barArea, arrowUpArea, arrowDownArea, thumbArea, enabled);
                }
                // Handle opened above is closed only after both the track and the thumb have been
                // drawn with it.
                if (openedTheme)
                {
                    NativeRoutines.CloseThemeData(theme);
                }
            }
            else
            {
                if (orientation == ScrollOrientation.HorizontalScroll)
                {
                    DrawHorizontalScrollbarWin2k(graphics, clientRect, barArea, thumbArea,
                        arrowLeftArea, arrowRightArea, backColor,
                        orientation, horizontalDirection, verticalDirection,
                        jumped, leftPressed, rightPressed, enabled);
                }
                else
                {
                    DrawVerticalScrollbarWin2k(graphics, clientRect, barArea, thumbArea,
                        arrowUpArea, arrowDownArea, backColor,
                        orientation, horizontalDirection, verticalDirection,
                        jumped, upPressed, downPressed, enabled);
                }
            }
        }

        /// <summary>
        /// Takes graphics' device context for the whole sequence; between GetHdc and ReleaseHdc,
        /// graphics itself must not be drawn on, so every part goes through hdc. The order is
        /// track, left arrow, right arrow, thumb, so the thumb ends on top. clientRect is passed as
        /// the clip rectangle for each part.
        /// </summary>
        static public void DrawHorizontalScrollbarSystem(Graphics graphics, IntPtr theme, Rectangle clientRect, Rectangle barArea, Rectangle arrowLeftArea, Rectangle arrowRightArea, Rectangle thumbArea, bool enabled)
        {
            IntPtr hdc = graphics.GetHdc();

            DrawTrackbarSystem(hdc, theme, barArea, clientRect);

            // Graphics left arrow
            DrawLeftArrowSystem(hdc, theme, arrowLeftArea, clientRect, enabled);

            // Graphics right arrow
            DrawRightArrowSystem(hdc, theme, arrowRightArea, clientRect, enabled);

            // Graphics track thumb
            DrawTrackThumbSystem(hdc, theme, thumbArea, clientRect);

            graphics.ReleaseHdc(hdc);
        }

        /// <summary>
        /// Same sequence as the horizontal version, with up and down arrows in place of left and
        /// right.
        /// </summary>
        static public void DrawVerticalScrollbarSystem(Graphics graphics, IntPtr theme, Rectangle clientRect, Rectangle barArea, Rectangle arrowUpArea, Rectangle arrowDownArea, Rectangle thumbArea, bool enabled)
        {
            IntPtr hdc = graphics.GetHdc();

            DrawTrackbarSystem(hdc, theme, barArea, clientRect);

            // Graphics up arrow
            DrawUpArrowSystem(hdc, theme, arrowUpArea, clientRect, enabled);

            // Graphics down arrow
            DrawDownArrowSystem(hdc, theme, arrowDownArea, clientRect, enabled);

            // Graphics track thumb
            DrawTrackThumbSystem(hdc, theme, thumbArea, clientRect);

            graphics.ReleaseHdc(hdc);
        }
		
        /// <summary>
        /// Draws the system track bar
        /// </summary>
        static public void DrawTrackbarSystem(IntPtr hdc, IntPtr theme, Rectangle bounds, Rectangle clip)
        {
            // bounds places the part and clip limits painting to the client area. The integer pair
            // is fixed, so the track looks the same whether or not the bar is enabled.
            Rect bounds_rect = new Rect(bounds);
            Rect clip_rect = new Rect(clip);

            NativeRoutines.DrawThemeBackground(theme, hdc, 5, 9, ref bounds_rect, ref clip_rect);
        }

        /// <summary>
        /// Draws the system up arrow
        /// </summary>
        static public void DrawUpArrowSystem(IntPtr hdc, IntPtr theme, Rectangle bounds, Rectangle clip, bool enabled)
        {
            Rect bounds_rect = new Rect(bounds);
            Rect clip_rect = new Rect(clip);

            // Enabled and disabled calls differ only in the last integer, 1 versus 4 here. All
            // four arrow routines share the first integer 1 and use the pairs 1/4, 5/8, 9/12 and
            // 13/16 for enabled/disabled.
            if (!enabled)
                NativeRoutines.DrawThemeBackground(theme, hdc, 1, 4, ref bounds_rect, ref clip_rect);
            else
                NativeRoutines.DrawThemeBackground(theme, hdc, 1, 1, ref bounds_rect, ref clip_rect);
        }

        /// <summary>
        /// Draws the system down arrow
        /// </summary>
        static public void DrawDownArrowSystem(IntPtr hdc, IntPtr theme, Rectangle bounds, Rectangle clip, bool enabled)
        {
            Rect bounds_rect = new Rect(bounds);
            Rect clip_rect = new Rect(clip);

            // Down arrow uses 5 when enabled and 8 when disabled.
            if (!enabled)
                NativeRoutines.DrawThemeBackground(theme, hdc, 1, 8, ref bounds_rect, ref clip_rect);

            else
                NativeRoutines.DrawThemeBackground(theme, hdc, 1, 5, ref bounds_rect, ref clip_rect);
        }

        /// <summary>
        /// Draws the system left arrow
        /// </summary>
        static public void DrawLeftArrowSystem(IntPtr hdc, IntPtr theme, Rectangle bounds, Rectangle clip, bool enabled)
        {
            Rect bounds_rect = new Rect(bounds);
            Rect clip_rect = new Rect(clip);

            // Left arrow uses 9 when enabled and 12 when disabled.
            if (!enabled)
                NativeRoutines.DrawThemeBackground(theme, hdc, 1, 12, ref bounds_rect, ref clip_rect);
            else
                NativeRoutines.DrawThemeBackground(theme, hdc, 1, 9, ref bounds_rect, ref clip_rect);
        }

        /// <summary>
        /// Draws the system right arrow
        /// </summary>
        static public void DrawRightArrowSystem(IntPtr hdc, IntPtr theme, Rectangle bounds, Rectangle clip, bool enabled)
        {
            Rect bounds_rect = new Rect(bounds);
            Rect clip_rect = new Rect(clip);

            // Right arrow uses 13 when enabled and 16 when disabled.
            if (!enabled)
                NativeRoutines.DrawThemeBackground(theme, hdc, 1, 16, ref bounds_rect, ref clip_rect);
            else
                NativeRoutines.DrawThemeBackground(theme, hdc, 1, 13, ref bounds_rect, ref clip_rect);
        }

        /// <summary>
        /// Draws the system track thumb
        /// </summary>
        static public void DrawTrackThumbSystem(IntPtr hdc, IntPtr theme, Rectangle bounds, Rectangle clip)
        {
            Rect bounds_rect = new Rect(bounds);
            Rect clip_rect = new Rect(clip);

            // Two layers go into the same bounds, with first integer 2 and then 8, and the second
            // paints over the first. There is no enabled flag, so the thumb looks the same either
            // way.
            NativeRoutines.DrawThemeBackground(theme, hdc, 2, 1, ref bounds_rect, ref clip_rect);

            NativeRoutines.DrawThemeBackground(theme, hdc, 8, 1, ref bounds_rect, ref clip_rect);
        }

        /// <summary>
        /// Draws the win2k track bar
        /// </summary>
        static public void DrawTrackbarWin2k(Graphics graphics, Rectangle bounds, Color backColor, Rectangle clientRect,
            Rectangle barArea, Rectangle thumbArea,
            ScrollOrientation orientation, ScrollDirection horizontalDirection, ScrollDirection verticalDirection, bool jumped)
        {

            // Percent25 hatch sets a quarter of the pixels white over SystemColors.ScrollBar,
            // producing a dotted track.
            using (Brush halftone = new HatchBrush(HatchStyle.Percent25, Color.White, SystemColors.ScrollBar))
            {
                using (Brush backColorHalftone = new SolidBrush(backColor))
                {
                    // Whole client area is filled before the track; both callers pass barArea as
                    // bounds, so the hatch covers exactly the track.
                    graphics.FillRectangle(backColorHalftone, clientRect);
                    graphics.FillRectangle(halftone, bounds);
                    // When jumped, black fills the gap between the track edge and the thumb on the
                    // side named by direction. For a horizontal bar with barArea.X 17 and
                    // thumbArea.X 50, Left fills from x 17 with width 33. With thumbArea.Right 70
                    // and barArea.Right 117, Right fills from x 70 with width 47.
                    if (jumped)
                    {
                        if (orientation == ScrollOrientation.HorizontalScroll)
                        {
                            if (horizontalDirection == ScrollDirection.Left)
                            {
                                ThemeEngine.DrawPressedDirectionBar(graphics,
                                    barArea.X,
                                    barArea.Y,
                                    thumbArea.X - barArea.X,
                                    barArea.Height);
                            }
                            else if (horizontalDirection == ScrollDirection.Right)
                            {
                                ThemeEngine.DrawPressedDirectionBar(graphics, thumbArea.Right, barArea.Y, barArea.Right - thumbArea.Right, barArea.Height);
                            }
                        }
                        else
                        {
                            // Vertical case works the same way on Y and Bottom; e.g. barArea.Y 17
                            // and thumbArea.Y 60 give Up a fill from y 17 with height 43.
                            if (verticalDirection == ScrollDirection.Up)
                            {
                                ThemeEngine.DrawPressedDirectionBar(graphics, barArea.X, barArea.Y, barArea.Width, thumbArea.Y - barArea.Y);
                            }
                            else if (verticalDirection == ScrollDirection.Down)
                            {
                                ThemeEngine.DrawPressedDirectionBar(graphics, barArea.X, thumbArea.Bottom, barArea.Width, barArea.Bottom - thumbArea.Bottom);
                            }
                        }
                    }

                }
            }
        }

        #region Static Helper Functions
        /// <summary>
        /// Uses the shared Brushes.Black, which must not be disposed. A thumb touching the track
        /// edge gives zero width or height, and nothing visible is painted.
        /// </summary>
        static public void DrawPressedDirectionBar(Graphics graphics, int x, int y, int width, int height)
        {
            graphics.FillRectangle(Brushes.Black, new Rectangle(x, y, width, height));
        }



        /// <summary>
        /// Zero-sized thumb areas are skipped before any native call. Flags start at 0x10 and gain
        /// 0x100 when disabled, and the type argument is 4, unlike the 3 used by the arrows.
        /// </summary>
        static public void DrawTrackThumbWin2k(IntPtr hdc, Rectangle r, bool enabled)
        {
            if ((r.Width == 0) || (r.Height == 0))
                return;

            Rect rect = new Rect(r);

            uint flags = 0x10;

            if (!enabled)
                flags |= 0x100;

            NativeRoutines.DrawFrameControl(hdc, ref rect, 4, flags);
        }

        /// <summary>
        /// Four arrow routines differ only in their starting flags: 0, 1, 2 or 3. Each adds 0x100
        /// when disabled and 0x4000 when pressed, and passes type 3. For example, a pressed,
        /// disabled down arrow sends 1 | 0x100 | 0x4000 = 0x4101. Unlike the thumb routine, there
        /// is no zero-size check.
        /// </summary>
        static public void DrawUpArrowWin2k(IntPtr hdc, Rectangle r, bool pressed, bool enabled)
        {
            Rect rect = new Rect(r);
            uint flags = 0;

            if (!enabled)
                flags |= 0x100;

            if (pressed)
                NativeRoutines.DrawFrameControl(hdc, ref rect, 3, 0x4000 | flags);
            else
                NativeRoutines.DrawFrameControl(hdc, ref rect, 3, flags);
        }

        /// <summary>
        /// Down arrow starts from flags 1.
        /// </summary>
        static public void DrawDownArrowWin2k(IntPtr hdc, Rectangle r, bool pressed, bool enabled)
        {
            Rect rect = new Rect(r);
            uint flags = 1;

            if (!enabled)
                flags |= 0x100;

            if (pressed)
                NativeRoutines.DrawFrameControl(hdc, ref rect, 3, 0x4000 | flags);
            else
                NativeRoutines.DrawFrameControl(hdc, ref rect, 3, flags);
        }

        /// <summary>
        /// Left arrow starts from flags 2.
        /// </summary>
        static public void DrawLeftArrowWin2k(IntPtr hdc, Rectangle r, bool pressed, bool enabled)
        {
            Rect rect = new Rect(r);
            uint flags = 2;

            if (!enabled)
                flags |= 0x100;

            if (pressed)
                NativeRoutines.DrawFrameControl(hdc, ref rect, 3, 0x4000 | flags);
            else
                NativeRoutines.DrawFrameControl(hdc, ref rect, 3, flags);
        }

        /// <summary>
        /// Right arrow starts from flags 3.
        /// </summary>
        static public void DrawRightArrowWin2k(IntPtr hdc, Rectangle r, bool pressed, bool enabled)
        {
            Rect rect = new Rect(r);
            uint flags = 3;

            if (!enabled)
                flags |= 0x100;

            if (pressed)
                NativeRoutines.DrawFrameControl(hdc, ref rect, 3, 0x4000 | flags);
            else
                NativeRoutines.DrawFrameControl(hdc, ref rect, 3, flags);
        }

        /// <summary>
        /// Order matters: the track is painted through graphics before GetHdc, because graphics
        /// cannot be used while its HDC is held. The arrows and thumb then go through the HDC, and
        /// ReleaseHdc hands the surface back to graphics.
        /// </summary>
        static public void DrawHorizontalScrollbarWin2k(Graphics graphics, Rectangle clientRect, Rectangle barArea, Rectangle thumbArea,
        Rectangle arrowLeftArea, Rectangle arrowRightArea, Color backColor,
        ScrollOrientation orientation, ScrollDirection horizontalDirection, ScrollDirection verticalDirection,
        bool jumped, bool leftPressed, bool rightPressed, bool enabled)
        {
            ThemeEngine.DrawTrackbarWin2k(graphics, barArea, backColor, clientRect, barArea, thumbArea, orientation,
                    horizontalDirection, verticalDirection,
                    jumped);
            IntPtr hdc = graphics.GetHdc();
            ThemeEngine.DrawLeftArrowWin2k(hdc, arrowLeftArea, leftPressed, enabled);

            ThemeEngine.DrawRightArrowWin2k(hdc, arrowRightArea, rightPressed, enabled);

            ThemeEngine.DrawTrackThumbWin2k(hdc, thumbArea, enabled);

            graphics.ReleaseHdc(hdc);
        }

        /// <summary>
        /// Same order as the horizontal classic version: Graphics-based track first, then up arrow,
        /// down arrow and thumb through the HDC.
        /// </summary>
        static public void DrawVerticalScrollbarWin2k(Graphics graphics, Rectangle clientRect, Rectangle barArea, Rectangle thumbArea, Rectangle arrowUpArea, Rectangle arrowDownArea, Color backColor, ScrollOrientation orientation, ScrollDirection horizontalDirection, ScrollDirection verticalDirection, bool jumped, bool upPressed, bool downPressed, bool enabled)
        {
            ThemeEngine.DrawTrackbarWin2k(graphics, barArea, backColor, clientRect, barArea, thumbArea, orientation,
                    horizontalDirection, verticalDirection,
                    jumped);
            IntPtr hdc = graphics.GetHdc();
            ThemeEngine.DrawUpArrowWin2k(hdc, arrowUpArea, upPressed, enabled);

            ThemeEngine.DrawDownArrowWin2k(hdc, arrowDownArea, downPressed, enabled);

            ThemeEngine.DrawTrackThumbWin2k(hdc, thumbArea, enabled);

            graphics.ReleaseHdc(hdc);
        }



        #endregion
    }
}
