/*
 * Carries a document-type list's display state: module groups, a separate results list of groups,
 * and two presence flags.
 */
using System.Collections.Generic;

namespace LORDAVIO.Client.Android.UIHelper.DisplayObjects
{
    public class DocumentTypeListViewModel
    {
        public List<ModuleGroup> Groups { get; set; }
        public List<ModuleGroup> Results { get; set; }

        public bool HasSubFolders{ get; set; }

        public bool HasDocumentSettings { get; set; }
    }
}
