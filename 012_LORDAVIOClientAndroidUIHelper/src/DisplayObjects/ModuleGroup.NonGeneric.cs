/*
 * Holds a numbered, named group of ModuleItem entries, starting with an empty list, and shows
 * itself as its name.
 */
using System.Collections.Generic;

namespace LORDAVIO.Client.Android.UIHelper.DisplayObjects
{
    public class ModuleGroup
    {
        public int ID { get; set; }
        public string Name { get; set; }
        public List<ModuleItem> Items { get; set; }

        public ModuleGroup()
        {
            Items = new List<ModuleItem>();
        }

        public override string ToString()
        {
            // Returns null while Name is unset.
            return Name;
        }
    }
}
