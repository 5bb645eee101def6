using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;
using static DANZNEH.Tests.Program;

namespace DANZNEH.Tests
{
    /// <summary>The public-space fee window W_Verej, opened from the shell's menu.</summary>
    public class VerejTests
    {
        /// <summary>
        /// The table of the previous year is the source of the Ixtevik copy.
        /// </summary>
        static readonly string Tabulka = "dbo.verejdk" + Rok, Minula = "dbo.verejdk" + (Rok - 1);
        /// <summary>
        /// These arrays are parallel: the index of a kind in Druhy gives its description in Popisy.
        /// </summary>
        static readonly string[] Druhy = { "a", "b", "c", "d", "e", "h" }, Popisy = { "záber", "stánok", "terasa", "parkovanie", "reklama", "atrakcia" };
        const int Ano = VO.TextBox.BOXREPLYYES, Nie = VO.TextBox.BOXREPLYNO;

        /// <summary>
        /// Builds a quoted SQL date literal. rok 0 means the current year.
        /// </summary>
        static string D(int mesiac, int den, int rok = 0) => $"'{(rok == 0 ? Rok : rok)}-{mesiac:00}-{den:00}'";

        /// <summary>Rows of payers 957001-957004 (and of 957005 and 957090 where a test adds them).</summary>
        static void Vloz()
        {
            // Each year's table is created from the layout of verejdk2026 when it is missing, so
            // the tests run in any year.
            foreach (string t in new[] { Tabulka, Minula })
                Sql($"create table if not exists {t} (like dbo.verejdk2026 including defaults); delete from {t} where rodcis between 957000 and 957099");
            // The journal and penalty rows are cleared so that the count assertions start from
            // zero.
            Sql("delete from zurnal where rodcis between 957000 and 957099; delete from pokuty where rodcis between 957000 and 957099");
            // Each stored tax is area × days × rate. For example 957001 has 10 × 31 × 0.5 = 155,
            // and 957002 has 2 × 10 × 2 = 40.
            Sql($"insert into {Tabulka}(tmst,rodcis,rodcis1,priezvisko,ks,druh,popis,vymera,datumod,datumdo,sadzba,ma_dat,p_dan,ztp,pozn) values "
              + $"('v957001',957001,1,'Horák','02','a','záber',10,{D(3, 1)},{D(3, 31)},0.5,155,155,'.T.','stĺp'),"
              + $"('v957002',957002,1,'Malý','02','b','stánok',2,{D(6, 1)},{D(6, 10)},2,40,40,'.F.',''),"
              + $"('v957003',957003,1,'Adam','02','a','záber',4,{D(1, 1)},{D(1, 10)},0.5,20,20,'.F.',''),"
              + $"('v957004',957004,1,'Malík','02','a','záber',1,{D(1, 1)},{D(1, 2)},0.5,1,1,'.F.','')");
        }

        /// <summary>
        /// G_A_PARAM1 follows the order of G_A_DRUH. The expected taxes use a = 0.5, b = 2 and d =
        /// 730.
        /// </summary>
        static string[] Nastavenia(string verzia, params string[] dalsie) => new[] {
            "G_VERSION = " + verzia, "G_A_DRUH = " + string.Join(",", Druhy), "G_A_POPIS = " + string.Join(",", Popisy),
            "G_A_PARAM1 = 0.5,2,1.5,730,1,50", "G_A_PARAM2 = 0,0,0,0,0,0", "G_PARAM1 = 0.4", "G_PARAM2 = 0.8", "G_OBYV = 1",
            "G_RokPodmienka = rok='" + Rok + "'", "G_KSPodmienkaIbaKS = ks", "G_DBESKRATKA = e_skratka2026",
            "G_ROK_PREDCH = " + (Rok - 1), "G_ROK_LAST = " + Rok, "UnicavoFilter =", "SQL_BYORDER = rodcis" }.Concat(dalsie).ToArray();

        static W_Verej Otvor()
        {
            Poplatok("Poplatky > Verejné priestranstvo");
            return (W_Verej)Global.Functions.oAktualneOkno;
        }

