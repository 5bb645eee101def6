using System.IO;
using System.Linq;
using System.Windows.Forms;
using ObvaRo;
using Xunit;
using static DANZNEH.Tests.Program;

namespace DANZNEH.Tests
{
    /// <summary>The bio-waste fee window W_BioOdpady, opened from the shell's menu.</summary>
    public class BioOdpadyTests : System.IDisposable
    {
        // The filter and order stay in the process's globals: the tests of other windows start without them.
        public void Dispose() => Global.Functions.UnicavoFilter = Global.Functions.SQL_BYORDER = "";

        /// <summary>
        /// Each year has its own tables, named by the year suffix.
        /// </summary>
        static readonly string Tabulka = "dbo.bioodpady" + Rok, Zoznam = "dbo.odpady_zoznam" + Rok;
        // Two waste types: BIO120 per piece (c) at 1.5, BIOOS per person (a) at 0.05 a day or 15 a year.
        static readonly string[] Koef = { "G_A_POPIS = BIO120,BIOOS", "G_A_DRUH = c,a", "G_A_ZAKL = 1.5,0.05", "G_A_PARAM1 = 120,", "G_A_PARAM2 = 26,15" };

        static void Vloz()
        {
            // The year's tables are copied from the 2026 ones with their defaults. Rows of
            // 947001–947009 and timestamps starting 'b9470' are removed first, journal included,
            // so every test starts from the two rows below.
            Sql($"create table if not exists {Tabulka} (like dbo.bioodpady2026 including defaults); create table if not exists {Zoznam} (like dbo.odpady_zoznam2026 including defaults);"
              + $"delete from {Tabulka} where rodcis between 947001 and 947009; delete from {Zoznam} where vla_tmst like 'b9470%'; delete from zurnal where tmst like 'b9470%' or rodcis between 947001 and 947009");
            // 947001: 20 pieces × 1.5 = 30 with 10 paid. 947002: 26 × 1.5 = 39 with nothing paid.
            // The kind is 'c ' with a trailing space, as stored.
            Sql($"insert into {Tabulka}(tmst,rodcis,rodcis1,priezvisko,ks,ulica,typ_odpad,druh,pocet,sadzba,p_dan,uhrp_dan,od1,do1,pozn) values "
              + "('b947001',947001,0,'Bielik','02','Biová 1','BIO120','c ',20,1.5,30,10,'','','x'),"
              + "('b947002',947002,0,'Bobák','02','Biová 2','BIO120','c ',26,1.5,39,0,'','','y')");
        }

        static W_BioOdpady Otvor(string filter = "rodcis between 947001 and 947009")
        {
            // The window reads filter and order from the globals when it opens, so they must be
            // set before the menu call.
            Global.Functions.UnicavoFilter = filter;
            Global.Functions.SQL_BYORDER = "rodcis";
            Poplatok("Poplatky > Bioodpady");
            return (W_BioOdpady)Global.Functions.oAktualneOkno;
        }

        static void Na(W_BioOdpady okno, int rodcis)
        {
            var grid = okno.Browser.Grid;
            // First throws when no row has this rodcis, which fails the test at once.
            grid.CurrentCell = grid.Rows.Cast<DataGridViewRow>().First(r => r.Cells["rodcis"].Value.ToString() == rodcis.ToString()).Cells[0];
        }

        /// <summary>The correction form of the row rodcis, as Rôzne_Oprava opens it.</summary>
        static W_BioOdpady Oprava(W_BioOdpady okno, int rodcis)
        {
            Na(okno, rodcis);
            okno.Rôzne_Oprava();
            // Last picks the newest correction form if an earlier one is still open.
            return Application.OpenForms.OfType<W_BioOdpady>().Last(w => w.Caption == "[BioOdpady-oprava]");
        }

        /// <summary>
        /// Trimmed, because the fields may hold padded values.
        /// </summary>
        static string Text(object okno, string meno) => Ovladac(okno, meno).TextValue.ToString().Trim();

