/*
 * Looks up VCS data from a dictionary of vehicle attributes, raising SendRequest and VcsLookupDone
 * events with their own argument types.
 */
using DortaTro.Interfaces.WebServices.Common;
using System;
using System.Collections.Generic;

namespace DortaTro.Interfaces.WebServices.VcsLookup
{
	public interface IVcsLookupService : ILookupService, IRequest, ICancelRequest
	{
		event EventHandler<VcsLookupDoneEventArgs> VcsLookupDone;

		event EventHandler<SendRequestEventArgs> SendRequest;

		void VcsLookup(IDictionary<string, string> vcsVehicleAttributes);
	}
}
