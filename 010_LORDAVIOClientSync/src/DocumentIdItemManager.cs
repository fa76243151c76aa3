/*
 * Keeps one process-wide, in-memory table mapping negative document ids to positive ones, plus a
 * list of document ids marked as uploading. Callers record a mapping with Add, translate ids with
 * GetPositiveId and drop a mapping with RemoveDocumentIdMapping. The uploading list is filled in
 * batches, emptied one id at a time and queried with ExistsUploadingDocument. Clear resets both
 * collections on the shared instance.
 */
using System.Collections.Generic;
using System.Linq;

namespace LORDAVIO.Client.Sync
{
    public class DocumentIdItem
    {
        public long NegativeId { get; set; }

        public long PositiveId { get; set; }
    }

    public class DocumentIdItemManager
    {
        private DocumentIdItemManager()
        {
            _documentIdItemList = new List<DocumentIdItem>();
            _uploadingDocumentIds = new List<long>();
        }

        private static DocumentIdItemManager _instance = new DocumentIdItemManager();

        /// <summary>
        /// This is the single instance, created when the type is first used. The constructor is
        /// private, so every caller shares these two lists.
        /// </summary>
        public static DocumentIdItemManager Current => _instance;


        IList<DocumentIdItem> _documentIdItemList;

        IList<long> _uploadingDocumentIds;

        /// <summary>
        /// Works as an upsert: if the negative id already has an entry, only its positive id is
        /// replaced, so the table holds at most one entry per negative id.
        /// </summary>
        public void Add(long negativeId, long positiveId)
        {
            var matchingItem = GetDocumentIdItem(negativeId);
            if (matchingItem != null)
            {
                matchingItem.PositiveId = positiveId;
            }
            else
            {
                _documentIdItemList.Add(new DocumentIdItem { NegativeId = negativeId, PositiveId = positiveId });
            }
        }

        private DocumentIdItem GetDocumentIdItem(long negativeId)
        {
            return _documentIdItemList.FirstOrDefault(x => x.NegativeId == negativeId);
        }

        /// <summary>
        /// If there is no mapping, the given id comes back unchanged, so an unmapped -5 returns -5.
        /// </summary>
        public long GetPositiveId(long negativeId)
        {
            var matchingItem = GetDocumentIdItem(negativeId);
            if (matchingItem != null)
            {
                return matchingItem.PositiveId;
            }
            else
            {
                return negativeId;
            }
        }

        /// <summary>
        /// Duplicates are kept, and RemoveUploadingDocumentId removes only one occurrence, so an id
        /// added twice must be removed twice.
        /// </summary>
        public void AddUploadingDocumentIds(long[] documentIds)
        {
            foreach (var item in documentIds)
            {
                _uploadingDocumentIds.Add(item);
            }
        }

        public void RemoveUploadingDocumentId(long documentId)
        {
            _uploadingDocumentIds.Remove(documentId);
        }

        public void RemoveDocumentIdMapping(long negativeId)
        {
            var negativeIdUpdatedItem = _documentIdItemList.FirstOrDefault(x => x.NegativeId == negativeId);
            if (negativeIdUpdatedItem == null)
                return;
            _documentIdItemList.Remove(negativeIdUpdatedItem);
        }

        public bool ExistsUploadingDocument(long documentId)
        {
            var documentIdItem = _uploadingDocumentIds.FirstOrDefault(x => x == documentId);
            return documentIdItem != default(long);
        }

        public static void Clear()
        {
            _instance._documentIdItemList.Clear();
            _instance._uploadingDocumentIds.Clear();
        }
    }
}
