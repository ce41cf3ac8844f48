/*
 * Connects the scanner's event sink to an LCD model: once SetupEventSinkHandlers runs, byte
 * writes, string writes and commands arriving through the sink update the grid and raise
 * LCDChanged with the grid attached. SendKey passes a key as a byte to the delegate given to
 * SetKeyPressHandler, which must be set first.
 */
using System;
using System.Threading;
using BradaVio.Interfaces.ActionSelectionSMK;

namespace DortaTro.Scanner.Bridge.LegacyDisplay
{
    public class LCDAdaptor : UserInteractor
    {
        /// <summary>
        /// LCDLENGTH is passed as the height and LCDWIdTH as the width, giving 16 rows of 40
        /// characters.
        /// </summary>
        private LCD lcd = new LCD(LCDLENGTH, LCDWIdTH);
        public const int LCDCLEAR = 12 ;   /* clear LCD screen */
        private const int LCDLENGTH = 16;
        private const int LCDWIdTH = 40;

        private SetKeyPressDelegate setKeyPress;

        public event EventHandler<LCDChangedEventArgs> LCDChanged;

        internal void SetupEventSinkHandlers(ref BradaVio.Interfaces.ActionSelectionSMK.IAssmkEventSink eventSink)
        {
            eventSink.LCDWriteByte = new LCDWriteByteCallback(this.LCDWriteByte);
            eventSink.LCDWriteString = new LCDWriteStringCallback(this.LCDWriteString);
            eventSink.LCDCommand = new LCDCommandCallback(this.LCDCommand);
        }

        internal void SetKeyPressHandler(SetKeyPressDelegate setKeyPress)
        {
            this.setKeyPress = setKeyPress;
        }

        protected void OnLCDChanged(object sender, LCDChangedEventArgs e, WaitHandle interruptEvent)
        {
            RaiseEvent(LCDChanged, e);
        }

        public void SendKey(ScannerKey key)
        {
            setKeyPress((byte)key);
        }

        private void LCDWriteString(string value, byte col, byte row)
        {
            // The sink gives the column before the row, LCD.Write takes the row first, and both
            // positions are 1-based.
            lcd.Write(row, col, value);
            OnLCDChanged(this, new LCDChangedEventArgs(lcd),null);
        }

        private int LCDWriteByte(byte value, byte col, byte row)
        {
            const char TILDE_REPLACEMENT = (char)187;
            const char CURSOR_CHARACTERCODE = (char)126;
            // Character code 126 is replaced by 187 before storing, so that cell shows character
            // 187 and not the tilde.
            if (value == CURSOR_CHARACTERCODE)
            {
                //The firmware currently draws a black box directly to the screen
                //So we cannot easily replicate 
                value = (byte)TILDE_REPLACEMENT;
            }
            lcd.WriteCharacter(row, col, value);
            OnLCDChanged(this, new LCDChangedEventArgs(lcd), null);
            return 0;
        }

        private int LCDCommand(byte command)
        {
            // Only command 12 changes anything; any other command is ignored and still returns 0.
            if (command == LCDCLEAR)
            {
                lcd.Clear();
                OnLCDChanged(this, new LCDChangedEventArgs(lcd), null);
            }
            return 0;
        }
    }
}
