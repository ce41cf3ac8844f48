using System;

namespace DortaTro.XtFramework
{
	/// <summary>
	/// A passport proving that a feature is authorized by an active license.
	/// </summary>
	public interface IXtAuthenticationToken
	{
		/// <summary>
		/// The authorized feature.
		/// </summary>
		string FeatureName { get; }
		/// <summary>
		/// The authorized feature version.
		/// </summary>
		Version FeatureVersion { get; }
		/// <summary>
		/// Cryptographic signature for this token.
		/// </summary>
		string AuthenticationSignature { get; }
	}
}
