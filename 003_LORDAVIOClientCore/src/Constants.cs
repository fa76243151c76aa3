/*
 * Shared placeholder texts for choice and date inputs, plus fixed counts and a buffer size used by
 * other code.
 */
namespace LORDAVIO.Client.Core
{
    public class Constants
    {
        public const string SELECT_FIRST_OPTION = "Choose Option";
        public const string DATE_DEFAULT_STRING = "Select a Date";
        public const int DOCTYPE_ID_COUNT = 5;
        public const int DOCUMENTDETAILS_BATCH_COUNT = 10;
        public const int DOCUMENTHEADER_BATCH_COUNT = 750;
        public const int ATTACH_XMIT_BUFFER_SIZE = 512000;
    }
}
