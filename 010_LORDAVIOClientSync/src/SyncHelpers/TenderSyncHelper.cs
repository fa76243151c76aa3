/*
 * Syncs tender data for the session's project and user: the tender setting, tender package
 * document records, the PDF of one package document, and two chunked exports (the package report
 * and the tender database). Record syncs run through SyncServiceObject with a save callback, or
 * directly for the single setting. Nested objects are flattened into id fields before each save in
 * a transaction. File exports go through DownloadTenderFile, which takes a chunk fetcher as a
 * delegate. The two Export methods turn a thrown API exception into a FileResponse of type
 * Exception, so a failed chunk ends the download instead of propagating.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using LORDAVIO.Client.Connector.CXApi;
using LORDAVIO.Client.Connector;
using LORDAVIO.Client.Core;
using LORDAVIO.Client.Core.DocumentConfig;
using LORDAVIO.Client.Core.File.Backup;
using LORDAVIO.Client.Core.Tender;
using LORDAVIO.Client.Database;
using LORDAVIO.Client.QueueManager;
using LORDAVIO.Client.QueueManager.RunTime;
// Both Connector and Database hold a Utilities class; the Connector one is meant here.
using Utilities = LORDAVIO.Client.Connector.Utilities;

namespace LORDAVIO.Client.Sync.SyncHelpers
{
    public class TenderSyncHelper : SyncHelperBase
    {
        public TenderSyncHelper(RequestItem requestItem)
            : base(requestItem)
        {
        }

        /// <summary>
        /// ActuallySyncedItems and FinshedItems are both 1 when the setting was fetched and saved.
        /// They are both 0 when the server returned nothing or the call threw; that case is only
        /// logged.
        /// </summary>
        public SyncResultItem SyncTenderSetting()
        {
            var tenderSetting = GetTenderSetting();
            if (tenderSetting != null)
            {
                SaveTenderSetting(tenderSetting);
            }
            else
            {
                LoggerUtility.Log(SyncManager.Current.Logger, string.Format("Not support Tender or Has no right. ProjectId:{0}, PrjUserId:{1}", _requestItem.Session.ProjectId, _requestItem.Session.PrjUserId));
            }

            var syncResult = new SyncResultItem();
            syncResult.ActuallySyncedItems = tenderSetting != null ? 1 : 0;
            syncResult.FinshedItems = syncResult.ActuallySyncedItems;

            return syncResult;
        }

        /// <summary>
        /// Any exception from the API call is caught and becomes a null result, so
        /// SyncTenderSetting treats a failed call the same as a project without tender access.
        /// </summary>
        private TenderSetting GetTenderSetting()
        {
            TenderSetting tenderSetting = null;
            try
            {
                tenderSetting = CXApplication.ServiceManager.GetTenderSetting(_requestItem);
            }
            catch
            {

            }
            return tenderSetting;
        }

        /// <summary>
        /// The ids here are longs; the fetch method and SaveTenderPackageDocs are handed to
        /// SyncServiceObject as a pair.
        /// </summary>
        public SyncResultItem SyncTenderPackageDocs(IEnumerable<long> tpkgKocIds)
        {
            return SyncServiceObject<TenderPackageDoc>(tpkgKocIds, CXApplication.ServiceManager.GetTenderPackageDocs, SaveTenderPackageDocs);
        }

        /// <summary>
        /// The package document must already be stored locally, because its Document and
        /// PrjDocSettingId decide the target path. If it is missing, or the server answers with
        /// anything but a file, an empty result is returned and nothing is written.
        /// </summary>
        public SyncResultItem DownloadTenderPackagePdf(int tpkgDocId)
        {
            var syncResult = new SyncResultItem();

            var tenderPackageDocService = Ioc.Resolve<ITenderPackageDocService>();
            var tpkgDoc = tenderPackageDocService.GetById(tpkgDocId);
            if (tpkgDoc == null)
            {
                return syncResult;
            }

            var response = CXApplication.ServiceManager.GetDocumentAsPdf(_requestItem, tpkgDocId);
            if (response.Type == FileResponseType.File)
            {
                var documentSettingService = Ioc.Resolve<IDocumentSettingService>();
                var prjDocSetting = documentSettingService.GetPrjDocSetting(tpkgDoc.Document.PrjDocSettingId);
                var session = _requestItem.Session;
                var getFilePath = CXApplication.Current.FileService.GetDocumentPdfPath(tpkgDoc.Document, session.LoginInfo.BackupLocation, prjDocSetting);
                // The target folder may not exist yet on a first download, so it is created before
                // saving.
                var directoy = Path.GetDirectoryName(getFilePath);
                if (!Directory.Exists(directoy))
                {
                    Directory.CreateDirectory(directoy);
                }

                CXApplication.Current.FileService.SaveDownloadFile(getFilePath, response.FileData, true);

                syncResult.ActuallySyncedItems = 1;
                syncResult.FinshedItems = 1;
                // HighTimestamp is the local clock in ticks at save time, not a server timestamp.
                syncResult.HighTimestamp = DateTime.Now.Ticks;
            }

            return syncResult;
        }

        /// <summary>
        /// Copies the ids of nested objects into the setting's flat id fields before saving.
        /// Contact, TenderDatabase with its GlobalCompany, and the TC, TPKG and TSUB settings are
        /// dereferenced without checks, so a missing one throws inside the transaction before
        /// Commit. The other document settings are optional and map to id 0 when absent.
        /// </summary>
        private void SaveTenderSetting(TenderSetting tenderSetting)
        {
            var service = Ioc.Resolve<ITenderSettingService>();
            using (var transaction = CXDatabaseApplication.Current.TransactionScope.BeginTransaction())
            {
                tenderSetting.PrjUserId = tenderSetting.Contact.Id;
                tenderSetting.TCPrjDocSettingId = tenderSetting.TCPrjDocSetting.Id;
                tenderSetting.TenderDatabaseId = tenderSetting.TenderDatabase.Id;
                tenderSetting.TPKGPrjDocSettingId = tenderSetting.TPKGPrjDocSetting.Id;
                tenderSetting.TSUBPrjDocSettingId = tenderSetting.TSUBPrjDocSetting.Id;
                tenderSetting.TenderDatabase.GlobalCompanyId = tenderSetting.TenderDatabase.GlobalCompany.Id;
                tenderSetting.AssessmentPrjDocSettingId = tenderSetting.AssessmentPrjDocSetting != null ? tenderSetting.AssessmentPrjDocSetting.Id : 0;
                tenderSetting.CTRPrjDocSettingId = tenderSetting.CTRPrjDocSetting != null ? tenderSetting.CTRPrjDocSetting.Id : 0;
                tenderSetting.EOIPrjDocSettingId = tenderSetting.EOIPrjDocSetting != null ? tenderSetting.EOIPrjDocSetting.Id : 0;
                tenderSetting.InvitationPrjDocSettingId = tenderSetting.InvitationPrjDocSetting != null ? tenderSetting.InvitationPrjDocSetting.Id : 0;
                tenderSetting.PackageApprovalPrjDocSettingId = tenderSetting.PackageApprovalPrjDocSetting != null ? tenderSetting.PackageApprovalPrjDocSetting.Id : 0;
                tenderSetting.PreApprovalFormPrjDocSettingId = tenderSetting.PreApprovalFormPrjDocSetting != null ? tenderSetting.PreApprovalFormPrjDocSetting.Id : 0;
                tenderSetting.RecommendationPrjDocSettingId = tenderSetting.RecommendationPrjDocSetting != null ? tenderSetting.RecommendationPrjDocSetting.Id : 0;
                tenderSetting.SOWPrjDocSettingId = tenderSetting.SOWPrjDocSetting != null ? tenderSetting.SOWPrjDocSetting.Id : 0;
                tenderSetting.TINTVPrjDocSettingId = tenderSetting.TINTVPrjDocSetting != null ? tenderSetting.TINTVPrjDocSetting.Id : 0;
                tenderSetting.TCAPrjdocSettingId = tenderSetting.TCAPrjdocSetting != null ? tenderSetting.TCAPrjdocSetting.Id : 0;
                // These text fields pass through Utilities.MaxLength with limits of 50, 4000 and
                // 500 before the save.
                tenderSetting.AwardedCompanyRole = Utilities.MaxLength(tenderSetting.AwardedCompanyRole, 50);
                tenderSetting.Description = Utilities.MaxLength(tenderSetting.Description, 4000);
                tenderSetting.Location = Utilities.MaxLength(tenderSetting.Location, 500);

                service.Save(tenderSetting);
                transaction.Commit();
            }
        }

        /// <summary>
        /// Copies Document.Id and TradeAlias.Id into each package doc's id fields, then saves it
        /// under the session's PrjUserId, all in one transaction.
        /// </summary>
        private IDictionary<string, object> SaveTenderPackageDocs(IEnumerable<TenderPackageDoc> packageDocList)
        {
            IDictionary<string, object> dicTimestamp = new Dictionary<string, object>();
            if (packageDocList == null || !packageDocList.Any())
            {
                dicTimestamp.Add("HighTimestamp", 0);
                return dicTimestamp;
            }

            var service = Ioc.Resolve<ITenderPackageDocService>();
            using (var transaction = CXDatabaseApplication.Current.TransactionScope.BeginTransaction())
            {
                foreach (var tenderPackageDoc in packageDocList)
                {
                    tenderPackageDoc.DocumentId = tenderPackageDoc.Document.Id;
                    tenderPackageDoc.TradeAliasId = tenderPackageDoc.TradeAlias.Id;
                    service.Save(tenderPackageDoc, _requestItem.Session.PrjUserId);
                }
                transaction.Commit();
            }

            // HighTimestamp is the newest Document.Timestamp in the batch; timestamps 12, 40 and
            // 25 give 40.
            dicTimestamp.Add("HighTimestamp", packageDocList.Max(x => x.Document.Timestamp));

            return dicTimestamp;
        }

        /// <summary>
        /// Saves each non-null document and gives the session user a viewable security row for it,
        /// all in one transaction.
        /// </summary>
        private IDictionary<string, object> SaveDocument(IEnumerable<CxDocument> cxDocuments)
        {
            IDictionary<string, object> dicTimestamp = new Dictionary<string, object>();
            if (cxDocuments == null || !cxDocuments.Any())
            {
                dicTimestamp.Add("HighTimestamp", 0);
                return dicTimestamp;
            }

            var documentService = Ioc.Resolve<Core.Document.IDocumentService>();
            using (var transaction = CXDatabaseApplication.Current.TransactionScope.BeginTransaction())
            {
                foreach (var document in cxDocuments)
                {
                    if (document != null)
                    {
                        documentService.SaveDocument(document, _requestItem.Session.PrjUserId, false);
                        documentService.SaveDocumentSecurity(new Connector.ClientObjects.DocumentSecurity
                        {
                            IsViewable = true,
                            DocumentId = document.Id,
                            PrjUserId = _requestItem.Session.PrjUserId,
                            ProjectId=_requestItem.Session.ProjectId
                        });
                    }
                }
                transaction.Commit();
            }

            // The returned range spans the batch: timestamps 8, 3 and 5 give HighTimestamp 8 and
            // LowTimestamp 3. PrjDocSettingId comes from the last document in enumeration order.
            dicTimestamp.Add("HighTimestamp", cxDocuments.Max(x => x.Timestamp));
            dicTimestamp.Add("LowTimestamp", cxDocuments.Min(x => x.Timestamp));
            dicTimestamp.Add("PrjDocSettingId", cxDocuments.Last().PrjDocSettingId);

            return dicTimestamp;
        }

        /// <summary>
        /// Fetches chunk 0 with an empty server name, writes it, then fetches the remaining chunks
        /// by index. A download starts only when the first response is of type File; otherwise an
        /// empty result comes back. Success sets both counts to 1 and HighTimestamp to the local
        /// clock in ticks.
        /// </summary>
        private SyncResultItem DownloadTenderFile(Func<int, string, FileResponse> GetFileContentByChunckMethod, string fileName = null)
        {
            var syncResult = new SyncResultItem();

            var chunkId = 0;
            var fileResponse = GetFileContentByChunckMethod.Invoke(chunkId, "");
            if (fileResponse != null && fileResponse.Type == FileResponseType.File)
            {
                var folder = CXApplication.Current.FileService.GetTenderFolderPath(_requestItem.Session.LoginInfo.BackupLocation);
                if (!Directory.Exists(folder))
                {
                    Directory.CreateDirectory(folder);
                }

                // A caller-supplied name replaces the server's name, but the extension still comes
                // from the server. Example: with caller name Report, server name pkg.xlsx and a
                // null Extension, Path.GetExtension gives .xlsx, so the path is
                // folder\Report.xlsx. Without a caller name, both the name and the extension come
                // from FileInfo.
                var packageReportFileName = string.IsNullOrEmpty(fileName) ? fileResponse.FileInfo.Name : fileName;
                var extension = string.IsNullOrEmpty(fileName) ? fileResponse.FileInfo.Extension : fileResponse.FileInfo.Extension ?? Path.GetExtension(fileResponse.FileInfo.Name);
                var getFilePath = string.Format("{0}\\{1}{2}", folder, packageReportFileName, extension);
                // The first chunk is saved with the flag set to true; every later chunk is saved
                // with false.
                CXApplication.Current.FileService.SaveDownloadFile(getFilePath, fileResponse.FileData, true);

                var packageReportFileNameInCX = fileResponse.FileInfo.Name;
                // The bound is read from the latest response. With ChunkTotal 3, the loop fetches
                // chunks 1 and 2 after chunk 0.
                while (chunkId < fileResponse.FileInfo.ChunkTotal - 1)
                {
                    chunkId++;
                    // Later chunks name the export by the server-side name taken from chunk 0, not
                    // by the local file name.
                    fileResponse = GetFileContentByChunckMethod(chunkId, packageReportFileNameInCX);
                    if (fileResponse == null || fileResponse.Type != FileResponseType.File)
                    {
                        // The chunks were written under the sandbox, so the partial file is
                        // removed there.
                        CXApplication.Current.FileService.DeleteFile(Utilities.PathCombine(CXApplication.Current.FileService.SandBoxPath, getFilePath));
                        // A failed later chunk returns the empty result, so both counts stay 0.
                        return syncResult;
                    }
                    CXApplication.Current.FileService.SaveDownloadFile(getFilePath, fileResponse.FileData, false);
                }

                syncResult.HighTimestamp = DateTime.Now.Ticks;
                syncResult.FinshedItems = 1;
                syncResult.ActuallySyncedItems = 1;
            }
            return syncResult;
        }

        public SyncResultItem DownloadPackageReport()
        {
            var reportFileName = CXApplication.Current.FileService.GetTenderPackageReportFileName();
            // The lambda matches the (chunk index, server name) pair that DownloadTenderFile
            // passes on each fetch.
            return DownloadTenderFile((chunkId, followChunkFileNameInCx) => ExportTenderPackageReport(chunkId, followChunkFileNameInCx), reportFileName);
        }

        public SyncResultItem DownloadTenderDatabase()
        {
            var databaseFileName = CXApplication.Current.FileService.GetTenderDatabaseFileName();
            return DownloadTenderFile((chunkId, followChunkFileNameInCx) => ExportTenderDatabase(chunkId, followChunkFileNameInCx), databaseFileName);
        }

        /// <summary>
        /// An exception from the API call becomes a FileResponse of type Exception and is logged as
        /// an error. A null response is logged and returned as null. DownloadTenderFile treats both
        /// as a failed chunk.
        /// </summary>
        private FileResponse ExportTenderDatabase(int chunkId, string databaseFileNameInCx)
        {
            FileResponse fileResponse;
            try
            {
                fileResponse = CXApplication.ServiceManager.ExportTenderDatabase(_requestItem, databaseFileNameInCx, chunkId);
                if (fileResponse == null)
                {
                    LoggerUtility.Log(SyncManager.Current.Logger, string.Format("Api return a null FileResponse when export Tender DataBase. ProjectId:{0},PrjUserId:{1}",_requestItem.Session.ProjectId, _requestItem.Session.PrjUserId));
                }
            }
            catch (Exception e)
            {
                fileResponse = new FileResponse
                {
                    Type = FileResponseType.Exception
                };
                SyncManager.Current.Logger.Error(string.Format("Api throw an exception when export Tender DataBase. ProjectId:{0},PrjUserId:{1}", _requestItem.Session.ProjectId, _requestItem.Session.PrjUserId), e);
            }

            return fileResponse;
        }

        /// <summary>
        /// Handles errors the same way as ExportTenderDatabase, but calls the package report
        /// endpoint.
        /// </summary>
        private FileResponse ExportTenderPackageReport(int chunkId, string reportFileNameInCx)
        {
            FileResponse fileResponse;
            try
            {
                fileResponse = CXApplication.ServiceManager.GetTenderPackageReport(_requestItem, reportFileNameInCx, chunkId);
                if (fileResponse == null)
                {
                    LoggerUtility.Log(SyncManager.Current.Logger, string.Format("Api return a null FileResponse when export Tender Package Report. ProjectId:{0},PrjUserId:{1}",_requestItem.Session.ProjectId, _requestItem.Session.PrjUserId));
                }
            }
            catch (Exception e)
            {
                fileResponse = new FileResponse
                {
                    Type = FileResponseType.Exception
                };
                SyncManager.Current.Logger.Error(string.Format("Api throw an exception when export Tender Package Report. ProjectId:{0},PrjUserId:{1}", _requestItem.Session.ProjectId, _requestItem.Session.PrjUserId), e);
            }

            return fileResponse;
        }
    }
}
