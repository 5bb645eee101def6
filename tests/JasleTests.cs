using System.IO;
using System.Linq;
using System.Windows.Forms;
using ObvaRo;
using Xunit;
using static DANZNEH.Tests.Program;

namespace DANZNEH.Tests
{
    /// <summary>The nursery fee window W_JasleDS, opened from the shell's menu.</summary>
    public class JasleTests
    {
        /// <summary>
        /// Year-suffixed nursery and payment tables, created like the 2026 ones when missing.
        /// </summary>
        static readonly string T = "dbo.jasle" + Rok, U = "dbo.uhrady" + Rok;
        /// <summary>
        /// All seed and cleanup statements are limited to this range, so other rows in the shared
        /// tables are left alone.
        /// </summary>
        const string Rozsah = "rodcis between 968001 and 968009";

        static void Vloz()
        {
            // 968001 has 20 days at 2.5 in month 1, which is 50 due with 10 already paid, against
            // a stored p_dan of 0. 968002 is all zero. 968003 is registered but has no nursery
            // row.
            Sql($"create table if not exists {T} (like dbo.jasle2026 including defaults); create table if not exists {U} (like dbo.uhrady2026 including defaults);"
              + $"delete from {T} where {Rozsah}; delete from {U} where {Rozsah}; delete from dbo.splatky where {Rozsah}; delete from dbo.pokuty where {Rozsah};"
              + $"delete from dbo.zurnal where {Rozsah}; delete from dbo.evidpopl where {Rozsah}; delete from dbo.e_skratka2026 where {Rozsah};"
              + "insert into dbo.evidpopl(rodcis,priezvisko,prav) values (968003,'Nový','.F.'); insert into dbo.e_skratka2026(rodcis,ks) values (968003,'02');"
              + $"insert into {T}(tmst,rodcis,rodcis1,priezvisko,ks,pausal1,pocdni1,p_dan,uhrp_dan) values "
              + "('t968001',968001,1,'Kováč','02',2.5,20,0,10),('t968002',968002,1,'Malá','02',0,0,0,0)");
        }

        /// <summary>
        /// With rodcis 0 the cursor stays where the window opens.
        /// </summary>
        static W_JasleDS Otvor(int rodcis = 0)
        {
            Menu("Poplatky > Jasle");
            var okno = (W_JasleDS)Global.Functions.oAktualneOkno;
            var grid = okno.Browser.Grid;
            if (rodcis > 0) grid.CurrentCell = grid.Rows.Cast<DataGridViewRow>().First(r => r.Cells["rodcis"].Value.ToString() == rodcis.ToString()).Cells[0];
            return okno;
        }

        /// <summary>
        /// Last rather than Single, so an earlier edit form still listed in OpenForms does not make
        /// the lookup fail.
        /// </summary>
        static W_JasleDS Oprava() => Application.OpenForms.OfType<W_JasleDS>().Last(w => w.Caption == "[Jasle-oprava]");
        static object Pole(string stlpec, string kde = "rodcis=968001") => Hodnota($"select {stlpec} from {T} where {kde}");

        [Fact]
        public void MenuOpensBrowseViewDoubleClickShowsTheRowAndTheWindowMovesOverTheRecords()
        {
            Vloz();
            Spusti(() =>
            {
                var okno = Otvor(968002);
                Assert.Equal("BROWSEVIEW", okno.CurrentView.Name);
                // No filter is set here, so the grid holds every row of the table, not only the
                // seeded ones.
                long n = (long)Hodnota($"select count(*) from {T}");
                Assert.Equal(n, okno.Browser.Grid.Rows.Count);
                okno.MouseButtonDoubleClick();
                Assert.Equal("FORMVIEW", okno.CurrentView.Name);
                Assert.Equal("Malá", Ovladac(okno, "oDCPRIEZVISKO").TextValue.ToString());
                var server = (VO.SQLSelect)__Usual.ToObject(okno.Server);
                okno.Rôzne_Koniec_súboru();
                Assert.Equal(n, server.RECNO);
                Assert.Contains("Veta:" + n + "/" + n, okno.Caption);
                okno.Rôzne_Späť();
                Assert.Equal(n - 1, server.RECNO);
                okno.Rôzne_Dopredu();
                // Dopredu on the last record stays there; RECNO remains n.
                okno.Rôzne_Dopredu();
                Assert.Equal(n, server.RECNO);
                okno.Rôzne_Začiatok_súboru();
                Assert.Equal(1, server.RECNO);
                okno.MouseButtonDoubleClick();
                Assert.Equal("BROWSEVIEW", okno.CurrentView.Name);
            });
        }

