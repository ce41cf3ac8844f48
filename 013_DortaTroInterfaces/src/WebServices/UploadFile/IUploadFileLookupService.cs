/*
 * Uploads a file by path for an owner ID, owner type and application code; the response arrives
 * through ContentReceived.
 */
using DortaTro.Interfaces.WebServices.Common;
using System;
using Prism.Events;

namespace DortaTro.Interfaces.WebServices.UploadFile
{
	public interface IUploadFileLookupService : ILookupService, IRequest, ICancelRequest
	{
		event EventHandler<DataEventArgs<UploadFileResponse>> ContentReceived;

		void UploadFile(string filePath, string ownerId, string ownerType, string applicationCode);
	}
}
