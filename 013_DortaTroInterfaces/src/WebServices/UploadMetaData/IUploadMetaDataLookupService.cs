/*
 * Uploads metadata for a file ID, owner and update date, all passed as strings; the response
 * arrives through ContentReceived.
 */
using DortaTro.Interfaces.WebServices.Common;
using System;
using Prism.Events;

namespace DortaTro.Interfaces.WebServices.UploadMetaData
{
	public interface IUploadMetaDataLookupService : ILookupService, IRequest, ICancelRequest
	{
		event EventHandler<DataEventArgs<UploadMetaDataResponse>> ContentReceived;

		void UploadMetaData(string fileId, string ownerId, string ownerType, string updatedDateUtc, string metaData);
	}
}
