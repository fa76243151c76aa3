/*
 * Stores a signature id parsed from the source text on a userfield value, with 0 standing for no
 * signature.
 */
using LORDAVIO.Client.Connector.CXApi;
using System.Linq;

namespace LORDAVIO.Client.Core.Document.UserfieldValueSavers
{
    public class SignatureUserfieldValueSaver : UserfieldValueSaverBase
    {
        public SignatureUserfieldValueSaver(UserfieldValue ufValue, string sourceValue) : base(ufValue, sourceValue)
        {
        }

        public override void AssignValue()
        {
            var castingInt = 0;
            // Text that doesn't parse leaves 0, which clears the signature below.
            int.TryParse(_sourceValue, out castingInt);
            if (!HasValueChanged)
            {
                // A change is a non-zero id where none was stored, or a stored id that differs
                // from the new one. For example, stored 12 with source "" gives 0, which counts as
                // changed.
                HasValueChanged = castingInt != 0 && _ufValue.UserSignatureId == null ||
                                  _ufValue.UserSignatureId != null && castingInt != _ufValue.UserSignatureId.Value; ;
            }

            // Nothing is written unless a change was found, either here or by an earlier call.
            if (HasValueChanged)
            { 
                if(castingInt == 0)
                {
                    _ufValue.UserSignatureId = null;
                    return;
                }

                _ufValue.UserSignatureId = castingInt;
            }
        }

        public override string GetValueForHistory()
        {
            return _ufValue.UserSignatureId?.ToString() ?? string.Empty;
        }

        public override bool HasValue => _ufValue.UserSignatureId != null;

    }
}