        [Fact]
        public void NewRecordTakesThePayerFromTheRegisterWithTheNextNumberAndOpensItsForm()
        {
            Vloz();
            Spusti(() =>
            {
                var okno = Otvor();
                // The next number comes from the maximum over the whole table.
                long max = (long)(decimal)Hodnota($"select max(rodcis1) from {T}");
                Odpovede("968003");
                okno.Rôzne_Nová_veta();
                Assert.Equal(max + 1, (long)(decimal)Pole("rodcis1", "rodcis=968003"));
                Assert.Equal("Nový", Pole("priezvisko", "rodcis=968003"));
                Assert.Equal("N", Hodnota("select akcia from dbo.zurnal where rodcis=968003"));
                Assert.Equal("Nový", Ovladac(Oprava(), "oDCPRIEZVISKO").TextValue.ToString());
            });
        }

        [Fact]
        public void NewRecordWithoutAKnownPayerWritesNothing()
        {
            Vloz();
            Spusti(() =>
            {
                Odpovede("968009");
                Otvor().Rôzne_Nová_veta();
                Assert.Equal(0L, Hodnota($"select count(*) from {T} where rodcis=968009"));
                Assert.Contains(VO.TextBox.Shown, s => s.Contains("968009 nie je v evidencii"));
            });
        }

        [Fact]
        public void RecalculationCutsEachMonthsRateTimesDaysToCentsSubtractsPaidAndSetsMonthlyPayments()
        {
            Vloz();
            Sql($"insert into {U}(rodcis,rodcis1,suma,datprev) values (968001,1,20,'15.01.{Rok}'),(968001,1,1,'03.02.{Rok}'),(968001,2,7,'03.02.{Rok}')");
            Spusti(() =>
            {
                Otvor(968001).Rôzne_Oprava();
                var forma = Oprava();
                // 1.333 × 7 = 9.331 and 0.999 × 3 = 2.997 are cut, not rounded, to 9.33 and 2.99.
                // The total is 50 + 9.33 + 2.99 = 62.32, and spolu is 62.32 - 10 = 52.32.
                Ovladac(forma, "oDCPausal2").Value = 1.333;
                Ovladac(forma, "DayCount2").Value = 7;
                Ovladac(forma, "oDCPausal12").Value = 0.999;
                Ovladac(forma, "DayCount12").Value = 3;
                forma.PreValidate();
                Assert.Equal(50.0, (double)Ovladac(forma, "oDCcelkom1").Value, 2);
                Assert.Equal(9.33, (double)Ovladac(forma, "oDCcelkom2").Value, 2);
                Assert.Equal(2.99, (double)Ovladac(forma, "oDCcelkom12").Value, 2);
                Assert.Equal(62.32, (double)Ovladac(forma, "TotalTax").Value, 2);
                Assert.Equal(52.32, (double)Ovladac(forma, "oDCspolu").Value, 2);
                // Payments are matched by month and record. The 20 paid on 15.01 reduces month 1
                // to 30, and the 1 paid on 03.02 reduces month 2 to 8.33. The 7 for record 2 is
                // not counted.
                Assert.Equal(20.0, (double)Ovladac(forma, "oDCuhrady1").Value);
                Assert.Equal(30.0, (double)Ovladac(forma, "oDCsaldo1").Value, 2);
                Assert.Equal(8.33, (double)Ovladac(forma, "oDCsaldo2").Value, 2);
            });
        }

