using System;

namespace BradaVio.Interfaces.Scanner
{
    /// <summary>
    /// Base of the events that involve the user; records whether the interaction was interrupted
    /// or overtaken by an auto ID.
    /// </summary>
    public class UserInteractorEventArgs : EventArgs
    {
        public bool Interrupted { get; set; }

        public bool HasBeenAutoIDed { get; set; }
    }
}
