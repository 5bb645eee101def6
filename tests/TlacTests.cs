using ObvaRo;
using Xunit;
using static DANZNEH.Tests.Program;

namespace DANZNEH.Tests
{
    /// <summary>TLAC's split of one taxpayer's tax by kind.</summary>
    public class TlacTests
    {
        static double Num(__Usual u) => (double)u;

        static void Vloz(params string[] inserts)
        {
            // Both tables are emptied for taxpayer 910001 before each insert, so a test sees only
            // its own rows and never those left by another test.
            Sql("delete from dbo.byty where rodcis=910001; delete from dbo.pozemky where rodcis=910001; delete from dbo.stavby where rodcis=910001");
            foreach (string s in inserts) Sql(s);
        }

        [Fact]
        public void RozdelBytySplitsFlatsFromOtherPremisesAndLogsUnknownKinds()
        {
            Vloz("insert into dbo.byty values (910001,'a1',10.5),(910001,'a2',2),(910001,'b',7),(910001,'x',100)");
            Spusti(() =>
            {
                VO.TextBox.Shown.Clear();
                // x[2] starts at 1 and ends at 13.5, which is 1 + 10.5 + 2. The split adds to the
                // slots and does not overwrite them.
                var x = new __Usual[] { "Dane", 910001, 1, 0 };
                TLAC.Functions.RozdelByty(x);
                Assert.Equal(13.5, Num(x[2]));
                Assert.Equal(7, Num(x[3]));
                // Kind 'x' is neither a flat nor another premise, so its 100 goes to no slot and
                // is only reported.
                Assert.Contains(VO.TextBox.Shown, s => s.Contains("Neexistujúce druh=x"));
            });
        }

        [Theory]
        [InlineData("Obreren", -3)]
        [InlineData("Velrifen", 5)]
        public void PenaltySplitCountsOnlyPositiveRowsForVelrifen(string verzia, double a)
        {
            // With Obreren both 'a' rows are summed (5 - 8 = -3). With Velrifen only the positive
            // 5 is counted. The 'h' row always lands in x[9].
            Vloz("insert into dbo.pozemky values (910001,'a',5),(910001,'a',-8),(910001,'h',4)");
            Spusti(() =>
            {
                var x = new __Usual[] { "Pokuty", 910001, 0, 0, 0, 0, 0, 0, 0, 0 };
                TLAC.Functions.RozdelPozemky(x);
                Assert.Equal(a, Num(x[2]));
                Assert.Equal(4, Num(x[9]));
            }, "G_VERSION = " + verzia);
        }

        [Fact]
        public void RozdelStavbyPutsIToLTogetherAndAddsOtherBuildingsToV()
        {
            Vloz("insert into dbo.stavby values (910001,'a',1,''),(910001,'i',2,''),(910001,'k',3,''),(910001,'c',20,'garaz'),(910001,'d',5,'sklad')");
            Spusti(() =>
            {
                // x[11] starts at 100 and gains the 20 of 'c' and the 5 of 'd', giving 125.
                var x = new __Usual[] { "Dane", 910001, 0, 0, 0, 0, 0, 0, 0, 0, 0, 100 };
                TLAC.Functions.RozdelStavby(x);
                Assert.Equal(1, Num(x[2]));
                Assert.Equal(0, Num(x[4]));
                Assert.Equal(5, Num(x[10]));
                Assert.Equal(125, Num(x[11]));
            });
        }

        [Fact]
        public void SqlErrorReturnsEmptyText()
        {
            // G_DBBYT names a table that does not exist, so the query fails and the two-argument
            // form returns an empty text.
            Spusti(() => Assert.Equal("", (string)TLAC.Functions.RozdelByty("Dane", 910001)), "G_DBBYT = neexistuje");
        }
    }
}
