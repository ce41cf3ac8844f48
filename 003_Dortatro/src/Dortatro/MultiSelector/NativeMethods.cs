/*
 * Declares the Win32 painting calls, constants and marshalled structures the selector panels use:
 * off-screen drawing through a compatible DC and bitmap, text drawing, solid fills, stretched
 * copies and gradient fills. The structs use sequential layout, so their field order and sizes
 * must match the native definitions. Every DC, bitmap and brush created through these calls is a
 * GDI handle that the caller must release with DeleteDC or DeleteObject.
 */
using System;
using System.Drawing;
using System.Runtime.InteropServices;

namespace Dortatro.MultiSelector
{
    /// <summary>
    /// The user32, gdi32 and msimg32 calls the selector panels paint with.
    /// </summary>
    internal static class NativeMethods
    {
        /// <summary>
        /// The message a window receives when part of it needs repainting; it pairs with BeginPaint
        /// and EndPaint.
        /// </summary>
        public const int WM_PAINT = 0x000F;

        public enum ControlMessages
        {
            /// <summary>
            /// Sent with wParam false to stop a window redrawing and true to resume, which is why
            /// SendMessage takes wParam as bool.
            /// </summary>
            WM_SETREDRAW = 0x000B,
        }

        /// <summary>
        /// The flags combine with bitwise OR; for example DT_CENTER | DT_VCENTER | DT_SINGLELINE
        /// gives 0x25, which centres one line in the rectangle, and DT_VCENTER only takes effect
        /// together with DT_SINGLELINE.
        /// </summary>
        [Flags]
        public enum DrawTextFlags : uint
        {
            DT_CENTER = 0x00000001,
            DT_VCENTER = 0x00000004,
            DT_SINGLELINE = 0x00000020,
            DT_NOCLIP = 0x00000100,
            DT_WORD_ELLIPSIS = 0x00040000,
        }

        public enum TernaryRasterOperations : uint
        {
            /// <summary>
            /// Copies the source pixels straight to the destination.
            /// </summary>
            SRCCOPY = 0x00CC0020,
        }

        public enum StretchMode
        {
            /// <summary>
            /// Averages source pixels when a bitmap is shrunk, so a stretched image keeps its
            /// detail smoother than with plain dropping of pixels.
            /// </summary>
            STRETCH_HALFTONE = 4,
        }

        [StructLayout(LayoutKind.Sequential)]
        public struct RECT
        {
            public int Left;
            public int Top;
            public int Right;
            public int Bottom;

            /// <summary>
            /// Right and Bottom are exclusive in both System.Drawing.Rectangle and the Win32 RECT,
            /// so the four edges copy over unchanged.
            /// </summary>
            public static RECT FromRectangle(Rectangle rectangle)
            {
                RECT rect;
                rect.Left = rectangle.Left;
                rect.Top = rectangle.Top;
                rect.Right = rectangle.Right;
                rect.Bottom = rectangle.Bottom;
                return rect;
            }
        }

        [StructLayout(LayoutKind.Sequential)]
        public struct PAINTSTRUCT
        {
            /// <summary>
            /// The bool fields marshal as 4-byte Win32 BOOL values by default, which matches the
            /// native PAINTSTRUCT layout.
            /// </summary>
            public IntPtr hdc;
            public bool fErase;
            public RECT rcPaint;
            public bool fRestore;
            public bool fIncUpdate;
            /// <summary>
            /// SizeConst keeps the reserved buffer inline at 32 bytes, so the managed struct is the
            /// same size as the native one.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)]
            public byte[] rgbReserved;
        }

        [StructLayout(LayoutKind.Sequential)]
        public struct TRIVERTEX
        {
            public int x;
            public int y;
            public ushort Red;
            public ushort Green;
            public ushort Blue;
            public ushort Alpha;

            /// <summary>
            /// GradientFill takes 16-bit colour channels; shifting each 8-bit channel left by 8
            /// maps, for example, R = 255 to 0xFF00 and R = 0 to 0.
            /// </summary>
            public TRIVERTEX(int x, int y, Color color)
            {
                this.x = x;
                this.y = y;
                Red = (ushort)(color.R << 8);
                Green = (ushort)(color.G << 8);
                Blue = (ushort)(color.B << 8);
                Alpha = (ushort)(color.A << 8);
            }
        }

