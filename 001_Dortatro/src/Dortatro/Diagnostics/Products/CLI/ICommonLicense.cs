/*
 * Shared license contract giving activation state, expiry date, version and feature kind, changed
 * through Activate overloads that each return a bool.
 */
using System;

namespace Dortatro.Diagnostics.Products.CLI
{
	public interface ICommonLicense
	{
		bool IsActivated{get;}

		DateTime ExpirationDate{get;}

		Version Version{get;}

		ActivationTypes CodeStatus{get;}

		bool Activate(bool enable, DateTime expirationDate);

		bool Activate(bool enable, int numberofDays);

		bool Activate(bool enable);

		/// <summary>
		/// Callers may omit expirationDate, which then arrives as null.
		/// </summary>
		bool Activate(ActivationTypes activationType, DateTime? expirationDate = null);

		FeatureType FeatureType{get;}
	}
}