        static void Na(W_Verej okno, int rodcis, string stlpec = "rodcis")
        {
            var grid = okno.Browser.Grid;
            // The row is found by its rodcis text. The chosen column matters because sort, search
            // and filter work on the current column.
            grid.CurrentCell = grid.Rows.Cast<DataGridViewRow>().First(r => r.Cells["rodcis"].Value.ToString() == rodcis.ToString()).Cells[stlpec];
        }

        static W_Verej Oprava(W_Verej okno, int rodcis)
        {
            Na(okno, rodcis);
            okno.Rôzne_Oprava();
            return Forma();
        }

        /// <summary>
        /// Several edit forms can be open, so the last one with the edit caption is taken.
        /// </summary>
        static W_Verej Forma() => Application.OpenForms.OfType<W_Verej>().Last(w => w.Caption.StartsWith("[Verejné-oprava]"));

        static VO.SQLSelect Server(W_Verej okno) => (VO.SQLSelect)ObvaRo.__Usual.ToObject(okno.Server);

        /// <summary>
        /// When a payer has several records, rodcis1 desc picks the newest one.
        /// </summary>
        static object Pole(int rodcis, string pole, string tabulka = null) => Hodnota($"select {pole} from {tabulka ?? Tabulka} where rodcis={rodcis} order by rodcis1 desc limit 1");

        static long Pocet(string podmienka) => (long)Hodnota("select count(*) from " + podmienka);

        [Fact]
        public void MenuOpensTheRowsInBrowseViewDoubleClickShowsTheFormAndTheMenuMovesOverTheRows()
        {
            Vloz();
            Spusti(() =>
            {
                var okno = Otvor();
                Assert.Equal("BROWSEVIEW", okno.CurrentView.Name);
                Assert.Equal(Pocet(Tabulka), okno.Browser.Grid.Rows.Count);
                Na(okno, 957002);
                okno.MouseButtonDoubleClick();
                Assert.Equal("FORMVIEW", okno.CurrentView.Name);
                Assert.Equal("Malý", Ovladac(okno, "oDCPRIEZVISKO").TextValue.ToString());
                okno.Rôzne_Začiatok_súboru();
                okno.Rôzne_Dopredu();
                Assert.Equal(2, Server(okno).RECNO);
                okno.Rôzne_Koniec_súboru();
                okno.Rôzne_Späť();
                // Stepping back from the end leaves the cursor on the last record but one, and the
                // caption shows that record number.
                Assert.Equal(Server(okno).RECCOUNT - 1, Server(okno).RECNO);
                Assert.Contains("Veta:" + Server(okno).RECNO + "/", okno.Caption);
                okno.MouseButtonDoubleClick();
                Assert.Equal("BROWSEVIEW", okno.CurrentView.Name);
            });
        }

        [Fact]
        public void EditRecalculatesOnEachChangeAndOkSavesTheRecordWithItsJournalEntry()
        {
            Vloz();
            Spusti(() =>
            {
                var forma = Oprava(Otvor(), 957001);
                Assert.False(((VO.SingleLineEdit)Ovladac(forma, "oDCVYMERA")).ReadOnly);
                Ovladac(forma, "oDCVYMERA").Value = 12;
                forma.PreValidate();
                // 12 × 31 × 0.5 = 186.
                Assert.Equal(186.0, (double)Ovladac(forma, "oDCP_DAN").Value);
                forma.OK();
                Assert.True(forma.IsDisposed);
            }, Nastavenia("Obreren"));
            Assert.Equal(186m, Pole(957001, "p_dan"));
            Assert.Equal(12m, Pole(957001, "vymera"));
            Assert.Equal(".T.", Pole(957001, "ztp"));
            Assert.Equal(new DateTime(Rok, 3, 31), Pole(957001, "datumdo"));
            // The update is journaled once, with the old tax 155 and the new 186.
            Assert.Equal(1L, Pocet("zurnal where rodcis=957001 and akcia='U' and nova=186 and stara=155"));
        }