        [Fact]
        public void MenuOpensTheYearsRowsAndDoubleClickAndBackMoveBetweenViewsAndRecords()
        {
            Vloz();
            Spusti(() =>
            {
                var okno = Otvor();
                Assert.Equal("BROWSEVIEW", okno.CurrentView.Name);
                Assert.Equal(2, okno.Browser.Grid.Rows.Count);
                Na(okno, 947002);
                okno.MouseButtonDoubleClick();
                Assert.Equal("FORMVIEW", okno.CurrentView.Name);
                Assert.Equal("Bobák", Text(okno, "SurnameEdit"));
                var forma = Oprava(okno, 947002);
                Assert.Equal("947002", Text(forma, "oDCRODCIS"));
                // Back from 947002 reaches 947001. The second Back on the first record stays
                // there, and the caption then shows record 1.
                forma._Späť();
                Assert.Equal("Bielik", Text(forma, "SurnameEdit"));
                forma._Späť();
                Assert.Equal("Bielik", Text(forma, "SurnameEdit"));
                Assert.Contains("Veta:1/", okno.Caption);
                var menu = okno.MainMenuStrip.Items.Cast<ToolStripItem>().Select(i => i.Text).ToList();
                Assert.Contains("Uzivatel", menu);
                Assert.Contains("UzivatelPrepocet", menu);
                okno.HelpPreOkno();
                Assert.Contains("BIOODPADY" + Rok, ((InfoPanel)Global.Functions.oInfoPanel).oDCText.Text);
                okno._Návrat();
                Assert.True(okno.IsDisposed);
            }, Koef);
        }

        [Fact]
        public void EditRecalculatesAndOkWritesTheRowAndJournalsTheNewAndOldFee()
        {
            Vloz();
            Spusti(() =>
            {
                var forma = Oprava(Otvor(), 947001);
                Assert.False(Ovladac(forma, "oDCpocet").ReadOnly);
                Ovladac(forma, "oDCpocet").Value = 30;
                forma.PreValidate();
                // 30 pieces × 1.5 = 45; the total 35 is 45 less the 10 already paid.
                Assert.Equal(45.0, (double)Ovladac(forma, "TaxEdit").Value);
                Assert.Equal(35.0, (double)Ovladac(forma, "oDCspolu").Value);
                forma.btnstorno();
                // OK after btnstorno still writes the edited values, as the row read below shows.
                forma.OK();
                Assert.True(forma.IsDisposed);
                Assert.Equal("30.00|45.00|35.00|45.00|Bielik", Hodnota($"select pocet||'|'||p_dan||'|'||spolu||'|'||povpopl||'|'||priezvisko from {Tabulka} where rodcis=947001"));
                // The journal row 'U' carries the new fee 45.00 and the old count 30.00.
                Assert.Equal("U|bioodpady|45.00|30.00", Hodnota("select akcia||'|'||tabulka||'|'||nova||'|'||stara from zurnal where tmst='b947001'"));
            }, Koef);
        }

        [Fact]
        public void LeavingTheFormAfterAChangeAsksAndRollsBackOnYes()
        {
            Vloz();
            Spusti(() =>
            {
                var forma = Oprava(Otvor(), 947001);
                Ovladac(forma, "oDCpocet").Value = 30;
                forma.PreValidate();
                // With no answer queued, leaving after a change keeps the form open.
                forma.Opustiť();
                Assert.False(forma.IsDisposed);
                VO.TextBox.Answers.Enqueue(VO.TextBox.BOXREPLYYES);
                forma.Opustiť();
                Assert.True(forma.IsDisposed);
                // p_dan is still 30: the count of 30 was not written.
                Assert.Equal(30m, Hodnota($"select p_dan from {Tabulka} where rodcis=947001"));
            }, Koef);
        }