        [Fact]
        public void OkSavesTheFormWithAJournalRowAndTheMonthlyInstalmentsAndTheWindowStaysOnThePayer()
        {
            Vloz();
            Spusti(() =>
            {
                var okno = Otvor(968001);
                okno.Rôzne_Oprava();
                var forma = Oprava();
                forma.EnablejasleDS();
                // 1.5 × 4 = 6 in month 3, so p_dan is 50 + 6 = 56 and zvysp_dan is 56 - 10 = 46.
                // Instalments are written only for months with an amount, here 1 and 3.
                Ovladac(forma, "oDCPausal3").Value = 1.5;
                Ovladac(forma, "DayCount3").Value = 4;
                Ovladac(forma, "oDCd_meno").Value = "Jana";
                forma.PreValidate();
                forma.OK();
                Assert.Equal(56m, Pole("p_dan"));
                Assert.Equal(46m, Pole("zvysp_dan"));
                Assert.Equal(4m, Pole("pocdni3"));
                Assert.Equal("Jana", Pole("d_meno"));
                Assert.Equal(56m, Hodnota("select nova from dbo.zurnal where rodcis=968001 and akcia='U' and tabulka='Jasle'"));
                Assert.Equal("1:50.00 3:6.00", Hodnota("select string_agg(mesiac||':'||suma, ' ' order by mesiac) from dbo.splatky where tmst='t968001'"));
                Assert.False(forma.Visible);
                Assert.Equal("968001", ((VO.SQLSelect)__Usual.ToObject(okno.Server)).FIELDGET("rodcis").ToString());
            });
        }

        [Fact]
        public void CancelAfterAChangeAsksAndRollsBack()
        {
            Vloz();
            Spusti(() =>
            {
                Otvor(968001).Rôzne_Oprava();
                var forma = Oprava();
                Ovladac(forma, "DayCount1").Value = 3;
                forma.PreValidate();
                // NO keeps the changed form open; YES hides it, and p_dan is still the seeded 0.
                Odpovede(VO.TextBox.BOXREPLYNO);
                forma.Opustiť();
                Assert.True(forma.Visible);
                Odpovede(VO.TextBox.BOXREPLYYES);
                forma.Opustiť();
                Assert.False(forma.Visible);
                Assert.Equal(0m, Pole("p_dan"));
            });
        }

        [Fact]
        public void DeleteRemovesTheRowAndJournalsItUnderJasle()
        {
            Vloz();
            Spusti(() =>
            {
                Odpovede(VO.TextBox.BOXREPLYYES);
                Otvor(968002).Rôzne_Vymaž_vetu();
                Assert.Equal(0L, Hodnota($"select count(*) from {T} where rodcis=968002"));
                Assert.Equal("Jasle", Hodnota("select tabulka from dbo.zurnal where rodcis=968002 and akcia='V'"));
            });
        }

        [Fact]
        public void CopyAddsTheRowUnderTheNextNumber()
        {
            Vloz();
            Spusti(() =>
            {
                Odpovede(VO.TextBox.BOXREPLYYES);
                // The copy of record 1 lands at rodcis1 2, keeps pausal1 and notes its source in
                // pozn.
                Otvor(968001).KopiaZaznamu();
                Assert.Contains("kópia zaznamu VS1=1", (string)Pole("pozn", "rodcis=968001 and rodcis1=2"));
                Assert.Equal(2.5m, Pole("pausal1", "rodcis=968001 and rodcis1=2"));
            });
        }

        [Fact]
        public void CheckOnlyListsTheChangedFeesAndRecalculationSavesThem()
        {
            Vloz();
            Spusti(() =>
            {
                // 968001 stores 0 but computes 50, so the check lists it; 968002 is 0 on both
                // sides and is left out.
                Otvor().Užívateľ__2();
                Assert.Equal(0m, Pole("p_dan"));
                string zostava = ((InfoPanel)Global.Functions.oInfoPanel).oDCText.Text;
                Assert.Contains("968001", zostava);
                Assert.DoesNotContain("968002", zostava);
                Otvor().Užívateľ__1();
                Assert.Equal(50m, Pole("p_dan"));
                Assert.Equal(50m, Hodnota("select nova from dbo.zurnal where rodcis=968001 and akcia='U'"));
            });
        }

        [Fact]
        public void PenaltiesCountOnlyTheYearsAndKindsRowsAndANewOneOpensThePenaltyWindow()
        {
            Vloz();
            // Neither row counts: one is for another year and the other for another kind.
            Sql($"insert into dbo.pokuty(rodcis,rodcis1,rok,ks) values (968002,1,'2000','02'),(968002,1,'{Rok}','99')");
            Spusti(() =>
            {
                Otvor(968002).Užívateľ__5();
                Assert.Contains(VO.TextBox.Shown, s => s.Contains("968002: Poplatník nemá pokutu"));
                Otvor(968002).Užívateľ__4();
                Assert.Equal(1L, Hodnota($"select count(*) from dbo.pokuty where rodcis=968002 and rodcis1=1 and rok='{Rok}' and ks='02'"));
                var pokuty = Application.OpenForms.OfType<OknaPriStarte.PomSQLOkno>().Single();
                // The window that opens shows all three penalty rows of 968002.
                Assert.Equal(3, pokuty.Browser.Grid.Rows.Count);
                pokuty.Close();
                // Clearing the shown messages keeps the earlier "nemá pokutu" from satisfying the
                // check below.
                VO.TextBox.Shown.Clear();
                Otvor(968002).Užívateľ__5();
                Assert.Single(Application.OpenForms.OfType<OknaPriStarte.PomSQLOkno>());
                Assert.DoesNotContain(VO.TextBox.Shown, s => s.Contains("nemá pokutu"));
            });
        }

