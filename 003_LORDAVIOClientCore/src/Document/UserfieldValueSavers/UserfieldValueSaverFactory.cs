/*
 * Chooses the saver for a user field value from its field's type and groups the types that share
 * handling. The two text types share one saver, as do the three numeric types and the six
 * selectable types. Date and time, contact, document list, attachment list, coordinate and
 * signature each get their own saver.
 */
using LORDAVIO.Client.Connector.CXApi;

namespace LORDAVIO.Client.Core.Document.UserfieldValueSavers
{
    public class UserfieldValueSaverFactory
    {
        public static UserfieldValueSaverBase Create(UserfieldValue ufValue, string sourceValue)
        {
            // PrjDocSettingUserField.UserField is read here and again in the base constructor, so
            // it must be set on ufValue.
            switch (ufValue.PrjDocSettingUserField.UserField.Type)
            {
                case UserFieldType.TextSingleLine:
                case UserFieldType.TextMultyLine:
                    return new TextUserfieldValueSaver(ufValue, sourceValue);

                case UserFieldType.Number:
                case UserFieldType.Money:
                case UserFieldType.Decimal:
                    return new NumberUserfieldValueSaver(ufValue, sourceValue);

                case UserFieldType.DateAndTime:
                    return new DateTimeUserfieldValueSaver(ufValue, sourceValue);

                case UserFieldType.Multiselect:
                case UserFieldType.InternalUser:
                case UserFieldType.BudgetAccount:
                case UserFieldType.Classification:
                case UserFieldType.GlobalIdentity:
                case UserFieldType.UserIdentity:
                    return new SelectableUserfieldValueSaver(ufValue, sourceValue);

                case UserFieldType.Contact:
                    return new ContactUserfieldValueSaver(ufValue, sourceValue);

                case UserFieldType.DocumentList:
                    return new DocumentListUserfieldValueSaver(ufValue, sourceValue);

                case UserFieldType.AttachmentList:
                    return new AttachListUserfieldValueSaver(ufValue, sourceValue);

                case UserFieldType.Coordinate:
                    return new CoordinateUserfieldValueSaver(ufValue, sourceValue);

                case UserFieldType.Signature:
                    return new SignatureUserfieldValueSaver(ufValue, sourceValue);
                
                // Any type not listed above falls back to the text saver instead of raising an
                // error.
                default:
                    return new TextUserfieldValueSaver(ufValue, sourceValue);
            }

        }
    }
}
