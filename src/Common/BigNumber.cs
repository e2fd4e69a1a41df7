// BigNumber is used exactly as System.Numerics.BigInteger (operators, One, Pow,
// GreatestCommonDivisor, IsZero, IsEven, Sign), so the name is joined to it for every file.
global using BigNumber = System.Numerics.BigInteger;
