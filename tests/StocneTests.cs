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
            // The table is created like the 2026 one, so any Rok has one to fill.
            Sql($"create table if not exists {Tabulka} (like dbo.stocne2026 including defaults); delete from {Tabulka} where rodcis between 931001 and 931009");
            Sql($"insert into {Tabulka}(tmst,rodcis,priezvisko,ks,rodcis1,mnozstvo,jedcena,pocstav,p_dan,uhrp_dan) values "
              + "('t931001',931001,'Horák','02',1,10,1.5,100,15,5),('t931002',931002,'Malý','02',1,4,2,50,8,0)");
            // The register names ("Horák Peter", "Nový Peter") differ from the table's, which
            // shows which source a written name came from.
            Sql("delete from dbo.zurnal where rodcis between 931001 and 931009; delete from dbo.evidpopl where rodcis between 931001 and 931009; "
              + "insert into dbo.evidpopl(rodcis,priezvisko,ico_dph) values (931001,'Horák Peter','OM931001'),(931002,'Malý Ján','OM931002'),(931003,'Nový Peter','OM931003'); "
              + $"drop table if exists dbo.stocne{Rok}_kopia");
        }

        /// <summary>Payer 931001 billed for two periods until 30.06.2024 and 931002 for one, with the water company's readings after them.</summary>
        static void VlozOdpocty()
        {
            Vloz();
            // 931001 is billed 0 to 60 and 60 to 100 up to 30.06.2024, while the water company
            // also has 100 to 130 for the third quarter. 931002 is billed 0 to 50, with 50 to 70
            // after it.
            Sql($"delete from {Tabulka} where rodcis between 931001 and 931009; delete from dbo.bvs_excel_2024_1 where odbernemiesto like 'OM931%'; "
              + $"insert into {Tabulka}(tmst,rodcis,priezvisko,ks,rodcis1,obdobie1do,obdobie2do,mnozstvo,konstav,pocstav1,mnozstvo1,konstav1,p_dan1,p_dan2,p_dan,om) values "
              + "('t931001',931001,'Horák','02',1,'31.03.2024','30.06.2024',60,60,60,40,100,60,40,100,'OM931001'),"
              + "('t931002',931002,'Malý','02',1,'30.06.2024','',50,50,0,0,0,50,0,50,'OM931002'); "
              + "insert into dbo.bvs_excel_2024_1(idexcel,odbernemiesto,datumodpoctuod,datumodpoctudo,stavod,stavdo) values (1,'OM931001','2024-01-01','2024-03-31','0','60'),"
              + "(2,'OM931001','2024-04-01','2024-06-30','60','100'),(3,'OM931001','2024-07-01','2024-09-30','100','130'),(4,'OM931002','2024-07-01','2024-09-30','50','70')");
            // The readings lists are written under this folder and read back by the tests.
            Directory.CreateDirectory("c:/tlac/hrmtlac");
        }

        /// <summary>Spusti with the window's selection kept to this file's rows (other runs share the tables), in tmst order.</summary>
        static void Spust(System.Action inside, params string[] nastavenia)
        {
            // The filter and order are process-wide globals, so finally clears them; otherwise
            // later tests would keep this file's selection.
            try { Spusti(inside, nastavenia.Concat(new[] { "UnicavoFilter = rodcis between 931001 and 931009", "SQL_BYORDER = tmst" }).ToArray()); }
            finally { Global.Functions.UnicavoFilter = Global.Functions.SQL_BYORDER = ""; }
        }

        /// <summary>
        /// The edit window is the last visible one with this caption; the browse window stays open
        /// beneath it.
        /// </summary>
        static W_Stocne Forma() => Application.OpenForms.OfType<W_Stocne>().Last(w => w.Caption == "[Stočné-oprava]" && w.Visible);

        static VO.SQLSelect Server(W_Stocne okno) => (VO.SQLSelect)__Usual.ToObject(okno.Server);

        static object Stlpec(string stlpec, string kde) => Hodnota($"select {stlpec} from {Tabulka} where {kde}");

        static W_Stocne Otvor()
        {
            Poplatok("Poplatky > Stočné");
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
            Sql($"update {Tabulka} set prav='.T.' where tmst='t931002'");
            Spust(() =>
            {
                var okno = Otvor();
                Assert.Equal("BROWSEVIEW", okno.CurrentView.Name);
                // The grid shows every row of the file's range.
                Assert.Equal((long)Stlpec("count(*)", "rodcis between 931001 and 931009"), okno.Browser.Grid.Rows.Count);
                Na(okno, 931002);
                okno.MouseButtonDoubleClick();
                Assert.Equal("FORMVIEW", okno.CurrentView.Name);
                Assert.Equal("Malý", Ovladac(okno, "SurnameEdit").TextValue.ToString());
                // 4 is 931002's mnozstvo from Vloz, and prav was set at the top of the test.
                Assert.Equal(4.0, (double)Ovladac(okno, "oDCmnozstvo").Value);
                Assert.True((bool)Ovladac(okno, "oDCPrav").Value);
                okno.MouseButtonDoubleClick();
                Assert.Equal("BROWSEVIEW", okno.CurrentView.Name);
            });
        }

        [Fact]
        public void RecalculationMultipliesQuantitiesByPricesAndSubtractsWhatWasPaid()
        {
            Vloz();
            Spust(() =>
            {
                var okno = Otvor();
                Na(okno, 931001);
                okno.Rôzne_Oprava();
                var forma = Forma();
                Ovladac(forma, "oDCmnozstvo").Value = 10.5;
                Ovladac(forma, "oDCjedcena").Value = 1.0719;
                Ovladac(forma, "oDCmnozstvo1").Value = 3;
                Ovladac(forma, "oDCjedcena1").Value = 2;
                forma.PrepocetDane();
                // 10.5 × 1.0719 = 11.25495, plus 3 × 2 = 6, gives 17.25495 before EuroOdsekni.
                double dan = (double)UtilityFunctions.Functions.EuroOdsekni(10.5 * 1.0719 + 6);
                Assert.Equal(dan, (double)Ovladac(forma, "oDCP_DAN").Value, 2);
                // spolu subtracts uhrp_dan 5, and konstav is pocstav 100 plus 10.5.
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
            Spust(() =>
            {
                var okno = Otvor();
                okno._Tlač();
            }, "G_TEMP_TLAC = " + tlac);
            string text = File.ReadAllText(Path.Combine(tlac, "STOCNE" + Rok + ".txt"));
            Assert.Contains("[Stočné]", text);
            Assert.Contains("931001", text);
            Assert.Contains("Malý", text);
        }

        [Fact]
        public void NavigationMovesThroughTheSelectionAndStopsAtItsEnds()
        {
            Vloz();
            Spust(() =>
            {
                var okno = Otvor();
                var server = Server(okno);
                okno.Rôzne_Koniec_súboru();
                okno.Rôzne_Dopredu();
                // Moving forward from the last record stays on it, and moving back from the first
                // stays on 1.
                Assert.Equal(server.RECCOUNT, server.RECNO);
                okno.Rôzne_Späť();
                Assert.Equal(server.RECCOUNT - 1, server.RECNO);
                // The grid index is zero-based and RECNO one-based.
                Assert.Equal(server.RECNO - 1, okno.Browser.Grid.CurrentRow.Index);
                okno.Rôzne_Začiatok_súboru();
                okno.Rôzne_Späť();
                Assert.Equal(1, server.RECNO);
                okno.Rôzne_Dopredu();
                Assert.Contains("Veta:2/" + server.RECCOUNT, okno.Caption);
            });
        }

        [Fact]
        public void NewRecordInsertsThePayersNextRowWithAJournalRowAndOpensItForEdit()
        {
            Vloz();
            Spust(() =>
            {
                var okno = Otvor();
                Na(okno, 931001);
                // The payer number is asked for. Since 931001 already has rodcis1 1, the new row
                // gets 2, with the register's name "Horák Peter".
                VO.TextBox.Answers.Enqueue("931001");
                okno.Rôzne_Nová_veta();
                Assert.Equal(2.0, (double)Ovladac(Forma(), "oDCrodcis1").Value);
            });
            Assert.Equal("Horák Peter/02", Stlpec("priezvisko || '/' || ks", "rodcis=931001 and rodcis1=2"));
            Assert.Equal(1L, Hodnota("select count(*) from dbo.zurnal where rodcis=931001 and akcia='N'"));
        }

        [Fact]
        public void NewRecordOfAPayerNotInTheRegisterInsertsNothingAndHidesTheNotice()
        {
            Vloz();
            Spust(() =>
            {
                VO.TextBox.Answers.Enqueue("931009");
                Otvor().Rôzne_Nová_veta();
                // The hourglass window must be hidden again after the refusal.
                Assert.False(((Form)Global.Functions.oHodinyOkno).Visible);
                Assert.Contains("931009 nie je v evidencii", VO.TextBox.Shown.Last());
            });
            Assert.Equal(0L, Stlpec("count(*)", "rodcis=931009"));
        }

        [Fact]
        public void OkSavesTheEditedRowWithAJournalRowAndTheBrowserStaysOnIt()
        {
            Vloz();
            Spust(() =>
            {
                var okno = Otvor();
                Na(okno, 931002);
                okno.Rôzne_Oprava();
                var forma = Forma();
                Ovladac(forma, "oDCmnozstvo").Value = 6;
                forma.PreValidate();
                forma.OK();
                Assert.True(forma.IsDisposed);
                Assert.Equal("931002", okno.Browser.Grid.CurrentRow.Cells["rodcis"].Value.ToString());
            });
            // The new fee 12 is 6 × jedcena 2. The journal keeps the old 8.00 and the new 12.00
            // under the upper-case table name.
            Assert.Equal(12m, Stlpec("p_dan", "tmst='t931002'"));
            Assert.Equal("8.00/12.00/STOCNE" + Rok, Hodnota("select stara || '/' || nova || '/' || tabulka from dbo.zurnal where rodcis=931002 and akcia='U'"));
        }

        [Fact]
        public void CancelAsksBeforeDroppingAChangeAndSavesNothing()
        {
            Vloz();
            Spust(() =>
            {
                var okno = Otvor();
                Na(okno, 931002);
                okno.Rôzne_Oprava();
                var forma = Forma();
                Ovladac(forma, "oDCmnozstvo").Value = 6;
                forma.PreValidate();
                // With no answer queued, the first Opustiť closes nothing; only after yes is
                // queued does the form close, and 8 stays stored.
                forma.Opustiť();
                Assert.False(forma.IsDisposed);
                VO.TextBox.Answers.Enqueue(VO.TextBox.BOXREPLYYES);
                forma.Opustiť();
                Assert.True(forma.IsDisposed);
            });
            Assert.Equal(8m, Stlpec("p_dan", "tmst='t931002'"));
        }

        [Fact]
        public void DeleteRemovesTheRowWithAJournalRowOfTheTableAndStandsOnTheNextRowWithTheCaptionsCount()
        {
            Vloz();
            Spust(() =>
            {
                var okno = Otvor();
                Na(okno, 931002);
                // The caption shows position and count, 2/2, before the delete and 1/1 after it.
                Assert.Contains("Veta:2/2", okno.Caption);
                Na(okno, 931001);
                // The next row's tmst is taken before deleting, since the deleted row leaves the
                // grid.
                string dalsia = okno.Browser.Grid.Rows[okno.Browser.Grid.CurrentRow.Index + 1].Cells["tmst"].Value.ToString();
                VO.TextBox.Answers.Enqueue(VO.TextBox.BOXREPLYYES);
                okno.Rôzne_Vymaž_vetu();
                Assert.Equal(dalsia, Server(okno).FIELDGET("tmst").ToString());
                Assert.Contains("Veta:1/1", okno.Caption);
            });
            Assert.Equal(0L, Stlpec("count(*)", "tmst='t931001'"));
            Assert.Equal("STOCNE" + Rok, Hodnota("select tabulka from dbo.zurnal where rodcis=931001 and akcia='V'"));
        }

        [Fact]
        public void CopyAddsTheRowUnderTheNextRodcis1AndStandsOnTheCopy()
        {
            Vloz();
            Spust(() =>
            {
                var okno = Otvor();
                Na(okno, 931001);
                VO.TextBox.Answers.Enqueue(VO.TextBox.BOXREPLYYES);
                okno.KopiaZaznamu();
                Assert.Equal(2.0, (double)Server(okno).FIELDGET("rodcis1"));
            });
            // The copy's pozn names the rodcis1 it was copied from.
            Assert.Equal("Horák/kópia zaznamu VS1=1", Stlpec("priezvisko || '/' || trim(pozn)", "rodcis=931001 and rodcis1=2"));
        }

        [Fact]
        public void RecalculationOfTheSelectionSavesTheChangedFeesWithJournalRows()
        {
            Vloz();
            Sql($"update {Tabulka} set p_dan=9 where tmst='t931002'");
            Spust(() => Otvor().Užívateľ__1(), "G_TEMP_TLAC = " + Path.Combine(Path.GetTempPath(), "danzneh-tlac"));
            // Only 931002 differs, 9 against 4 × 2 = 8, so only it is saved and journaled.
            // 931001's 15 = 10 × 1.5 stays, and 8 is the only spolu written (nothing paid).
            Assert.Equal("15.00/8.00/8.00", Hodnota($"select string_agg(p_dan || '', '/' order by tmst) || '/' || max(spolu) from {Tabulka} where rodcis in (931001, 931002)"));
            Assert.Equal("9.00/8.00", Hodnota("select stara || '/' || nova from dbo.zurnal where rodcis=931002 and akcia='U'"));
        }

        [Fact]
        public void CheckOnlyListsTheChangedFeesAndSavesNothing()
        {
            Vloz();
            Sql($"update {Tabulka} set p_dan=9 where tmst='t931002'");
            string tlac = Path.Combine(Path.GetTempPath(), "danzneh-tlac"), zostava = Path.Combine(tlac, "zostava.txt");
            File.Delete(zostava);
            Spust(() => Otvor().Užívateľ__2(), "G_TEMP_TLAC = " + tlac);
            Assert.Equal(9m, Stlpec("p_dan", "tmst='t931002'"));
            // The list line shows stored 9.00, computed 8.00 and the difference 1.00.
            Assert.Matches(@"931002 +9\.00 +8\.00 +1\.00", File.ReadAllText(zostava));
        }

        [Fact]
        public void ReadingsListShowsTheYearsRowsAndAnOlderYearRefusesTheImport()
        {
            Vloz();
            // Two 2023 rows and one 2023 reading, 100 to 115.
            Sql("delete from dbo.stocne2023 where rodcis between 931001 and 931009; delete from dbo.bvs_excel_2023_2 where odbernemiesto like 'OM931%'; "
              + "insert into dbo.stocne2023(tmst,rodcis,rodcis1) values ('t931001a',931001,1),('t931001b',931001,2); "
              + "insert into dbo.bvs_excel_2023_2(idexcel,odbernemiesto,zakaznik,datumodpoctuod,datumodpoctudo,stavod,stavdo) values (1,'OM931001','Horák','2023-01-01','2023-06-30','100','115')");
            Directory.CreateDirectory("c:/tlac/hrmtlac");
            Spust(() =>
            {
                var okno = Otvor();
                Na(okno, 931001);
                okno.Užívateľ__3();
                Assert.Contains("StavOd:100", Application.OpenForms.Cast<Form>().Last(f => f.Text.EndsWith("BVS1_uzivatel3.txt")).Controls[0].Text);
                okno.Užívateľ__4();
                Assert.Equal("Upozornenie: Zápis excelu je povolený iba v aktuálnom roku", VO.TextBox.Shown.Last());
            }, "G_ROK = 2023");
            string text = File.ReadAllText(@"c:\tlac\hrmtlac\BVS1_uzivatel3.txt");
            Assert.StartsWith("tmst=t931001a   t931001b", text);
            // Spotreba 15 is 115 - 100.
            Assert.Contains("StavOd:100 StavDo:115 Spotreba:15", text);
            Assert.Equal(2L, Hodnota("select count(*) from dbo.stocne2023 where rodcis=931001"));
        }

        [Fact]
        public void ImportOfOnePayerAddsHisRowAfterTheLastBilledReadingAndTheCheckFindsItMatching()
        {
            VlozOdpocty();
            Spust(() =>
            {
                var okno = Otvor();
                Na(okno, 931001);
                // The import, then menu item 5, then the check, all on 931001 only.
                okno.Užívateľ__4();
                okno.Užívateľ__5();
                okno.Užívateľ__2();
            }, "G_TEMP_TLAC = " + Path.Combine(Path.GetTempPath(), "danzneh-tlac"));
            // 32.15 absent from the check list means the new row matched.
            Assert.DoesNotContain("32.15", File.ReadAllText(Path.Combine(Path.GetTempPath(), "danzneh-tlac", "zostava.txt")));
            // 30 × 1.0719 = 32.157 is stored as 32.15.
            Assert.Equal("01.07.2024-30.09.2024 100.000-130.000 30.000*1.0719=32.15 OK", Stlpec("obdobie1od || '-' || obdobie1do || ' ' || pocstav || '-' || konstav || ' ' || mnozstvo || '*' || jedcena || '=' || p_dan || ' ' || obdobie", "rodcis=931001 and rodcis1=2"));
            Assert.Equal("bol insert", Stlpec("bvs1", "rodcis=931001 and rodcis1=1"));
            // The readings' 130 against the billed 130 leaves 0.
            Assert.Contains("porovnanie množstvo OK Excel:130- Stočné:130=0", File.ReadAllText(@"c:\tlac\hrmtlac\BVS_Excel_2024_1.txt"));
        }

        [Fact]
        public void ImportOfAllPayersTakesASinglePeriodRowFromItsEndAndARerunAddsNothing()
        {
            VlozOdpocty();
            Spust(() =>
            {
                var okno = Otvor();
                Menu("Poplatníci > Hromadne (všetci poplatníci výberu)");
                foreach (int n in new[] { 1, 2 })
                {
                    // Each run answers yes, no, yes, and the import runs twice.
                    foreach (int odpoved in new[] { VO.TextBox.BOXREPLYYES, VO.TextBox.BOXREPLYNO, VO.TextBox.BOXREPLYYES }) VO.TextBox.Answers.Enqueue(odpoved);
                    okno.Užívateľ__4();
                }
            }, "G_THINK = .T.", "EvidStmt = select rodcis from evidpopl where rodcis between 931001 and 931002");
            // 931002 had one period, so its new row starts after it: 50 to 70, 20.
            Assert.Equal("01.07.2024-30.09.2024 50.000-70.000 20.000", Stlpec("obdobie1od || '-' || obdobie1do || ' ' || pocstav || '-' || konstav || ' ' || mnozstvo", "rodcis=931002 and rodcis1=2"));
            // Two rows from VlozOdpocty and one per payer from the first run; the rerun adds none.
            Assert.Equal(4L, Stlpec("count(*)", "rodcis in (931001, 931002)"));
        }

        [Fact]
        public void ChangeOfOwnerMovesTheRowToTheNewPayer()
        {
            Vloz();
            Sql("delete from dbo.e_skratka2026 where rodcis between 931001 and 931009; insert into dbo.e_skratka2026(rodcis,ks) values (931003,'02')");
            Spust(() =>
            {
                var okno = Otvor();
                Na(okno, 931002);
                VO.TextBox.Answers.Enqueue("931003");
                okno.Užívateľ__7();
            }, "G_DBESKRATKA = e_skratka2026");
            // The moved row takes the register name of the new payer.
            Assert.Equal("931003/Nový Peter", Stlpec("rodcis || '/' || priezvisko", "tmst='t931002'"));
        }

        [Fact]
        public void SortInFormViewTakesTheFocusedFieldAndReopensTheWindowInThatOrder()
        {
            Vloz();
            Spust(() =>
            {
                var okno = Otvor();
                okno.Rôzne_Obraz();
                // Focus on the surname field is what _Index sorts by; the old window is disposed
                // and a new one opened.
                okno.EditFocusChange(new VO.EditFocusChangeEvent(Ovladac(okno, "SurnameEdit"), true));
                okno._Index();
                var nove = (W_Stocne)Global.Functions.oAktualneOkno;
                Assert.True(okno.IsDisposed);
                Assert.Equal("FORMVIEW", nove.CurrentView.Name);
                Assert.EndsWith("order by PRIEZVISKO", Server(nove).SQLString);
            });
        }

        [Fact]
        public void ContinueSearchStandsOnTheNextRowStartingWithTheSearchedText()
        {
            Vloz();
            Sql($"insert into {Tabulka}(tmst,rodcis,priezvisko,rodcis1) values ('t931003',931003,'Horváth',1)");
            Spust(() =>
            {
                var okno = Otvor();
                // The search starts from row 1. Both "Horák" and "Horváth" begin with "Hor", so
                // continuing must land on another row.
                okno.Browser.Grid.CurrentCell = okno.Browser.Grid.Rows[1].Cells["priezvisko"];
                VO.TextBox.Answers.Enqueue("Hor");
                UtilityFunctions.Functions._Hladaj(okno, okno.Server);
                string prva = Server(okno).FIELDGET("tmst").ToString();
                okno._Pokračuj();
                Assert.StartsWith("Hor", Server(okno).FIELDGET("priezvisko").ToString());
                Assert.NotEqual(prva, Server(okno).FIELDGET("tmst").ToString());
            });
        }

        [Fact]
        public void ReturnClosesTheWindow()
        {
            // Nothing is inserted; closing must also clear oAktualneOkno.
            Spust(() =>
            {
                var okno = Otvor();
                okno._Návrat();
                Assert.True(okno.IsDisposed);
                Assert.Null(Global.Functions.oAktualneOkno);
            });
        }
    }
}