        [Fact]
        public void FeeIsPiecesTimesRateForKindCAndPerDayOrTheYearsRateForKindA()
        {
            Vloz();
            Spusti(() =>
            {
                var forma = Oprava(Otvor(), 947002);
                var typ = Ovladac(forma, "oDCtyp_odpad");
                // 26 pieces × 1.5 = 39.
                Assert.Equal(39.0, (double)forma.PrepocetDane(true));
                typ.Value = "BIOOS";
                forma.ListBoxSelect(new __Usual(new VO.ControlEvent(typ)));
                Assert.Equal("a", Text(forma, "KindEdit"));
                Assert.Equal(225.0, (double)Ovladac(forma, "TaxEdit").Value);
                Ovladac(forma, "oDCpocet").Value = 3;
                Ovladac(forma, "From1Edit").Value = "01.03." + Rok;
                Ovladac(forma, "To1Edit").Value = "31.03." + Rok;
                // 3 persons × 0.05 × 31 days of March = 4.65.
                Assert.Equal(4.65, (double)forma.PrepocetDane(true));
                Ovladac(forma, "oDCpocet").Value = 2.9;
                // 2.9 × 0.05 × 31 = 4.495, which comes out as 4.49.
                Assert.Equal(4.49, (double)forma.PrepocetDane(true));
                typ.Value = "BIOXX";
                // A type missing from the coefficients gives -1.
                Assert.Equal(-1.0, (double)forma.PrepocetDane(true));
            }, Koef);
        }

        [Fact]
        public void ACorrectedRowKeepsItsTypedFeeAndPenaltyPercentGivesTheRelief()
        {
            Vloz();
            Sql($"update {Tabulka} set korekcia='.T.', poplatok=50 where rodcis=947001");
            Spusti(() =>
            {
                var forma = Oprava(Otvor(), 947001);
                Assert.True((bool)Ovladac(forma, "oDCkorekcia").Value);
                Assert.False(Ovladac(forma, "TaxEdit").ReadOnly);
                // A corrected row keeps its typed fee of 50 instead of the computed one.
                Assert.Equal(50.0, (double)forma.PrepocetDane(true));
                Ovladac(forma, "oDCpokuty").Value = 10;
                // A penalty of 10 percent takes 50 down to 45.
                Assert.Equal(45.0, (double)forma.PrepocetDane(true));
            }, Koef);
        }

        [Fact]
        public void MemberListAddsEditsResetsAndDeletesThePersonsOfTheRow()
        {
            Vloz();
            Spusti(() =>
            {
                var forma = Oprava(Otvor(), 947001);
                var list = (ListView)Ovladac(forma, "ItemsListView").Ctl;
                Ovladac(forma, "Surname1Edit").Value = "Kováč";
                Ovladac(forma, "oDCmeno1").Value = "Ján";
                forma.btnPridat();
                // A person added here is saved as counted ('A'); the third list column holds the
                // first name.
                Assert.Equal("Kováč|Ján|A", Hodnota($"select priezv||'|'||meno||'|'||zapocitaj from {Zoznam} where vla_tmst='b947001'"));
                Assert.Equal("Ján", list.Items[0].SubItems[2].Text);
                // btnNuluj only clears the entry fields and deletes nothing.
                forma.btnNuluj();
                Assert.Equal("", Text(forma, "Surname1Edit"));
                list.Items[0].Selected = true;
                forma.btnUpravit();
                Assert.Equal("Ján", Text(forma, "oDCmeno1"));
                Assert.True(Ovladac(forma, "oCCbtnOK").Ctl.Visible);
                Assert.False(Ovladac(forma, "oCCbtnPridat").Ctl.Visible);
                forma.btnOpustit();
                Assert.Equal("", Text(forma, "oDCmeno1"));
                Assert.True(Ovladac(forma, "oCCbtnPridat").Ctl.Visible);
                list.Items[0].Selected = true;
                forma.btnUpravit();
                Ovladac(forma, "oDCmeno1").Value = "Jana";
                forma.btnOK();
                Assert.Equal("Jana", Hodnota($"select meno from {Zoznam} where vla_tmst='b947001'"));
                Assert.Equal("Jana", list.Items[0].SubItems[2].Text);
                list.Items[0].Selected = true;
                VO.TextBox.Answers.Enqueue(VO.TextBox.BOXREPLYYES);
                forma.btnVymazat();
                Assert.Equal(0L, Hodnota($"select count(*) from {Zoznam} where vla_tmst='b947001'"));
                Assert.Empty(list.Items);
            }, Koef);
        }