        [Fact]
        public void CancelAsksAndLeavesTheRecordAsItWas()
        {
            Vloz();
            Spusti(() =>
            {
                var forma = Oprava(Otvor(), 957001);
                Ovladac(forma, "oDCVYMERA").Value = 12;
                forma.PreValidate();
                // The first No keeps the form open. The Yes then closes it without saving, so
                // vymera stays 10.
                VO.TextBox.Answers.Enqueue(Nie);
                forma.Opustiť();
                Assert.False(forma.IsDisposed);
                VO.TextBox.Answers.Enqueue(Ano);
                forma.Opustiť();
                Assert.True(forma.IsDisposed);
            }, Nastavenia("Obreren"));
            Assert.Equal(10m, Pole(957001, "vymera"));
        }

        [Fact]
        public void NextInTheEditFormSavesTheChangedRecordAndShowsTheNextOne()
        {
            Vloz();
            Spusti(() =>
            {
                var forma = Oprava(Otvor(), 957001);
                Ovladac(forma, "oDCVYMERA").Value = 20;
                forma.PreValidate();
                // Moving to the next record saves the change first, so the 20 reaches the table.
                forma._Dopredu();
                Assert.Equal("Malý", Ovladac(forma, "oDCPRIEZVISKO").TextValue.ToString());
                forma._Späť();
                Assert.Equal("Horák", Ovladac(forma, "oDCPRIEZVISKO").TextValue.ToString());
            }, Nastavenia("Obreren"));
            Assert.Equal(20m, Pole(957001, "vymera"));
        }

        [Fact]
        public void NewRecordAddsThePayersNextRecordAndOpensItForEditing()
        {
            Vloz();
            Spusti(() =>
            {
                var okno = Otvor();
                Na(okno, 957001);
                okno.Rôzne_Nová_veta();
                Assert.Equal("957001", Ovladac(Forma(), "oDCRODCIS").TextValue.ToString());
                // The payer already has record 1, so the new record gets rodcis1 = 2.
                Assert.Equal(2.0, (double)Ovladac(Forma(), "oDCrodcis1").Value);
            }, Nastavenia("Obreren"));
            Assert.Equal("Horák", Pole(957001, "priezvisko"));
            Assert.Equal(2m, Pole(957001, "rodcis1"));
            Assert.Equal(1L, Pocet("zurnal where rodcis=957001 and akcia='N'"));
        }

        [Fact]
        public void DeleteRemovesTheRecordAfterYesWithItsJournalEntry()
        {
            Vloz();
            Spusti(() =>
            {
                var okno = Otvor();
                Na(okno, 957002);
                VO.TextBox.Answers.Enqueue(Ano);
                okno.Rôzne_Vymaž_vetu();
                // After the delete the cursor stands on the following payer.
                Assert.Equal(957003.0, (double)Server(okno).FIELDGET("rodcis"));
            }, Nastavenia("Obreren"));
            Assert.Equal(0L, Pocet(Tabulka + " where rodcis=957002"));
            Assert.Equal(1L, Pocet("zurnal where rodcis=957002 and akcia='V' and stara=40"));
        }

        [Fact]
        public void CopyAddsTheRecordAgainAsThePayersNextRecord()
        {
            Vloz();
            Spusti(() =>
            {
                var okno = Otvor();
                Na(okno, 957001);
                VO.TextBox.Answers.Enqueue(Ano);
                okno.KopiaZaznamu();
                Assert.Equal(2.0, (double)Server(okno).FIELDGET("rodcis1"));
            }, Nastavenia("Obreren"));
            Assert.Equal(2L, Pocet(Tabulka + " where rodcis=957001 and vymera=10"));
            // The copy appends a note to pozn that names the source record.
            Assert.Equal("stĺp kópia zaznamu VS1=1", Pole(957001, "pozn"));
        }

