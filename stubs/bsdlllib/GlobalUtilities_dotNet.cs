// STAND-IN for the outside utility library bsdlllib (GlobalUtilities_dotNet), which the project
// does not hold. Only the number conversion that QlmLicense.ParseResults calls is here.
namespace bsdlllib
{
    public static class GlobalUtilities_dotNet
    {
        public enum UErr
        {
            Ok = 0,
            BadNumber,
        }

        public static class UConvert
        {
            /// <summary>
            /// The text as a whole number; 0 with err set when it is not one.
            /// </summary>
            public static long ToLong(string text, out UErr err)
            {
                long value;
                err = long.TryParse(text, out value) ? UErr.Ok : UErr.BadNumber;
                return value;
            }

            /// <summary>
            /// The text as a whole number; throws when it is not one.
            /// </summary>
            public static long ToLong(string text)
            {
                return long.Parse(text);
            }
        }
    }
}
