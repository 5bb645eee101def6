using System.Linq;
using Xunit;
using static DANZNEH.Tests.Program;

namespace DANZNEH.Tests
{
    /// <summary>The start and the update of taxpayers from the residents register, run from the shell's menu.</summary>
    public class AktualizaciaTests
    {
        const string Polozka = "Poplatníci > Aktualizácia z evidencie obyvateľov";

        static void Vloz()
        {
            // The year's e_skratka table takes the layout of the 2026 one, so the test runs
            // whatever year Rok is.
            Sql($"create table if not exists dbo.e_skratka{Rok} (like dbo.e_skratka2026)");
            // Taxpayer numbers 900001–900009 and these three birth numbers belong to this test;
            // deleting them first lets a rerun start from the same rows.
            Sql("delete from dbo.evidpopl where rodcis between 900001 and 900009; delete from dbo.evidobyv where rodcis in ('7501010000','8001011111','7501010001')");
            Sql($"delete from dbo.e_skratka{Rok} where rodcis between 900001 and 900009");
            Sql("insert into dbo.evidpopl(rodcis,rc,prav,priezvisko,meno,ulica) values (900001,'7501010000','.F.','Novák','Ján','Hlavná 1'),"
              + "(900002,'8001011111','.F.','Kováč','Peter','Dlhá 2'),(900003,'7501010001','.F.','Zlý','Ivan','Krátka 3')");
            Sql($"insert into dbo.e_skratka{Rok} values (900001,'02',1),(900002,'02',1),(900003,'02',1)");
            // Only rows with status 'Z' are listed. The date 2026-03-05 becomes the mark "Úmrtie -
            // 05.03.2026", and the 'T' row with no date never shows up.
            Sql("insert into dbo.evidobyv values ('7501010000','Z','2026-03-05'),('8001011111','T',null),('7501010001','Z','2026-01-02')");
        }

        /// <summary>
        /// The update writes its mark into rcmanzel, so an empty value there means the taxpayer was
        /// not marked.
        /// </summary>
        static string Oznacenie(int rodcis) => (string)Hodnota("select rcmanzel from dbo.evidpopl where rodcis=" + rodcis);

        [Fact]
        public void StartOpensShellAndConnection()
        {
            Spusti(() =>
            {
                Assert.IsType<OknaPriStarte.ShellOkno>(Global.Functions.oShellOkno);
                Assert.Equal(System.Data.ConnectionState.Open, ((VO.SQLConnection)Global.Functions.oSpojenie1).Connection.State);
                Assert.Equal(Rok.ToString(), Global.Functions.G_ROK);
                Assert.Equal(Rok, ObvaRo.RT.Functions.Year(Global.Functions.GToDay));
                Assert.Equal("02", (string)Global.Functions.G_INDKS[0]);
            });
        }

        [Theory]
        [InlineData(true)]
        [InlineData(false)]
        public void ListsDeceasedAndMarksThemOnYes(bool ano)
        {
            Vloz();
            Spusti(() =>
            {
                // The update asks once before marking anything: yes writes the marks, no only
                // leaves the list in the info panel.
                VO.TextBox.Answers.Enqueue(ano ? VO.TextBox.BOXREPLYYES : VO.TextBox.BOXREPLYNO);
                Menu(Polozka);
                string zoznam = ((InfoPanel)Global.Functions.oInfoPanel).oDCText.Text;
                Assert.Contains("900001 7501010000 Novák Ján", zoznam);
                Assert.Contains("900003 7501010001", zoznam);
                Assert.DoesNotContain("8001011111", zoznam);
            });
            Assert.Equal(ano ? "Úmrtie - 05.03.2026" : "", Oznacenie(900001));
            Assert.Equal("", Oznacenie(900002));
            // 7501010001 is not a valid birth number: listed, never marked.
            Assert.Equal("", Oznacenie(900003));
        }

        [Fact]
        public void MarkedTaxpayersAreNotListedAgain()
        {
            Vloz();
            Sql("update dbo.evidpopl set rcmanzel='Úmrtie - 05.03.2026' where rodcis=900001");
            Spusti(() =>
            {
                // Cleared so that the panel read below is the one this run opened.
                Global.Functions.oInfoPanel = null;
                VO.TextBox.Answers.Enqueue(VO.TextBox.BOXREPLYNO);
                Menu(Polozka);
                Assert.DoesNotContain("900001", ((InfoPanel)Global.Functions.oInfoPanel).oDCText.Text);
            });
        }

        [Theory]
        [InlineData("G_Aktualizuj_Evidpopl_z_EO_Kody = 05,01", true)]
        [InlineData("G_Aktualizuj_Evidpopl_z_EO_Kody = 05,07", false)]
        [InlineData("G_IbaCitanie = .T.", false)]
        [InlineData("G_ROK = 2000", false)]
        public void RunsOnlyForListedCodeCurrentYearAndWriteAccess(string nastavenie, bool bezi)
        {
            Vloz();
            Spusti(() =>
            {
                // Cleared so that a panel afterwards proves the update ran at all.
                Global.Functions.oInfoPanel = null;
                VO.TextBox.Answers.Enqueue(VO.TextBox.BOXREPLYYES);
                Menu(Polozka);
                Assert.Equal(bezi, Global.Functions.oInfoPanel != null);
            }, nastavenie);
            // When the update does not run, the queued yes marks nothing.
            Assert.Equal(bezi ? "Úmrtie - 05.03.2026" : "", Oznacenie(900001));
        }
    }
}