        [Fact]
        public void UpdateFromTheCorrectionFormReplacesThePersonsOfTheAddressAndTheStreetListOnlyShows()
        {
            Vloz();
            // The row gets house number 12. Two residents live at Biová 1 with number 12, one as
            // 'T' and one as 'P'; Iný lives at number 13. The old person Starý must be replaced.
            Sql($"update {Tabulka} set supcis='12', od1='01.01.{Rok}' where rodcis=947001; insert into {Zoznam}(vla_tmst,priezv) values('b947001','Starý');"
              + "delete from evidobyv where rodcis like '94700%'; insert into evidobyv(rodcis,pobyt,priezvisko,meno,datum_nar,trv_ulica,trv_cislo_or,trv_cislo_sup) values "
              + "('9470010001','T','Bielik','Adam','01.02.1970','Biová',1,12),('9470010002','P','Bieliková','Eva','03.04.1975','Biová',1,12),('9470010003','T','Iný','Ivan','','Biová',1,13)");
            Spusti(() =>
            {
                var okno = Otvor();
                Na(okno, 947001);
                okno.btnAktualizuj1();
                // btnAktualizuj1 only shows the street list, Iný included, and writes nothing.
                Assert.Contains(VO.TextBox.Shown, t => t.StartsWith("Zoznam s pobytom na ulici Biová 1") && t.Contains("Iný"));
                VO.TextBox.Answers.Enqueue(VO.TextBox.BOXREPLYYES);
                Oprava(okno, 947001).btnAktualizuj();
                // Only the two residents with number 12 remain, each dated from the row's od1.
                Assert.Equal($"Bielik Adam 9470010001 Biová 1 01.01.{Rok}|Bieliková Eva 9470010002 Biová 1 01.01.{Rok}",
                    Hodnota($"select string_agg(priezv||' '||meno||' '||rc||' '||ulica||' '||datumod1, '|' order by priezv) from {Zoznam} where vla_tmst='b947001'"));
            }, Koef);
        }

        [Fact]
        public void FilterBySurnameOfAPersonReopensTheWindowOnTheRowsThatListHimAndAnotherFeeWindowStartsWithoutIt()
        {
            Vloz();
            // Kováčová begins with Kováč, so this row matches the filter by surname; 947001 lists
            // no one.
            Sql($"insert into {Zoznam}(vla_tmst,priezv) values('b947002','Kováčová')");
            Spusti(() =>
            {
                var forma = Oprava(Otvor(), 947001);
                Ovladac(forma, "Surname1Edit").Value = "Kováč";
                forma.btnFilter();
                // The filter reopens the window, so the new one is read from the globals.
                var okno = (W_BioOdpady)Global.Functions.oAktualneOkno;
                Assert.Equal(1, okno.Browser.Grid.Rows.Count);
                Assert.Equal("947002", okno.Browser.Grid.Rows[0].Cells["rodcis"].Value.ToString());
                okno._Návrat();
                Menu("Poplatky > Stočné");
                // The Stočné window opens without the bio-waste filter or order that is still left
                // in the globals.
                Assert.Equal("select * from STOCNE" + Rok + " order by tmst", ((VO.SQLSelect)ObvaRo.__Usual.ToObject(((W_Stocne)Global.Functions.oAktualneOkno).Server)).SQLString);
            }, Koef);
        }

