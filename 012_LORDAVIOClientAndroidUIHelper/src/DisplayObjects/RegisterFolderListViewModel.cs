/*
 * Carries a register folder screen's display state: revisions and folders, string index lists and
 * grouped lists, each in a normal and a search variant, plus three presence flags.
 */
using LORDAVIO.Client.Connector.CXApi;
using System.Collections.Generic;

namespace LORDAVIO.Client.Android.UIHelper.DisplayObjects
{
    public class RegisterFolderListViewModel
    {
        public IList<Revision> Revisions { get; set; }
        public IList<Folder> Folders { get; set; }
        public List<string> Indexs { get; set; }
        public List<string> SearchIndexs { get; set; }
        public List<ModuleGroup> Groups { get; set; }
        public List<ModuleGroup> SearchGroups { get; set; }
        public bool HasSubFolders { get; set; }
        public bool HasRevisions { get; set; }
        public bool HasSubItems { get; set; }
    }
}
