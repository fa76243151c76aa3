/*
 * Holds the data for one entry in a module list view: ids, display text, counts, flags that choose
 * whether to show a count or an indicator, a row height, and optional links to a Revision and a
 * Folder. It carries no logic of its own.
 */
using LORDAVIO.Client.Connector.CXApi;

namespace LORDAVIO.Client.Android.UIHelper.DisplayObjects
{
    public class ModuleItem
    {
        public int Id { get; set; }
        public string Identifier { get; set; }
        public int ParentId { get; set; }
        public string Title { get; set; }
        public int Level { get; set; }
        public string Code { get; set; }
        public string Rev { get; set; }
        public string Date { get; set; }
        public string Path { get; set; }
        public string Icon { get; set; }
        public int SubEntityCount { get; set; }
        public bool IsRegisterFolder { get; set; }
        public string Description { get; set; }

        public bool HasSubEntities { get; set; }

        public bool HasSubItems { get; set; }

        public bool HasSubFolders { get; set; }

        public bool IsShowCount { get; set; }

        public bool IsShowIndicator { get; set; }

        public float Height { get; set; }

        public Revision Revision { get; set; }

        public Connector.CXApi.Folder Folder { get; set; }

        public int OfflineAvaliableRevCount { get; set; }

        public bool IsGetUpdate { get; set; }

        /// <summary>
        /// List controls that fall back to ToString therefore show the entry's title, and get null
        /// when Title is unset.
        /// </summary>
        public override string ToString()
        {
            return Title;
        }
    }
}
