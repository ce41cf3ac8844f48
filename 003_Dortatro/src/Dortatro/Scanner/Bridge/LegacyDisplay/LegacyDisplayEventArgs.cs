using BradaVio.Interfaces.Scanner;

namespace DortaTro.Scanner.Bridge.LegacyDisplay
{
    /// <summary>
    /// The legacy LCD text changed.
    /// </summary>
    public class LCDChangedEventArgs : UserInteractorEventArgs
    {
        private readonly LCD lcd;

        public LCDChangedEventArgs(LCD lcd)
        {
            this.lcd = lcd;
        }

        public LCD LCD
        {
            get { return lcd; }
        }
    }

    /// <summary>
    /// The legacy LEDs changed; LEDStatus holds one on/off state per LED.
    /// </summary>
    public class LEDUpdatedEventArgs : UserInteractorEventArgs
    {
        private readonly bool[] ledStatus;

        public LEDUpdatedEventArgs(bool[] ledStatus)
        {
            this.ledStatus = (bool[])ledStatus.Clone();
        }

        public bool[] LEDStatus
        {
            get { return ledStatus; }
        }
    }
}
