/*
 * Turns a comma-separated list of attachment ids into the attachment rows of a userfield value,
 * and replaces the rows only when the set of ids has changed. AssignValue keeps the numeric parts,
 * compares them with the stored rows and rebuilds the collection when they differ.
 * GetValueForHistory and HasValue then read the rebuilt rows.
 */
using LORDAVIO.Client.Connector.CXApi;
using System;
using System.Linq;

namespace LORDAVIO.Client.Core.Document.UserfieldValueSavers
{
    public class AttachListUserfieldValueSaver : UserfieldValueSaverBase
    {
        public AttachListUserfieldValueSaver(UserfieldValue ufValue, string sourceValue) : base(ufValue, sourceValue)
        {
        }

        public override void AssignValue()
        {
            // Parts that fail long.TryParse are dropped, so "5,x,7" keeps 5 and 7.
            var casting      = _sourceValue.TrimedSplit(",").Where(x => long.TryParse(x, out long _));
            var longValues   = Array.ConvertAll(casting.ToArray(), int.Parse);
            if (!HasValueChanged) 
            {
                // A flag already set by an earlier call stays set. Otherwise a change is any id
                // present on only one side, and order and duplicates are ignored, so "3,5" against
                // stored 5 and 3 is no change. The middle test is true whenever no stored row
                // exists, so an empty stored list counts as changed even for an empty source.
                HasValueChanged = longValues.Any(x => !_ufValue.UserfieldAttachmentValues.Any(y => y.AttachmentId == x)) ||
                                  !_ufValue.UserfieldAttachmentValues.Any(y     => longValues.Any(x => x == y.AttachmentId)) ||
                                  _ufValue.UserfieldAttachmentValues.Any(y      => !longValues.Contains(y.AttachmentId));
            }
            if (HasValueChanged) 
            {
                // The rows are replaced as a whole, and each new row takes the userfield value's
                // own Id as both Id and UserfieldValueId.
                _ufValue.UserfieldAttachmentValues.Clear();
                foreach (var attachment in longValues) 
                {
                    _ufValue.UserfieldAttachmentValues.Add(new UserfieldAttachmentValue()
                                                           {
                                                               Id                = _ufValue.Id,
                                                               AttachmentId      = attachment,
                                                               UserfieldValueId  = _ufValue.Id
                                                           });
                }
            }
        }

        public override string GetValueForHistory()
        {
            // Ids are joined in row order, e.g. "5,7".
            return string.Join(",", _ufValue.UserfieldAttachmentValues.Select(x => x.AttachmentId).ToArray());   
        }

        public override bool HasValue => _ufValue.UserfieldAttachmentValues.Count > 0;

    }
}
