using System;
using System.Drawing;
using System.Runtime.InteropServices;

namespace Dortatro.Scope.Presentation
{
    //
    // Summary:
    //     A RECT structure required by DrawThemeBackground.
    [StructLayout( LayoutKind.Explicit )]
    public struct Rect
    {
        //
        // Summary:
        //     The x-coordinate of the upper-left corner of the rectangle.
        [FieldOffset( 0 )]
        public Int32 Left;
        //
        // Summary:
        //     The y-coordinate of the upper-left corner of the rectangle.
        [FieldOffset( 4 )]
        public Int32 Top;
        //
        // Summary:
        //     The x-coordinate of the lower-right corner of the rectangle.
        [FieldOffset( 8 )]
        public Int32 Right;
        //
        // Summary:
        //     The y-coordinate of the lower-right corner of the rectangle.
        [FieldOffset( 12 )]
        public Int32 Bottom;

        //
        // Summary:
        //     Initializes a new instance of the Rect struct.
        //
        // Parameters:
        //   left:
        //     The x-coordinate of the upper-left corner of the rectangle.
        //
        //   top:
        //     The y-coordinate of the upper-left corner of the rectangle.
        //
        //   right:
        //     The x-coordinate of the lower-right corner of the rectangle.
        //
        //   bottom:
        //     The y-coordinate of the lower-right corner of the rectangle.
        public Rect( Int32 left, Int32 top, Int32 right, Int32 bottom )
        {
            Left = left;
            Top = top;
            Right = right;
            Bottom = bottom;
        }
        //
        // Summary:
        //     Initializes a new instance of the Rect struct with a Rectangle object.
        //
        // Parameters:
        //   rect:
        //     The Rectangle object to assign to the the new Rect structure.
        public Rect( Rectangle rect )
        {
            // Right and Bottom are exclusive edges: Rectangle(10,5,20,15) gives Right=30 and
            // Bottom=20.
            Left = rect.Left;
            Top = rect.Top;
            Right = rect.Right;
            Bottom = rect.Bottom;
        }

        //
        // Summary:
        //     Converts the Rect structure to a Rectangle structure.
        //
        // Returns:
        //     A Rectangle structure.
        public Rectangle ToRectangle()
        {
            // Rectangle takes a width and height, so they are computed from the edges. For
            // Left=10, Top=5, Right=30, Bottom=20 this gives X=10, Y=5, Width=20, Height=15.
            return new Rectangle( Left, Top, ( Right - Left ), ( Bottom - Top ) );
        }
    }

    class NativeRoutines
    {
        public NativeRoutines()
        {
        }

        /// <summary>
        /// These values are passed as uType to DrawFrameControl.
        /// </summary>
        public enum DFC : int
        {
            DFC_CAPTION = 1,
            DFC_MENU = 2,
            DFC_SCROLL = 3,
            DFC_BUTTON = 4,
            DFC_POPUPMENU = 5
        };

        /// <summary>
        /// Flags from different groups share values, for example DFCS_SCROLLUP, DFCS_BUTTONCHECK
        /// and DFCS_MENUARROW are all 0. Pick one part value for the chosen DFC type, then OR in
        /// any style flags from 0x0100 upward.
        /// </summary>
        public enum DFCS : int
        {
            DFCS_CAPTIONCLOSE = 0,
            DFCS_CAPTIONMIN = 0x00000001,
            DFCS_CAPTIONMAX = 0x00000002,
            DFCS_CAPTIONRESTORE = 0x00000003,
            DFCS_CAPTIONHELP = 0x00000004,

            DFCS_MENUARROW = 0x0000,
            DFCS_MENUCHECK = 0x0001,
            DFCS_MENUBULLET = 0x0002,
            DFCS_MENUARROWRIGHT = 0x0004,

            /* Scroll bar states */
            DFCS_SCROLLUP = 0x0000,
            DFCS_SCROLLDOWN = 0x0001,
            DFCS_SCROLLLEFT = 0x0002,
            DFCS_SCROLLRIGHT = 0x0003,
            DFCS_SCROLLCOMBOBOX = 0x0005,
            DFCS_SCROLLSIZEGRIP = 0x0008,
            DFCS_SCROLLSIZEGRIPRIGHT = 0x0010,

