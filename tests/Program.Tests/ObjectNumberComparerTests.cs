using System.Collections.Generic;
using Xunit;

namespace Program.Tests
{
    public class ObjectNumberComparerTests
    {
        [Fact]
        public void SortsIntsAndLongsBySize()
        {
            var values = new List<object> { 4, 10L, 1, 0, 7L };

            values.Sort(new ObjectNumberComparer());

            Assert.Equal(new object[] { 0, 1, 4, 7L, 10L }, values);
        }
    }
}