        [StructLayout(LayoutKind.Sequential)]
        public struct GRADIENT_RECT
        {
            /// <summary>
            /// Indexes into the TRIVERTEX array handed to GradientFill, naming the two opposite
            /// corners of one gradient rectangle.
            /// </summary>
            public uint UpperLeft;
            public uint LowerRight;

            public GRADIENT_RECT(uint upperLeft, uint lowerRight)
            {
                UpperLeft = upperLeft;
                LowerRight = lowerRight;
            }
        }

        [DllImport("user32.dll")]
        public static extern IntPtr SendMessage(IntPtr hWnd, int msg, bool wParam, int lParam);

        [DllImport("user32.dll")]
        public static extern IntPtr BeginPaint(IntPtr hwnd, out PAINTSTRUCT lpPaint);

        [DllImport("user32.dll")]
        public static extern bool EndPaint(IntPtr hWnd, [In] ref PAINTSTRUCT lpPaint);

        /// <summary>
        /// An nCount of -1 makes DrawText measure a null-terminated string; CharSet.Unicode
        /// marshals lpString as UTF-16.
        /// </summary>
        [DllImport("user32.dll", CharSet = CharSet.Unicode)]
        public static extern int DrawText(IntPtr hdc, string lpString, int nCount, ref RECT lpRect, DrawTextFlags uFormat);

        [DllImport("user32.dll")]
        public static extern int FillRect(IntPtr hDC, [In] ref RECT lprc, IntPtr hbr);

        [DllImport("gdi32.dll")]
        public static extern IntPtr CreateCompatibleDC(IntPtr hdc);

        [DllImport("gdi32.dll")]
        public static extern IntPtr CreateCompatibleBitmap(IntPtr hdc, int nWidth, int nHeight);

        [DllImport("gdi32.dll")]
        public static extern IntPtr SelectObject(IntPtr hdc, IntPtr hgdiobj);

        [DllImport("gdi32.dll")]
        public static extern bool DeleteObject(IntPtr hObject);

        [DllImport("gdi32.dll")]
        public static extern bool DeleteDC(IntPtr hdc);

        [DllImport("gdi32.dll")]
        public static extern int SetBkMode(IntPtr hdc, int iBkMode);

        /// <summary>
        /// crColor here and in CreateSolidBrush and SetPixel is a COLORREF laid out as 0x00BBGGRR,
        /// with red in the low byte, unlike Color.ToArgb.
        /// </summary>
        [DllImport("gdi32.dll")]
        public static extern uint SetTextColor(IntPtr hdc, int crColor);

        [DllImport("gdi32.dll")]
        public static extern bool BitBlt(IntPtr hdc, int nXDest, int nYDest, int nWidth, int nHeight, IntPtr hdcSrc, int nXSrc, int nYSrc, TernaryRasterOperations dwRop);

        [DllImport("gdi32.dll")]
        public static extern bool StretchBlt(IntPtr hdcDest, int nXOriginDest, int nYOriginDest, int nWidthDest, int nHeightDest,
            IntPtr hdcSrc, int nXOriginSrc, int nYOriginSrc, int nWidthSrc, int nHeightSrc, TernaryRasterOperations dwRop);

        [DllImport("gdi32.dll")]
        public static extern int SetStretchBltMode(IntPtr hdc, StretchMode iStretchMode);

        [DllImport("gdi32.dll")]
        public static extern IntPtr CreateSolidBrush(int crColor);

        [DllImport("gdi32.dll")]
        public static extern uint SetPixel(IntPtr hdc, int x, int y, int crColor);

        /// <summary>
        /// dwNumVertex and dwNumMesh must match the counts of entries used in the two arrays, and
        /// dwMode chooses a horizontal or vertical fill for rectangle meshes.
        /// </summary>
        [DllImport("msimg32.dll")]
        public static extern bool GradientFill(IntPtr hdc, TRIVERTEX[] pVertex, uint dwNumVertex, GRADIENT_RECT[] pMesh, uint dwNumMesh, uint dwMode);
    }
}
