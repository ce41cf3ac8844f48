using System;

namespace DortaTro.Interfaces.IntelligentDiagnostics.OneSearchPlus
{

	/// <summary>
	/// Arguments for a OneSearchPlus card click.
	/// </summary>
	public class OneSearchPlusCardClickEventArgs : EventArgs
	{
		/// <summary>
		/// Constructs a new instance of OneSearchPlusCardClickEventArgs.
		/// </summary>
		/// <param name="cardType"></param>
		public OneSearchPlusCardClickEventArgs(OneSearchPlusCardType cardType)
		{
			// Set only here; with a getter-only auto-property the card type cannot change after
			// construction.
			this.CardType = cardType;
		}

		/// <summary>
		/// Gets the OneSearchPlusCardType that was clicked.
		/// </summary>
		public OneSearchPlusCardType CardType { get; }
	}

}