        [Fact]
        public void PaymentsDialogListsTheRecordsPayments()
        {
            Vloz();
            // Only the payments of record 1 are listed; the 7 belongs to record 2.
            Sql($"insert into {U}(rodcis,rodcis1,suma,datprev) values (968001,1,20,'15.01.{Rok}'),(968001,1,5,'15.02.{Rok}'),(968001,2,7,'03.02.{Rok}')");
            Spusti(() =>
            {
                Otvor(968001).Užívateľ__6();
                var dlg = Application.OpenForms.OfType<DlgUhrady>().Single();
                Assert.Equal(new[] { "20", "5" }, dlg.Browser.Grid.Rows.Cast<DataGridViewRow>().Select(r => r.Cells["suma"].Value.ToString()));
            });
        }

        [Fact]
        public void ChangeOfOwnerMovesTheRecordToTheRegisteredPayer()
        {
            Vloz();
            Spusti(() =>
            {
                Odpovede("968003");
                Otvor(968002).Užívateľ__7();
                Assert.Equal("Nový", Pole("priezvisko", "tmst='t968002'"));
                Assert.Equal(968003m, Pole("rodcis", "tmst='t968002'"));
            }, "G_DBESKRATKA = e_skratka2026");
        }

        [Fact]
        public void HelpInfoAndWorkJournalShowTheirTexts()
        {
            Vloz();
            // The journal row for 968001 supplies the 12.5 the work journal has to show.
            Sql("insert into dbo.zurnal(tmst,kod,rodcis,akcia,tabulka,nova) values ('t968001','01',968001,'U','Jasle',12.5)");
            Spusti(() =>
            {
                var okno = Otvor(968001);
                okno.HelpPreOkno();
                Assert.Equal("Úrok", ((Form)Global.Functions.oInfoPanel).Text);
                okno.Rôzne_Info();
                Assert.Contains("JASLE" + Rok, ((InfoPanel)Global.Functions.oInfoPanel).oDCText.Text);
                okno.Rôzne_Žurnál_práce();
                Assert.Contains("12.5", ((InfoPanel)Global.Functions.oInfoPanel).oDCText.Text);
            });
        }

        [Fact]
        public void SortContinueSearchPrintAndReturn()
        {
            Vloz();
            string tlac = Path.Combine(Path.GetTempPath(), "danzneh-tlac");
            Spusti(() =>
            {
                var okno = Otvor(968001);
                okno.Rôzne_Obraz();
                Global.Functions.pFokusMenoDBFPrem = "RODCISHLADAJ";
                // RODCISHLADAJ cannot be used as a sort column and only produces a message.
                okno._Index();
                Assert.Contains(VO.TextBox.Shown, s => s.Contains("Nenastavená triediaca položka"));
                Global.Functions.pFokusMenoDBFPrem = "priezvisko";
                okno._Index();
                // Sorting replaces the window, so the current one is read again.
                okno = (W_JasleDS)Global.Functions.oAktualneOkno;
                // SQL_BYORDER is global and Spusti does not reset it, so it is cleared here.
                Global.Functions.SQL_BYORDER = "";
                Assert.EndsWith("order by priezvisko", ((VO.SQLSelect)__Usual.ToObject(okno.Server)).SQLString);
                // Column and text to search for, separated by a tab.
                Global.Functions.PodmHladaj = "priezvisko\tMal";
                okno._Pokračuj();
                Assert.Equal("Malá", ((VO.SQLSelect)__Usual.ToObject(okno.Server)).FIELDGET("priezvisko").ToString());
                okno._Tlač();
                Assert.Contains("Kováč", File.ReadAllText(Path.Combine(tlac, "JASLE" + Rok + ".txt")));
                okno._Návrat();
                Assert.False(okno.Visible);
            }, "G_TEMP_TLAC = " + tlac);
        }
    }
}
