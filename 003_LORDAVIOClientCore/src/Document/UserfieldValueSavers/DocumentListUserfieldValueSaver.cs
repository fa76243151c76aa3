/*
 * Turns a comma-separated list of document ids into the document rows of a userfield value, and
 * rebuilds the rows only when the set of ids has changed. The ids are compared with the stored
 * rows regardless of order. HasValue and GetValueForHistory read the resulting rows.
 */
using LORDAVIO.Client.Connector.CXApi;
using System;
using System.Linq;

namespace LORDAVIO.Client.Core.Document.UserfieldValueSavers
{
    public class DocumentListUserfieldValueSaver : UserfieldValueSaverBase
    {
        public DocumentListUserfieldValueSaver(UserfieldValue ufValue, string sourceValue) : base(ufValue, sourceValue)
        {
        }

        public override void AssignValue()
        {
            // Non-numeric parts are discarded, so "10, ,abc,12" yields 10 and 12.
            var casting    = _sourceValue.TrimedSplit(",").Where(x => long.TryParse(x, out long _));
            var longValues = Array.ConvertAll(casting.ToArray(), long.Parse);

            if (!HasValueChanged) 
            {
                // A change is any id on only one side. The middle test is also true when there are
                // no stored rows at all, so an empty list saved over an empty list still counts as
                // changed.
                HasValueChanged = longValues.Any(x => !_ufValue.UserfieldDocumentValues.Any(y => y.DocumentId == x)) ||
                                  !_ufValue.UserfieldDocumentValues.Any(y => longValues.Any(x => x == y.DocumentId)) ||
                                  _ufValue.UserfieldDocumentValues.Any(y => !longValues.Contains(y.DocumentId));
            }
            if (HasValueChanged) 
            {
                // All rows are dropped and recreated, each stamped with this value's Id in both Id
                // and UserfieldValueId.
                _ufValue.UserfieldDocumentValues.Clear();
                foreach (var attachment in longValues) 
                {
                    _ufValue.UserfieldDocumentValues.Add(new UserfieldDocumentValue()
                                                           {
                                                               Id                = _ufValue.Id,
                                                               DocumentId        = attachment,
                                                               UserfieldValueId  = _ufValue.Id
                                                           });
                }
            }
        }

        public override string GetValueForHistory()
        {
            // Joined in row order, e.g. "10,12".
            return string.Join(",", _ufValue.UserfieldDocumentValues.Select(x => x.DocumentId).ToArray());   
        }

        public override bool HasValue => _ufValue.UserfieldDocumentValues.Count > 0;

    }
}
