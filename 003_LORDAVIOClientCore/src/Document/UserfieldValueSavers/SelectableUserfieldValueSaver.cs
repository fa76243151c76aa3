/*
 * Maps comma-separated option keys onto the option selections of a userfield value. AssignValue
 * upper-cases the keys and matches them against the value's FieldOptions. Multi-checkbox and
 * multi-dropdown fields with a non-negative Id match on Path, and all other fields match on Code.
 * It then rebuilds the selection list, and GetValueForHistory reports the descriptions of the
 * selected options.
 */
using LORDAVIO.Client.Connector.CXApi;
using System.Linq;

namespace LORDAVIO.Client.Core.Document.UserfieldValueSavers
{
    public class SelectableUserfieldValueSaver : UserfieldValueSaverBase
    {
        public SelectableUserfieldValueSaver(UserfieldValue ufValue, string sourceValue) : base(ufValue, sourceValue)
        {
        }

        public override void AssignValue()
        {
            var values = _sourceValue.ToUpper().TrimedSplit(",");
            var multiSelectableUserfield = _ufBase as SelectableUserField;
            // With no options to match, nothing is touched, so the existing selections and
            // HasValueChanged stay as they are.
            if (_ufValue.FieldOptions == null || !_ufValue.FieldOptions.Any())
            {
                return;
            }

            System.Collections.Generic.IList<UserFieldOption> matchingOptions;
            // Matching is exact after upper-casing, e.g. source "red" selects an option with Code
            // "Red", and keys with no matching option are ignored.
            if (_ufBase.Id >= 0 && (_ufBase.Type == UserFieldType.MultipleCheckbox || _ufBase.Type == UserFieldType.MultipleDropdownList)) 
            {
                matchingOptions = _ufValue.FieldOptions.Where(x => values.Contains(x.Path.ToUpper())).ToList();
            }
            else 
            {
                matchingOptions = _ufValue.FieldOptions.Where(x => values.Contains(x.Code.ToUpper())).ToList();
            }
            // Selections are always rebuilt; HasValueChanged is set when the selected options differ.
            var previousOptionIds = _ufValue.UserfieldOptionValues.Select(x => x.UserfieldOptionId).OrderBy(x => x).ToList();
            _ufValue.UserfieldOptionValues.Clear();
            foreach (var option in matchingOptions) 
            {
                _ufValue.UserfieldOptionValues.Add(new UserfieldOptionValue() 
                                                        {
                                                            Id                   = _ufValue.Id, 
                                                            UserfieldOptionId    = option.Id,
                                                            UserfieldOption      = option,
                                                            UserfieldValueId     = _ufValue.Id,
                                                            UserfieldOptionCode  = option.Code
                                                        });
            }
            // Sorted id lists are compared, so order doesn't matter. The flag is only set here and
            // never cleared.
            if (!previousOptionIds.SequenceEqual(_ufValue.UserfieldOptionValues.Select(x => x.UserfieldOptionId).OrderBy(x => x)))
            {
                HasValueChanged = true;
            }
        }

        public override string GetValueForHistory()
        {
            // Each selection must carry its UserfieldOption, as the rows built above do, since its
            // Description is read here.
            return string.Join(",", _ufValue.UserfieldOptionValues.Select(x => x.UserfieldOption.Description).ToArray());   
        }

        public override bool HasValue => _ufValue.UserfieldOptionValues.Count > 0;

    }
}