        [Fact]
        public void CopyForIxtevikTakesThePayersRecordOfTheYearBeforeOverTheWholeYearInPlaceOfAnEmptyOne()
        {
            Vloz();
            // 957005 has an empty record 0 this year and a filled record in the previous year.
            Sql($"insert into {Tabulka}(tmst,rodcis,rodcis1,priezvisko) values ('v957005',957005,0,'Prázdny');"
              + $"insert into {Minula}(tmst,rodcis,rodcis1,priezvisko,vymera,datumod,datumdo) values ('m957005',957005,3,'Starý',7,{D(5, 1, Rok - 1)},{D(5, 9, Rok - 1)})");
            Spusti(() =>
            {
                var okno = Otvor();
                Na(okno, 957005);
                VO.TextBox.Answers.Enqueue(Ano);
                okno.KopiaZaznamu();
            }, Nastavenia("Ixtevik"));
            Assert.Equal(1L, Pocet(Tabulka + " where rodcis=957005"));
            Assert.Equal("Starý", Pole(957005, "priezvisko"));
            // The copy replaces the empty record in place and keeps its rodcis1 of 0. Its dates
            // are then widened to the whole year.
            Assert.Equal(0m, Pole(957005, "rodcis1"));
            Assert.Equal(7m, Pole(957005, "vymera"));
            Assert.Equal(new DateTime(Rok, 1, 1), Pole(957005, "datumod"));
            Assert.Equal(new DateTime(Rok, 12, 31), Pole(957005, "datumdo"));
        }

        [Fact]
        public void ChangeOfOwnerMovesTheRecordToThePayerGiven()
        {
            Vloz();
            Sql("delete from evidpopl where rodcis=957090; delete from e_skratka2026 where rodcis=957090;"
              + "insert into evidpopl(rodcis,priezvisko,prav) values (957090,'Nový','.T.'); insert into e_skratka2026(rodcis,ks) values (957090,'02')");
            Spusti(() =>
            {
                var okno = Otvor();
                Na(okno, 957002);
                // The new payer's number is entered as the answer to the prompt.
                VO.TextBox.Answers.Enqueue("957090");
                okno.Užívateľ__7();
            }, Nastavenia("Obreren"));
            Assert.Equal(0L, Pocet(Tabulka + " where rodcis=957002"));
            Assert.Equal("Nový", Pole(957090, "priezvisko"));
            Assert.Equal(".T.", Pole(957090, "prav"));
            Assert.Equal(1L, Pocet("zurnal where rodcis=957002 and akcia='U' and modul='Z' and nova=957090"));
        }

        [Fact]
        public void SortReopensTheWindowOrderedByTheChosenColumn()
        {
            Vloz();
            Spusti(() =>
            {
                var okno = Otvor();
                Na(okno, 957001, "priezvisko");
                okno._Index();
                var zoradene = (W_Verej)Global.Functions.oAktualneOkno;
                Assert.NotSame(okno, zoradene);
                // The window reopens ordered by priezvisko, so Adam comes first.
                Assert.Equal("Adam", Server(zoradene).FIELDGET("priezvisko").ToString());
            }, Nastavenia("Obreren"));
        }

        [Fact]
        public void SearchStandsOnTheFirstRowStartingWithTheValueAndContinueOnTheNext()
        {
            Vloz();
            Spusti(() =>
            {
                var okno = Otvor();
                Na(okno, 957001, "priezvisko");
                VO.TextBox.Answers.Enqueue("Mal");
                okno._Hľadaj();
                Assert.Equal(957002.0, (double)Server(okno).FIELDGET("rodcis"));
                okno._Pokračuj();
                // With rows ordered by rodcis, "Mal" first matches Malý (957002) and then Malík
                // (957004).
                Assert.Equal(957004.0, (double)Server(okno).FIELDGET("rodcis"));
            }, Nastavenia("Obreren"));
        }

        [Fact]
        public void FilterReopensTheWindowWithTheMatchingRowsOnly()
        {
            Vloz();
            Spusti(() =>
            {
                var okno = Otvor();
                Na(okno, 957001, "priezvisko");
                VO.TextBox.Answers.Enqueue("Mal");
                okno._Filter();
                var vyber = (W_Verej)Global.Functions.oAktualneOkno;
                Assert.Equal(2, Server(vyber).RECCOUNT);
            }, Nastavenia("Obreren"));
        }

        [Fact]
        public void PrintWritesTheSelectionToTheFormatsFileAndReturnClosesTheWindow()
        {
            Vloz();
            string tlac = Path.Combine(Path.GetTempPath(), "danzneh-tlac");
            Spusti(() =>
            {
                var okno = Otvor();
                okno._Tlač();
                okno._Návrat();
                Assert.True(okno.IsDisposed);
                Assert.Null(Global.Functions.oAktualneOkno);
            }, Nastavenia("Obreren", "G_TEMP_TLAC = " + tlac));
            // The print file is named after the table in capitals plus the year, inside
            // G_TEMP_TLAC.
            string text = File.ReadAllText(Path.Combine(tlac, "VEREJDK" + Rok + ".txt"));
            Assert.Contains("[Verejné]", text);
            Assert.Contains("Malík", text);
        }

