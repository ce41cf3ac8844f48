/*
 * Maintains the ignition polarity string. Execute stores a caller-supplied value. The private
 * handler, handed out through IgnitionNumberOfCylindersChangeEvent, rebuilds a default pattern
 * from the new cylinder count and raises OnIgnitionPolarityChangeEvent in every case.
 */
using Dortatro.Scope.Common.Library;

namespace Dortatro.Scope.Business
{
	public class ChangeIgnitionPolarity
	{
		private IgnitionNumberOfCylindersChangeEvent ignitionNumberOfCylindersChangeEvent;

		// TriggerEvents
		public event IgnitionPolarityChangeEvent OnIgnitionPolarityChangeEvent;

		public ChangeIgnitionPolarity()
		{
			ignitionNumberOfCylindersChangeEvent = new IgnitionNumberOfCylindersChangeEvent(this.OnIgnitionNumberOfCylindersChangeEvent);
		}

		public bool Execute(string polarity, ScopeSettingsChangeEventArgs eventArgs)
		{
			eventArgs.NewScopeSettings.Ignition.Polarity = polarity;
			bool result = true;

			// Inform the other objects if necessary. 
			if (this.OnIgnitionPolarityChangeEvent != null)
			{
				this.OnIgnitionPolarityChangeEvent(this, eventArgs);
			}
			return result;
		}

        public IgnitionNumberOfCylindersChangeEvent IgnitionNumberOfCylindersChangeEvent
        {
            get { return ignitionNumberOfCylindersChangeEvent; }
        }
        private void OnIgnitionNumberOfCylindersChangeEvent(object changeNumberOfCylinders, ScopeSettingsChangeEventArgs eventArgs)
        {
            string polarityValue = string.Empty;
			bool startWithPlus = true;
            string previousPolarity = eventArgs.PreviousScopeSettings.Ignition.Polarity;
			// Even counts get alternating signs separated by spaces, so 6 cylinders give "+ - + -
			// + -". Odd counts clear the polarity to an empty string. A count of 0 passes this
			// test and reaches Substring with length -1, which throws.
			if (eventArgs.NewScopeSettings.Ignition.NumberOfCylinders % 2 == 0)
			{
				for (uint cylinderNumber = 0; cylinderNumber < eventArgs.NewScopeSettings.Ignition.NumberOfCylinders; cylinderNumber++)
				{
					if (startWithPlus)
					{
						polarityValue = polarityValue + "+ ";
						startWithPlus = false;
					}
					else
					{
						polarityValue = polarityValue + "- ";
						startWithPlus = true;
					}
				}
				polarityValue = polarityValue.Substring(0, polarityValue.Length - 1);
				// For multiples of 4 the second half is inverted. The sign of cylinder k+1 sits at
				// index 2k, so starting at index N flips cylinders N/2+1 to N: 4 cylinders turn "+
				// - + -" into "+ - - +", and 8 give "+ - + - - + - +".
				if (eventArgs.NewScopeSettings.Ignition.NumberOfCylinders % 4 == 0)
				{
					char[] toConvert = polarityValue.ToCharArray();
					for (int i = (int)eventArgs.NewScopeSettings.Ignition.NumberOfCylinders; i < toConvert.Length; i = i + 2)
					{
						if (toConvert[i] == '+')
						{
							toConvert[i] = '-';
						}
						else
						{
							toConvert[i] = '+';
						}
					}
					polarityValue = new string(toConvert);
				}
				eventArgs.NewScopeSettings.Ignition.Polarity = polarityValue;
			}
			else
			{
				eventArgs.NewScopeSettings.Ignition.Polarity = string.Empty;
			}
			if (this.OnIgnitionPolarityChangeEvent != null)
			{
				this.OnIgnitionPolarityChangeEvent(this, eventArgs);
			}
		}
    }
}