            /* Button states */
            DFCS_BUTTONCHECK = 0x0000,
            DFCS_BUTTONRADIOIMAGE = 0x0001,
            DFCS_BUTTONRADIOMASK = 0x0002,
            DFCS_BUTTONRADIO = 0x0004,
            DFCS_BUTTON3STATE = 0x0008,
            DFCS_BUTTONPUSH = 0x0010,

            /* Style flags */
            DFCS_INACTIVE = 0x0100,
            DFCS_PUSHED = 0x0200,
            DFCS_CHECKED = 0x0400,
            DFCS_TRANSPARENT = 0x0800,
            DFCS_HOT = 0x1000,
            DFCS_ADJUSTRECT = 0x2000,
            DFCS_FLAT = 0x4000,
            DFCS_MONO = 0x8000
        };

        /// <summary>
        /// These are part ids for DrawThemeBackground on a "SCROLLBAR" theme handle. They start at
        /// 1, and the arrow-button states below are only valid with ArrowBtn.
        /// </summary>
        public enum ScrollbarPart : int
        {
            ArrowBtn = 1,
            ThumbBtnHorz = 2,
            ThumbBtnVert = 3,
            LowerTrackHorz = 4,
            UpperTrackHorz = 5,
            LowerTrackVert = 6,
            UpperTrackVert = 7,
            GripperHorz = 8,
            GripperVert = 9,
            SizeBox = 10
        }

        public enum ScrollState : int
        {
            Normal = 1,
            Hot,
            Focused,
            Disabled
        }

        /// <summary>
        /// There are four states per direction, in the order Normal, Hot, Pressed, Disabled. So
        /// Right is Left + 4, and so on.
        /// </summary>
        public enum ScrollBarArrowButtonState : int
        {
            UpNormal = 1,
            UpHot,
            UpPressed,
            UpDisabled,
            DownNormal,
            DownHot,
            DownPressed,
            DownDisabled,
            LeftNormal,
            LeftHot,
            LeftPressed,
            LeftDisabled,
            RightNormal,
            RightHot,
            RightPressed,
            RightDisabled
        }

        /// <summary>
        /// These are mouse-message key-state bits and can be combined, for example MK_LBUTTON |
        /// MK_SHIFT = 0x0005.
        /// </summary>
        public enum VirtualKeys : int
        {
            MK_LBUTTON = 0x0001,
            MK_RBUTTON = 0x0002,
            MK_SHIFT = 0x0004,
            MK_CONTROL = 0x0008,
            MK_MBUTTON = 0x0010,
            MK_XBUTTON1 = 0x0020,
            MK_XBUTTON2 = 0x0040
        }

        /// <summary>
        /// The Rect is passed by reference, so DFCS_ADJUSTRECT can write back a shrunk rectangle.
        /// </summary>
        [DllImport( "user32.dll" )]
        public static extern bool DrawFrameControl( IntPtr hDC, [In] ref Rect lprc, UInt32 uType, UInt32 uState );

        [DllImport( "uxtheme.dll" )]
        public static extern Int32 DrawThemeBackground( IntPtr hTheme, IntPtr hDC, Int32 partId, Int32 stateId, ref Rect Rect, ref Rect clipRect );

        /// <summary>
        /// The handle returned here must be released with CloseThemeData. It is IntPtr.Zero when no
        /// theme data exists for the class list.
        /// </summary>
        [DllImport( "uxtheme.dll", CharSet = CharSet.Unicode )]
        public static extern IntPtr OpenThemeData( IntPtr hWnd, [MarshalAs( UnmanagedType.LPTStr )] String classList );

        [DllImport( "uxtheme.dll" )]
        public static extern Int32 CloseThemeData( IntPtr hTheme );

        [DllImport( "uxtheme.dll" )]
        public static extern Int32 IsThemeActive();
    }
}
