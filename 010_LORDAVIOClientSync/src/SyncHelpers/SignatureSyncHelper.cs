/*
 * Downloads one signature file by id and hands its bytes to the file service's SaveSignature.
 */
using LORDAVIO.Client.Connector.CXApi;
using System;
using LORDAVIO.Client.Core;
using LORDAVIO.Client.QueueManager;


namespace LORDAVIO.Client.Sync.SyncHelpers
{
	/// <summary>
	/// Download signature files from server
	/// </summary>
	public class SignatureSyncHelper : SyncHelperBase, IDisposable
	{
		public SignatureSyncHelper(RequestItem requestItem)
			: base(requestItem)
		{
		}

		public void Dispose()
		{
		}


		public SyncResultItem DownloadSignature(int signatureId)
		{
			var result = new SyncResultItem { IsFailed = false };
			var fileResponse = CXApplication.ServiceManager.GetSignatureFile(_requestItem, signatureId);
			// A null response, null FileData or a non-Success type ends here, and only a
			// FileNotExist answer is not marked as failed. FinshedItems is 1 on every path.
			if (fileResponse == null || fileResponse.FileData == null
				|| fileResponse.Type != FileResponseType.Success)
			{
				if (fileResponse == null || fileResponse.Type != FileResponseType.FileNotExist)
				{
					result.IsFailed = true;
				}

				result.FinshedItems = 1;
			    return result;
			}

		    var afterDealed = CXApplication.Current.FileService.SaveSignature(signatureId, fileResponse.FileData);
			result.FinshedItems = 1;
			return result;
		}
	}
}
