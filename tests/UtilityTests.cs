using System.Linq;
using Xunit;
using Util = UtilityFunctions.Functions;

namespace DANZNEH.Tests
{
    /// <summary>The shared rules the fee jobs rest on.</summary>
    public class UtilityTests
    {
        [Theory]
        [InlineData(15.0015, 15.00)]
        [InlineData(10.019, 10.01)]
        [InlineData(1.15, 1.15)]
        [InlineData(-10.019, -10.01)]
        public void EuroOdsekniCutsToCentsWithoutRounding(double nSuma, double nOcakavane)
        {
            // Cents are cut toward zero: -10.019 gives -10.01, not -10.02, and 1.15 must not drop
            // to 1.14.
            Assert.Equal(nOcakavane, (double)Util.EuroOdsekni(nSuma));
        }

        [Fact]
        public void ZistiTimeStampGivesDistinctKeysInARow()
        {
            // Keys made in a tight loop must still differ, and each one is 23 characters long.
            var a = Enumerable.Range(0, 500).Select(i => Util.ZistiTimeStamp()).ToList();
            Assert.Equal(500, a.Distinct().Count());
            Assert.All(a, c => Assert.Equal(23, c.Length));
        }
    }
}
