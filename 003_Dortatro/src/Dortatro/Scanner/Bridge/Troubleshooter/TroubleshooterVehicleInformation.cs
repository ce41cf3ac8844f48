/*
 * Holds the vehicle identification strings handed to troubleshooting code through
 * ITroubleshooterVehicleInformation; readers see only the getters, while code in this assembly
 * fills the fields through internal setters.
 */
using BradaVio.Interfaces.Troubleshooter;

namespace DortaTro.Scanner.Bridge.Troubleshooter
{
    class TroubleshooterVehicleInformation : ITroubleshooterVehicleInformation
    {
        private string ben;
        private string alternativeBEN;
        private string engine;
        private string vehicle;
        private string header;
        private string year;

        /// <summary>
        /// Every field starts null, so a consumer reads null for any property this assembly did not
        /// set.
        /// </summary>
        public string BEN
        {
            get { return ben; }
            internal set { ben = value; }
        }

        public string AlternativeBEN
        {
            get { return alternativeBEN; }
            internal set { alternativeBEN = value; }
        }

        public string Engine
        {
            get { return engine; }
            internal set { engine = value; }
        }

        public string Vehicle
        {
            get { return vehicle; }
            internal set { vehicle = value; }
        }

        public string Header
        {
            get { return header; }
            internal set { header = value; }
        }

        public string Year
        {
            get { return year; }
            internal set { year = value; }
        }
    }
}
