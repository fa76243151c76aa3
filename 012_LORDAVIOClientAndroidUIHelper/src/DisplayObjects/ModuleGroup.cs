/*
 * Extends ModuleGroup with a typed Items list that the constructor creates empty, so items can be
 * added without a null check.
 */
using System.Collections.Generic;

namespace LORDAVIO.Client.Android.UIHelper.DisplayObjects
{
    public class ModuleGroup<T> : ModuleGroup where T : new()
    {
        public List<T> Items { get; set; }

        public ModuleGroup()
        {
            Items = new List<T>();
        }
    }
}