        [Fact]
        public void CoefficientsButtonShowsTheYearsKoefStandingOnTheRowsType()
        {
            Vloz();
            // Two coefficients of kind c; the panel must stand on BIO120, the type of the first
            // row.
            Sql($"delete from koef where popis like 'BIO1%'; insert into koef(rok,skratka,popis,param1) values('{Rok}','c','BIO100',1),('{Rok}','c','BIO120',1.5)");
            Spusti(() =>
            {
                var okno = Otvor();
                okno.btnKoef();
                var koef = (CisKoefPnl)Global.Functions.oMainWindow;
                Assert.Equal("BIO120", ((VO.SQLSelect)__Usual.ToObject(koef.Server)).FIELDGET("popis").ToString());
                Assert.False(koef.ControlBox);
            }, Koef);
        }

        [Fact]
        public void RecalculationOfTheSelectionWritesChangedFeesAndCheckOnlyWritesNothing()
        {
            Vloz();
            // 40 differs from the computed 39, so only 947002 has a fee to change.
            Sql($"update {Tabulka} set p_dan=40 where rodcis=947002");
            Spusti(() =>
            {
                var okno = Otvor();
                VO.TextBox.Answers.Enqueue(VO.TextBox.BOXREPLYYES);
                okno.UzivatelPrepocet();
                // The recalculation answered yes still leaves 40; only Uzivatel writes.
                Assert.Equal(40m, Hodnota($"select p_dan from {Tabulka} where rodcis=947002"));
                VO.TextBox.Answers.Enqueue(VO.TextBox.BOXREPLYYES);
                VO.TextBox.Answers.Enqueue(VO.TextBox.BOXREPLYNO);
                okno.Uzivatel();
                Assert.Equal("30.00|39.00", Hodnota($"select string_agg(p_dan::text, '|' order by rodcis) from {Tabulka} where rodcis between 947001 and 947009"));
                // 947001 already holds its computed 30, so only 947002 is journalled, from 40 to
                // 39.
                Assert.Equal($"BIOODPADY{Rok}|39.00|40.00", Hodnota("select string_agg(tabulka||'|'||nova||'|'||stara, ',') from zurnal where tmst like 'b9470%'"));
                Assert.Contains("Kontrola: Bez závad", VO.TextBox.Shown);
            }, Koef.Concat(new[] { "G_PRIVILEG = .T." }).ToArray());
        }

        [Fact]
        public void FillPutsTheValueIntoTheColumnOfTheSelectionAndEuroRoundsUpOnlyWhatIsNotExact()
        {
            Vloz();
            // 150.63 is chosen to convert exactly to 5.00, while 947002's 39 is not exact and
            // rounds up to 1.30.
            Sql($"update {Tabulka} set p_dan=150.63 where rodcis=947001");
            Spusti(() =>
            {
                var okno = Otvor();
                okno.ViewAs(FormSymbols._formview);
                Global.Functions.pFokusMenoDBFPrem = "pozn";
                // The answers are taken in the order the fill asks its questions.
                foreach (object a in new object[] { "(nová)", VO.TextBox.BOXREPLYYES }) VO.TextBox.Answers.Enqueue(a);
                okno.Rôzne_Vyplň();
                // The fill reopens the window; the old reference no longer shows the result.
                okno = (W_BioOdpady)Global.Functions.oAktualneOkno;
                okno.ViewAs(FormSymbols._formview);
                Global.Functions.pFokusMenoDBFPrem = "p_dan";
                foreach (object a in new object[] { VO.TextBox.BOXREPLYYES, "Euro", "H", "2", VO.TextBox.BOXREPLYYES }) VO.TextBox.Answers.Enqueue(a);
                okno.Rôzne_Vyplň();
                Assert.Equal("nová 5.00|nová 1.30", Hodnota($"select string_agg(pozn||' '||p_dan, '|' order by rodcis) from {Tabulka} where rodcis between 947001 and 947009"));
            }, Koef);
        }

