/*
 * Stores a comma-separated list of contact entity codes on a userfield value. The codes are
 * upper-cased first, so comparison and storage ignore case. AssignValue builds new entity entries,
 * compares their codes with the stored ones and swaps in the new list when they differ.
 * GetValueForHistory joins the stored codes.
 */
using LORDAVIO.Client.Connector.CXApi;
using System.Collections.Generic;
using System.Linq;

namespace LORDAVIO.Client.Core.Document.UserfieldValueSavers
{
    public class ContactUserfieldValueSaver : UserfieldValueSaverBase
    {
        public ContactUserfieldValueSaver(UserfieldValue ufValue, string sourceValue) : base(ufValue, sourceValue)
        {
        }

        public override void AssignValue()
        {
            // Upper-casing makes "ab" and "AB" the same code.
            var casting      = _sourceValue.ToUpper().TrimedSplit(",");
            var entities     = new List<ContactPrjEntityValue>();

            foreach (var x in casting)
            {
                var e = new ContactPrjEntityValue()
                {
                    PrjEntityCode     = x,
                    UserfieldValueId  = _ufValue.Id
                };

                entities.Add(e);
            }
            if (!HasValueChanged)
            {
                // A change is any code that appears on only one side, so order and repeated codes
                // don't count.
                HasValueChanged = entities.Any(x => !_ufValue.ContactPrjEntities.Any(y => y.PrjEntityCode == x.PrjEntityCode)) ||
                                _ufValue.ContactPrjEntities.Any(y => !entities.Any(x => x.PrjEntityCode == y.PrjEntityCode));
            }
            if (HasValueChanged)
            { 
                // The old collection is emptied before the property is pointed at the new list.
                _ufValue.ContactPrjEntities.Clear();
                _ufValue.ContactPrjEntities = entities;
            }
        }

        public override string GetValueForHistory()
        {
            return string.Join(",", _ufValue.ContactPrjEntities.Select(x => x.PrjEntityCode).ToArray());
        }

        public override bool HasValue => _ufValue.ContactPrjEntities.Count > 0;

    }
}
