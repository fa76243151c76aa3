/*
 * Sends one changed userfield value of a document to the server. The passed value is replaced by
 * the document's own copy with the same Id, which supplies the table name, userfield code and row
 * index for a single tab-separated line. That line goes to SaveUserFields together with the
 * document id, document setting code and status name, and the counts become 1 only when the server
 * call returns true. IsFailed stays false on every path, so a missing document or rejected save
 * shows only as zero counts.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using LORDAVIO.Client.Connector.CXApi;
using LORDAVIO.Client.QueueManager;

using LORDAVIO.Client.Core;
using LORDAVIO.Client.Core.Document;

namespace LORDAVIO.Client.Sync.SyncHelpers
{
    public class UploadUserFieldSyncHelper : SyncHelperBase, IDisposable
    {
        /// <summary>
        /// Resolved from the container when the helper is constructed.
        /// </summary>
        private IDocumentService _documentService = Ioc.Resolve<IDocumentService>();

        public UploadUserFieldSyncHelper(RequestItem requestItem)
            : base(requestItem)
        {
        }

        public SyncResultItem UploadUserField(UserfieldValue userfield, string changeValue, bool isAdd)
        {
            var ret = new SyncResultItem() { IsFailed = false };
            if (userfield != null)
            {
                var doc = _documentService.GetDocument(userfield.DocumentId, false);
                if (doc != null)
                {
                    //convert the PrjDocSettingUserField to UserfieldValue
                    userfield = doc.UserFieldValues.FirstOrDefault(x => x.Id == userfield.Id);
                    // Field order is table name, new value, userfield code, row index, e.g.
                    // "T1\t42\tCODE\t0".
                    var userfields = new List<string>() {
                        string.Format("{0}\t{1}\t{2}\t{3}",
                        userfield.TableName,
                        changeValue,
                        userfield.PrjDocSettingUserField.UserField.Code,
                        userfield.RowIndex)
                    };
                    // A document whose Id is 0 or negative is sent under its OriginalDocumentId
                    // instead.
                    if (CXApplication.ServiceManager.SaveUserFields(this._requestItem, doc.Id > 0 ? doc.Id : doc.OriginalDocumentId, doc.PrjDocSetting.DocumentSetting.Code, doc.PrjDocSettingDocStatus.DocumentStatus.Name, userfields.ToList(), isAdd))
                    {     
                        ret.ActuallySyncedItems = 1;
                        ret.IsFailed = false;
                        ret.FinshedItems = 1;
                    }
                }
            }

            return ret;
        }

        public void Dispose()
        {
        }
    }
}
