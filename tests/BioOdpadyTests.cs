using System.IO;
using System.Linq;
using System.Windows.Forms;
using ObvaRo;
using Xunit;
using static DANZNEH.Tests.Program;

namespace DANZNEH.Tests
{
    /// <summary>The bio-waste fee window W_BioOdpady, opened from the shell's menu.</summary>
    public class BioOdpadyTests
    {
        static readonly string Tabulka = "dbo.bioodpady" + Rok, Zoznam = "dbo.odpady_zoznam" + Rok;
        // Two waste types: BIO120 per piece (c) at 1.5, BIOOS per person (a) at 0.05 a day or 15 a year.
        static readonly string[] Koef = { "G_A_POPIS = BIO120,BIOOS", "G_A_DRUH = c,a", "G_A_ZAKL = 1.5,0.05", "G_A_PARAM1 = 120,", "G_A_PARAM2 = 26,15" };

        static void Vloz()
        {
            Sql($"create table if not exists {Tabulka} (like dbo.bioodpady2026 including defaults); create table if not exists {Zoznam} (like dbo.odpady_zoznam2026 including defaults);"
              + $"delete from {Tabulka} where rodcis between 940001 and 940009; delete from {Zoznam} where vla_tmst like 'b9400%'; delete from zurnal where tmst like 'b9400%'");
            Sql($"insert into {Tabulka}(tmst,rodcis,rodcis1,priezvisko,ks,ulica,typ_odpad,druh,pocet,sadzba,p_dan,uhrp_dan,od1,do1,pozn) values "
              + "('b940001',940001,0,'Bielik','02','Biová 1','BIO120','c ',20,1.5,30,10,'','','x'),"
              + "('b940002',940002,0,'Bobák','02','Biová 2','BIO120','c ',26,1.5,39,0,'','','y')");
        }

        static W_BioOdpady Otvor()
        {
            Global.Functions.UnicavoFilter = "";
            Global.Functions.SQL_BYORDER = "rodcis";
            Menu("Poplatky > Bioodpady");
            return (W_BioOdpady)Global.Functions.oAktualneOkno;
        }

        static void Na(W_BioOdpady okno, int rodcis)
        {
            var grid = okno.Browser.Grid;
            grid.CurrentCell = grid.Rows.Cast<DataGridViewRow>().First(r => r.Cells["rodcis"].Value.ToString() == rodcis.ToString()).Cells[0];
        }

        /// <summary>The correction form of the row rodcis, as Rôzne_Oprava opens it.</summary>
        static W_BioOdpady Oprava(W_BioOdpady okno, int rodcis)
        {
            Na(okno, rodcis);
            okno.Rôzne_Oprava();
            return Application.OpenForms.OfType<W_BioOdpady>().Last(w => w.Caption == "[BioOdpady-oprava]");
        }

        static string Text(object okno, string meno) => Ovladac(okno, meno).TextValue.ToString().Trim();

        [Fact]
        public void MenuOpensTheYearsRowsAndDoubleClickAndBackMoveBetweenViewsAndRecords()
        {
            Vloz();
            Spusti(() =>
            {
                var okno = Otvor();
                Assert.Equal("BROWSEVIEW", okno.CurrentView.Name);
                Assert.Equal((long)Hodnota($"select count(*) from {Tabulka}"), okno.Browser.Grid.Rows.Count);
                Na(okno, 940002);
                okno.MouseButtonDoubleClick();
                Assert.Equal("FORMVIEW", okno.CurrentView.Name);
                Assert.Equal("Bobák", Text(okno, "SurnameEdit"));
                var forma = Oprava(okno, 940002);
                Assert.Equal("940002", Text(forma, "oDCRODCIS"));
                forma._Späť();
                Assert.Equal("Bielik", Text(forma, "SurnameEdit"));
                forma._Späť();
                Assert.Equal("Bielik", Text(forma, "SurnameEdit"));
                Assert.Contains("Veta:1/", okno.Caption);
            }, Koef);
        }
    }
}
