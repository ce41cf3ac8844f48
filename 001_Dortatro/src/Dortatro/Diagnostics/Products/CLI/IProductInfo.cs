/*
 * Extends ICommonLicense with platform, market and identifier data; unlike the rest, Creator,
 * EvaluationMode and FTADate are also settable.
 */
using System;

namespace Dortatro.Diagnostics.Products.CLI
{
	public interface IProductInfo : ICommonLicense
	{
		string Platform{get;}

		string Market{get;}

		string Description{get;}

		string DID{get;}

		string ExtractedDID{get;}

		int Size{get;}

		bool HasFTADate{get;}

		string Creator{get;set;}

		bool EvaluationMode{get;set;}

		DateTime FTADate{get;set;}

		bool IsAldaRel{get;}

		void Refresh();
	}
}