        [Fact]
        public void CopyAddsTheRowUnderTheNextSubNumberAndDeleteRemovesItWithAJournalRow()
        {
            Vloz();
            Spusti(() =>
            {
                var okno = Otvor();
                Na(okno, 947001);
                VO.TextBox.Answers.Enqueue(VO.TextBox.BOXREPLYYES);
                okno.KopiaZaznamu();
                // The copy gets the next sub number 1, and its note is the original's with the
                // copy remark appended.
                Assert.Equal("0 x|1 x kópia zaznamu VS1=0", Hodnota($"select string_agg(rodcis1||' '||pozn, '|' order by rodcis1) from {Tabulka} where rodcis=947001"));
                // The window stands on the copy after copying; FIELDGET gives the number as a
                // double.
                Assert.Equal(1L, (long)(double)okno.FIELDGET("rodcis1"));
                VO.TextBox.Answers.Enqueue(VO.TextBox.BOXREPLYYES);
                okno.Rôzne_Vymaž_vetu();
                Assert.Equal(1L, Hodnota($"select count(*) from {Tabulka} where rodcis=947001"));
                // The deletion is journalled as 'V' with the deleted copy's fee 30.00.
                Assert.Equal("V|30.00", Hodnota($"select akcia||'|'||stara from zurnal where rodcis=947001"));
            }, Koef);
        }

        [Fact]
        public void SortSearchContinueFilterAndSumWorkOnTheFocusedField()
        {
            Vloz();
            Spusti(() =>
            {
                var okno = Otvor();
                okno.ViewAs(FormSymbols._formview);
                Global.Functions.pFokusMenoDBFPrem = "priezvisko";
                okno._Index();
                // Sorting reopens the window with the new order.
                okno = (W_BioOdpady)Global.Functions.oAktualneOkno;
                Assert.EndsWith("order by priezvisko", ((VO.SQLSelect)__Usual.ToObject(okno.Server)).SQLString);
                okno.ViewAs(FormSymbols._formview);
                VO.TextBox.Answers.Enqueue("Bo");
                okno._Hľadaj();
                Assert.Equal("Bobák", okno.FIELDGET("priezvisko").ToString());
                // No other surname starts with "Bo", so continuing finds nothing.
                okno._Pokračuj();
                Assert.Contains("Hľadaj: Nenájdené: Bo", VO.TextBox.Shown);
                Global.Functions.pFokusMenoDBFPrem = "p_dan";
                okno._Suma();
                Assert.Contains(VO.TextBox.Shown, t => t == "Suma: " + Hodnota($"select sum(p_dan) from {Tabulka} where rodcis between 947001 and 947009"));
                Global.Functions.pFokusMenoDBFPrem = "priezvisko";
                VO.TextBox.Answers.Enqueue("Bie");
                okno._Filter();
                // Only Bielik starts with "Bie", leaving one row.
                Assert.Equal(1, ((W_BioOdpady)Global.Functions.oAktualneOkno).Browser.Grid.Rows.Count);
            }, Koef);
        }

        [Fact]
        public void PrintWritesTheSelectionsRowsToTheFormatsFile()
        {
            Vloz();
            // G_TEMP_TLAC names the folder the print writes to, one file per table named after it.
            string tlac = Path.Combine(Path.GetTempPath(), "danzneh-tlac");
            Spusti(() => Otvor()._Tlač(), Koef.Concat(new[] { "G_TEMP_TLAC = " + tlac }).ToArray());
            string text = File.ReadAllText(Path.Combine(tlac, "BIOODPADY" + Rok + ".txt"));
            Assert.Contains("[BioOdpady]", text);
            Assert.Contains("Bobák", text);
        }
    }
}
