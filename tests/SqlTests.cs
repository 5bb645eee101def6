using ObvaRo;
using Xunit;
using static DANZNEH.Tests.Program;
using RT = ObvaRo.RT.Functions;

namespace DANZNEH.Tests
{
    /// <summary>The shell's database messages on oSpojenie1 and SQL Server's constructs of the given SQL on PostgreSQL.</summary>
    public class SqlTests
    {
        static object Shell => Global.Functions.oShellOkno;
        static long Pokuty() => (long)Hodnota("select count(*) from dbo.pokuty where rodcis=920001");

        [Fact]
        public void StmtExecRunsInOneTransactionThatRollbackUndoesAndCommitKeeps()
        {
            Sql("delete from dbo.pokuty where rodcis=920001");
            Spusti(() =>
            {
                // StmtExec reports success as a bool.
                Assert.True((bool)RT.Send(Shell, "StmtExec", "insert into pokuty(rodcis,ks) values(920001,'02')"));
                // Rollback must undo the insert above, so the count reads 0 from the test's own
                // query.
                RT.Send(Shell, "Rollback");
                Assert.Equal(0, Pokuty());
                Assert.True((bool)RT.Send(Shell, "StmtExec", "insert into pokuty(rodcis,ks) values(920001,'02')"));
                // A failed statement leaves the transaction open, as on SQL Server; nothing is seen before Commit.
                Assert.False((bool)RT.Send(Shell, "StmtExec", "insert into pokuty(nie_je) values(1)", false));
                Assert.Equal(0, Pokuty());
                RT.Send(Shell, "Commit");
                Assert.Equal(1, Pokuty());
            });
        }

        [Fact]
        public void PZurnalWritesOneJournalRow()
        {
            Sql("delete from dbo.zurnal where rodcis=920002");
            Spusti(() =>
            {
                // The arguments fill tmst, kod (from CCODE), rodcis, akcia, modul, tabulka, nova,
                // an unused NIL and stara. The expected row shows 12.5 and 10 as 12.50 and 10.00.
                RT.Send(Shell, "P_Zurnal", "14 Dec 2026 10:00:00:000", Global.Functions.CCODE, 920002, "U", "M", "odpady", 12.5, __Usual._NIL, 10);
                // Without Commit the journal row would not be seen, as the transaction test shows.
                RT.Send(Shell, "Commit");
            });
            Assert.Equal("14 Dec 2026 10:00:00:000|01|U|M|odpady|12.50|10.00",
                Hodnota("select concat_ws('|',tmst,kod,akcia,modul,tabulka,nova,stara) from dbo.zurnal where rodcis=920002"));
        }

        [Fact]
        public void LenIgnoresTrailingBlanksSoBlankFree1IsCategorised()
        {
            // Row 'a' has free1 of three blanks and area 4. Row 'c' has "garaz" and 6.
            Sql("delete from dbo.stavby where rodcis=920003; insert into dbo.stavby values (920003,'a',4,'   '),(920003,'c',6,'garaz')");
            Spusti(() =>
            {
                var x = new __Usual[] { "Dane", 920003, 0, 0, 0, 0, 0, 0, 0, 0, 0, 100 };
                TLAC.Functions.RozdelStavby(x);
                // The blank-only row is counted in slot 2 as 4. Slot 11 grows from 100 to 106 by
                // the 'c' row's 6.
                Assert.Equal(4, (double)x[2]);
                Assert.Equal(106, (double)x[11]);
            });
        }
    }
}
