using System;

namespace DortaTro.XtFramework
{
	/// <summary>
	/// The licensing component. Warns on trial or expiration, terminates on invalid
	/// license, provides authentication tokens for successfully licensed features.
	/// </summary>
	/// <remarks>Published by XtFramework as a service under RequestAuthentication.Feature.</remarks>
	public interface IXtAuthorization
	{
		/// <summary>
		/// Check if a feature is licensed.
		/// </summary>
		/// <param name="featureName">Feature requiring authorization.</param>
		/// <param name="version">The version of the authorized feature.</param>
		/// <param name="cryptSeed">
		/// A unique phrase known ONLY to the feature itself, used to encrypt the authentication token.
		/// Best practice is to NOT use same Cryptseed as your Feature Name so as not to compromise
		/// the security of your Authentication Signature. So if your Feature Name is "GOLD DIESELS",
		/// maybe try "You'll Find Gold Inside Of Burnt Rubber." as your Cryptseed.
		/// </param>
		/// <returns>Authority to open the feature. If unauthorized, <i>null</i>.</returns>
		IXtAuthenticationToken IsFeatureAuthorized(string featureName, Version version, string cryptSeed);
		/// <summary>
		/// Check if a feature is licensed, using a scanner database file.
		/// </summary>
		/// <param name="scannerDatabaseFileName">The scanner database file name</param>
		/// <param name="cryptSeed">
		/// A unique phrase known ONLY to the feature itself, used to encrypt the authentication token.
		/// Best practice is to NOT use same Cryptseed as your Feature Name so as not to compromise
		/// the security of your Authentication Signature. So if your Feature Name is "GOLD DIESELS",
		/// maybe try "You'll Find Gold Inside Of Burnt Rubber." as your Cryptseed.
		/// </param>
		/// <returns>Authority to open the feature. If unauthorized, <i>null</i>.</returns>
		IXtAuthenticationToken IsFeatureAuthorized(string scannerDatabaseFileName, string cryptSeed);
	}
}
