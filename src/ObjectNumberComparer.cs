/// <summary>
/// Orders boxed numbers by size.
/// </summary>
internal class ObjectNumberComparer : System.Collections.Generic.IComparer<object> {
    /// <summary>
    /// Boxed int and long can be mixed: Compare(5, 7L) widens both to long and returns -1, and
    /// Compare(7L, 7) returns 0.
    /// </summary>
    public int Compare(object x, object y) {
        long first;
        long second;
        bool firstIsLong;
        bool secondIsLong;
        bool areEqual;
        try {
            firstIsLong = x is long;
            if (firstIsLong) {
                first = (long)x;
            } else {
                // Unboxing needs the exact type, so a value that is not a long is unboxed as int
                // and then widened.
                first = (int)x;
            }
            secondIsLong = y is long;
            if (secondIsLong) {
                second = (long)y;
            } else {
                second = (int)y;
            }
            areEqual = first == second;
            if (areEqual) {
                return 0;
            }
            bool firstIsSmaller = first < second;
            if (firstIsSmaller) {
                return -1;
            }
            return 1;
        } catch {
        }
        // Reached when either value is null or is neither a boxed int nor a boxed long; such pairs
        // always report x as the greater.
        return 1;
    }
}