        /// <summary>
        /// The tax of one record under each municipality's rule (kind, area, period, relief %); the record's popis ends in a
        /// blank, as padded text does, and is still found in KOEF. A recalculation writes nothing to the journal.
        /// </summary>
        [Theory]
        [InlineData("Obreren", "a", 10, "01.03", "31.03", 10, 139.5)]       // area × days × rate, less 10 %
        [InlineData("Obreren", "h", 10, "01.03", "31.03", 0, -1)]           // only the kinds a to g
        [InlineData("Jakubov", "d", 0, "01.03", "12.05", 0, 146)]           // yearly rate 730 for 73 days
        [InlineData("Stupava", "b", 3, "01.06", "10.06", 0, 60)]
        [InlineData("Senec", "e", 4, "01.01", "01.01+", 0, 1460)]           // 366 days billed as 365
        [InlineData("Rohožník", "b", 5, "01.06", "10.06", 50, 1)]           // flat rate 2, less the relief
        [InlineData("Sylanix", "c", 10, "15.03", "02.05", 0, 45)]           // 3 months × area × rate
        [InlineData("Dunajská Streda", "a", 10, "01.03", "31.03", 10, 139.5)] // relief of the fee alone, not of fyz_ma_dat
        [InlineData("Šoporňa", "b", 2, "01.03", "16.09", 0, 400)]           // 200 days: the rate for 180 days and more
        [InlineData("Váhovce", "c", 2, "01.03", "05.03", 0, -1)]            // c for more than 3 days is refused
        [InlineData("Nová Dedinka", "c", 0, "01.06", "10.06", 0, 15)]       // area 0 counts as 1
        [InlineData("Častá", "a", 1, "01.01", "01.01+", 0, 183)]            // 366 days are not cut
        [InlineData("Bratislava", "a", 10, "01.03", "31.03", 0, 0)]         // no rule: only a message
        public void TaxOfEachMunicipality(string verzia, string druh, int vymera, string od, string po, int perc, double dan)
        {
            Vloz();
            // Turns "dd.mm" into a date literal. A trailing "+" moves the date into the next year,
            // so 01.01 to 01.01+ reaches into the following year.
            string Datum(string d) => D(int.Parse(d.Substring(3, 2)), int.Parse(d.Substring(0, 2)), d.EndsWith("+") ? Rok + 1 : Rok);
            Sql($"insert into {Tabulka}(tmst,rodcis,rodcis1,priezvisko,ks,druh,popis,vymera,datumod,datumdo,perc,fyz_ma_dat,pokuty) values "
              + $"('v957010',957010,1,'Daň','09','{druh}','{Popisy[Array.IndexOf(Druhy, druh)]} ',{vymera},{Datum(od)},{Datum(po)},{perc},100,5);"
              + $"insert into pokuty(tmst,rok,rodcis,rodcis1,ks) values ('p957010','{Rok}',957010,1,'09')");
            Spusti(() =>
            {
                var forma = Oprava(Otvor(), 957010);
                // Only the messages of the recalculation are kept. A result of zero or less must
                // show exactly one.
                VO.TextBox.Shown.Clear();
                // For Obreren the tax is 10 × 31 × 0.5 = 155, less 10 %, which gives 139.5.
                Assert.Equal(dan, (double)forma.PrepocetDane(), 2);
                Assert.DoesNotContain(VO.TextBox.Shown, s => s.Contains("KOEF"));
                if (dan > 0) Assert.Equal(dan, (double)Ovladac(forma, "oDCP_DAN").Value, 2);
                else Assert.Single(VO.TextBox.Shown);
            }, Nastavenia(verzia));
            // The form is never confirmed with OK, so no journal row may appear.
            Assert.Equal(0L, Pocet("zurnal where rodcis=957010"));
        }
    }
}
