using System.IO;
using System.Linq;
using System.Windows.Forms;
using ObvaRo;
using Xunit;
using static DANZNEH.Tests.Program;

namespace DANZNEH.Tests
{
    /// <summary>The sewage fee window W_Stocne, opened from the shell's menu.</summary>
    public class StocneTests
    {
        static readonly string Tabulka = "dbo.stocne" + Rok;

        static void Vloz()
        {
            Sql($"create table if not exists {Tabulka} (like dbo.stocne2026 including defaults); delete from {Tabulka} where rodcis between 930001 and 930009");
            Sql($"insert into {Tabulka}(tmst,rodcis,priezvisko,ks,rodcis1,mnozstvo,jedcena,pocstav,p_dan,uhrp_dan) values "
              + "('t930001',930001,'Horák','02',1,10,1.5,100,15,5),('t930002',930002,'Malý','02',1,4,2,50,8,0)");
        }

        static W_Stocne Otvor()
        {
            Menu("Poplatky > Stočné");
            return (W_Stocne)Global.Functions.oAktualneOkno;
        }

        static void Na(W_Stocne okno, int rodcis)
        {
            var grid = okno.Browser.Grid;
            grid.CurrentCell = grid.Rows.Cast<DataGridViewRow>().First(r => r.Cells["rodcis"].Value.ToString() == rodcis.ToString()).Cells[0];
        }

        [Fact]
        public void MenuOpensTheYearsRowsInBrowseViewAndDoubleClickShowsTheCurrentRowInFormView()
        {
            Vloz();
            Spusti(() =>
            {
                var okno = Otvor();
                Assert.Equal("BROWSEVIEW", okno.CurrentView.Name);
                Assert.Equal((long)Hodnota($"select count(*) from {Tabulka}"), okno.Browser.Grid.Rows.Count);
                Na(okno, 930002);
                okno.MouseButtonDoubleClick();
                Assert.Equal("FORMVIEW", okno.CurrentView.Name);
                Assert.Equal("Malý", Ovladac(okno, "SurnameEdit").TextValue.ToString());
                Assert.Equal(4.0, (double)Ovladac(okno, "oDCmnozstvo").Value);
                okno.MouseButtonDoubleClick();
                Assert.Equal("BROWSEVIEW", okno.CurrentView.Name);
            });
        }

        [Fact]
        public void RecalculationMultipliesQuantitiesByPricesAndSubtractsWhatWasPaid()
        {
            Vloz();
            Spusti(() =>
            {
                var okno = Otvor();
                Na(okno, 930001);
                okno.Rôzne_Oprava();
                var forma = Application.OpenForms.OfType<W_Stocne>().Single(w => w.Caption == "[Stočné-oprava]");
                Ovladac(forma, "oDCmnozstvo").Value = 10.5;
                Ovladac(forma, "oDCjedcena").Value = 1.0719;
                Ovladac(forma, "oDCmnozstvo1").Value = 3;
                Ovladac(forma, "oDCjedcena1").Value = 2;
                forma.PrepocetDane();
                double dan = (double)UtilityFunctions.Functions.EuroOdsekni(10.5 * 1.0719 + 6);
                Assert.Equal(dan, (double)Ovladac(forma, "oDCP_DAN").Value, 2);
                Assert.Equal(dan - 5, (double)Ovladac(forma, "oDCspolu").Value, 2);
                Assert.Equal(110.5, (double)Ovladac(forma, "oDCkonstav").Value, 3);
                Assert.Equal(dan, (double)forma.PrepocetDane(true), 2);
            });
        }

        [Fact]
        public void PrintWritesTheSelectionsRowsToTheFormatsFile()
        {
            Vloz();
            string tlac = Path.Combine(Path.GetTempPath(), "danzneh-tlac");
            Spusti(() =>
            {
                var okno = Otvor();
                okno._Tlač();
            }, "G_TEMP_TLAC = " + tlac);
            string text = File.ReadAllText(Path.Combine(tlac, "STOCNE" + Rok + ".txt"));
            Assert.Contains("[Stočné]", text);
            Assert.Contains("930001", text);
            Assert.Contains("Malý", text);
        }
    }
}
