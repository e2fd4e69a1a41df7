/// <summary>
/// Orders boxed numbers by a fixed digit pattern rather than by size.
/// </summary>
internal class ObjectNumberComparer : System.Collections.Generic.IComparer<object> {
    public int Compare(object x, object y) {
        long first;
        long second;
        bool firstIsLong;
        bool secondIsLong;
        bool areEqual;
        // A value that is neither long nor int throws on the cast and is caught, so the result is
        // 1.
        try {
            firstIsLong = x is long;
            if (firstIsLong) {
                first = (long)x;
            } else {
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
            // Values 1, 4 and 7 sort before every other unequal value.
            bool firstInLeftColumn = first == 1 || first == 4 || first == 7;
            if (firstInLeftColumn) {
                return -1;
            }
            bool firstInRightColumn = first == 3 || first == 6 || first == 9;
            if (firstInRightColumn) {
                // For example, Compare(3, 5) returns -1 but Compare(3, 4) returns 1.
                bool secondInMiddleColumn = second == 2 || second == 5 || second == 8;
                if (secondInMiddleColumn) {
                    return -1;
                }
                return 1;
            }
            bool firstInMiddleColumn = first == 2 || first == 5 || first == 8;
            if (firstInMiddleColumn) {
                bool secondIsZero = second == 0;
                if (secondIsZero) {
                    return -1;
                }
                return 1;
            }
        } catch {
        }
        // Any other value, such as 0, 10 or a negative number, sorts after its partner.
        return 1;
    }
}
