using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;
using static DANZNEH.Tests.Program;

namespace DANZNEH.Tests
{
    /// <summary>The waste fee window W_OdpadyObreren (G_VERSION Obreren), opened from the shell's menu on the rows 941001-941009.</summary>
    public class OdpadyObrerenTests
    {
        /// <summary>
        /// The data tables are per year, named after Rok.
        /// </summary>
        static readonly string Tabulka = "dbo.odpady" + Rok, Zoznam = "dbo.odpady_zoznam" + Rok, Tlac = Path.Combine(Path.GetTempPath(), "danzneh-obreren");
        const string Kde = "rodcis between 941001 and 941009";
        const int Ano = VO.TextBox.BOXREPLYYES, Nie = VO.TextBox.BOXREPLYNO;

        static void Vloz()
        {
            // A missing year's tables are created from the 2026 layout, with their defaults. The
            // previous run's rows are cleared.
            Sql($"create table if not exists {Tabulka} (like dbo.odpady2026 including defaults); create table if not exists {Zoznam} (like dbo.odpady_zoznam2026 including defaults); "
              + $"delete from {Zoznam} where vla_tmst like 't94100%'; delete from {Tabulka} where {Kde}; delete from dbo.zurnal where {Kde}; delete from dbo.evidpopl where {Kde}");
            // The household's total is the tax less the paid part: 40 − 10 = 30.
            Sql($"insert into {Tabulka}(tmst,rodcis,rodcis1,priezvisko,ks,typ_odpad,pocet,p_dan,uhrp_dan,spolu,pozn) values "
              + "('t941001',941001,1,'Obrenák','02','OSOBA',2,40,10,30,'b'),('t941002',941002,1,'Obrický','02','VRECE',2,5,0,5,'a')");
        }

        /// <summary>Runs the program with the selection on the test's rows and the tariff; the filter and order are cleared afterwards.</summary>
        static void Spust(Action inside, params string[] nastavenia)
        {
            try
            {
                // Extra settings are appended after the defaults.
                Spusti(inside, new[] { "UnicavoFilter = " + Kde, "SQL_BYORDER = rodcis", "G_TEMP_TLAC = " + Tlac, "G_DBUHRADY = uhrady", "G_A_POPIS = OSOBA,VRECE,VYVOZ,DNI,FIRMA",
                    "G_A_DRUH = a,c,d,e,b", "G_A_ZAKL = 0.0548,7.5,1.5,0.06,26", "G_A_PARAM1 = 0,0,0,0,0.0125", "G_A_PARAM2 = 20,0,0,0,120" }.Concat(nastavenia).ToArray());
            }
            finally
            {
                // Static fields would carry the filter and order into the next test.
                Global.Functions.UnicavoFilter = Global.Functions.SQL_BYORDER = "";
                // Windows left open would be picked up by the OpenForms lookups of the next test.
                foreach (Form f in Application.OpenForms.OfType<W_OdpadyObreren>().ToList()) f.Close();
            }
        }

        static W_OdpadyObreren Otvor()
        {
            Poplatok("Poplatky > Odpady");
            return (W_OdpadyObreren)Global.Functions.oAktualneOkno;
        }

        static W_OdpadyObreren Forma(W_OdpadyObreren okno)
        {
            okno.Rôzne_Oprava();
            return Application.OpenForms.OfType<W_OdpadyObreren>().Last(w => w.Caption == "[Odpady-oprava]");
        }


        [Fact]
        public void MenuOpensTheRowsInBrowseViewDoubleClickShowsTheFormAndNavigationMoves()
        {
            Vloz();
            Spust(() =>
            {
                var okno = Otvor();
                Assert.Equal("BROWSEVIEW", okno.CurrentView.Name);
                Assert.Equal(2, okno.Browser.Grid.Rows.Count);
                okno.MouseButtonDoubleClick();
                Assert.Equal("FORMVIEW", okno.CurrentView.Name);
                Assert.Equal("Obrenák", Text(okno, "oDCPRIEZVISKO"));
                okno.Rôzne_Dopredu();
                Assert.Contains("Veta:2/2", okno.Caption);
                Assert.Equal("Obrický", Text(okno, "oDCPRIEZVISKO"));
                okno.Rôzne_Začiatok_súboru();
                Assert.Contains("Veta:1/2", okno.Caption);
                okno.MouseButtonDoubleClick();
                Assert.Equal("BROWSEVIEW", okno.CurrentView.Name);
            });
        }

        [Fact]
        public void EditRecalculatesAndOkSavesTheRowWithTheOldAndNewTaxInTheJournal()
        {
            Vloz();
            Spust(() =>
            {
                var forma = Forma(Otvor());
                Ovladac(forma, "oDCpocet").Value = 3;
                forma.PreValidate();
                // Count 3 gives tax 60, and the total is 60 less the 10 already paid, which is 50.
                Assert.Equal("50", Text(forma, "oDCspolu"));
                forma.OK();
                Assert.True(forma.IsDisposed);
            });
            Assert.Equal(60m, Hodnota($"select p_dan from {Tabulka} where rodcis=941001"));
            Assert.Equal(50m, Hodnota($"select spolu from {Tabulka} where rodcis=941001"));
            Assert.Equal("60.00/40.00", Hodnota("select nova||'/'||stara from dbo.zurnal where rodcis=941001 and akcia='U'"));
        }

        [Fact]
        public void CancelAfterAChangeAsksAndOnYesLeavesTheRowAsItWas()
        {
            Vloz();
            Spust(() =>
            {
                var forma = Forma(Otvor());
                Ovladac(forma, "oDCpocet").Value = 5;
                forma.PreValidate();
                Odpovede(Nie);
                forma.Opustiť();
                Assert.False(forma.IsDisposed);
                Odpovede(Ano);
                forma.Opustiť();
                Assert.True(forma.IsDisposed);
            });
            // Cancelling with "yes" leaves the stored tax at 40.
            Assert.Equal(40m, Hodnota($"select p_dan from {Tabulka} where rodcis=941001"));
        }

        [Fact]
        public void NewRecordIsTheNextSubNumberForThePayerAskedForAndOpensInTheEditForm()
        {
            Vloz();
            Sql("insert into dbo.evidpopl(rodcis,priezvisko,prav,ulica) values(941005,'Obrová','.F.','Hlavná 1')");
            Spust(() =>
            {
                Odpovede("941005");
                Otvor().Rôzne_Nová_veta();
                var forma = Application.OpenForms.OfType<W_OdpadyObreren>().Last(w => w.Caption == "[Odpady-oprava]");
                Assert.Equal("Obrová", Text(forma, "oDCPRIEZVISKO"));
            });
            // The new row takes sub-number 2 and ks '02', and copies surname and street from
            // evidpopl.
            Assert.Equal("2 Obrová 02 Hlavná 1", Hodnota($"select rodcis1||' '||priezvisko||' '||ks||' '||ulica from {Tabulka} where rodcis=941005"));
        }

        [Fact]
        public void DeleteRemovesTheCurrentRowAndJournalsItsTax()
        {
            Vloz();
            Spust(() =>
            {
                var okno = Otvor();
                Odpovede(Ano);
                okno.Rôzne_Vymaž_vetu();
                Assert.Single(okno.Browser.Grid.Rows.Cast<DataGridViewRow>());
            });
            Assert.Equal(0L, Hodnota($"select count(*) from {Tabulka} where rodcis=941001"));
            Assert.Equal(40m, Hodnota("select stara from dbo.zurnal where rodcis=941001 and akcia='V'"));
        }

        [Fact]
        public void CopyAddsTheRowUnderTheNextSubNumberWithANote()
        {
            Vloz();
            Spust(() =>
            {
                Odpovede(Ano);
                Otvor().KopiaZaznamu();
            });
            Assert.Equal("b kópia zaznamu VS1=1", Hodnota($"select pozn from {Tabulka} where rodcis=941001 and rodcis1=2"));
        }

        [Fact]
        public void TheMemberListAddsEditsAndDeletesThePersonsOfTheRow()
        {
            Vloz();
            Spust(() =>
            {
                var forma = Forma(Otvor());
                var zoznam = (System.Windows.Forms.ListView)Ovladac(forma, "oDCZoznamView").Ctl;
                Ovladac(forma, "oDCpriezv1").Value = "Obrenáková";
                Ovladac(forma, "oDCmeno1").Value = "Eva";
                ((Button)Ovladac(forma, "oCCbtnPridat").Ctl).PerformClick();
                Assert.Equal("Obrenáková", zoznam.Items.Cast<ListViewItem>().Single().SubItems[1].Text);
                // Adding a person clears the entry fields.
                Assert.Equal("", Text(forma, "oDCpriezv1"));
                zoznam.Items[0].Selected = true;
                forma.btnUpravit();
                Assert.Equal("Eva", Text(forma, "oDCmeno1"));
                Ovladac(forma, "oDCmeno1").Value = "Ema";
                forma.btnOK();
                Assert.Equal("Ema", Hodnota($"select meno from {Zoznam} where vla_tmst='t941001'"));
                zoznam.Items[0].Selected = true;
                Odpovede(Ano);
                forma.btnVymazat();
                Assert.Empty(zoznam.Items);
            });
            Assert.Equal(0L, Hodnota($"select count(*) from {Zoznam} where vla_tmst='t941001'"));
        }

        [Fact]
        public void FillWritesTheValueIntoTheFocusedColumnOfTheSelectionAndReopens()
        {
            Vloz();
            Spust(() =>
            {
                var okno = Otvor();
                Na(okno, 0, "pozn");
                Odpovede("vyplnené", Ano);
                okno.Rôzne_Vyplň();
                // Fill closes the window and opens a new one on the same two rows.
                Assert.True(okno.IsDisposed);
                Assert.Equal(2, ((W_OdpadyObreren)Global.Functions.oAktualneOkno).Browser.Grid.Rows.Count);
            });
            Assert.Equal(2L, Hodnota($"select count(*) from {Tabulka} where {Kde} and pozn='vyplnené'"));
        }

        [Fact]
        public void RecalculationSavesTheChangedTaxesJournalsThemAndListsThem()
        {
            Vloz();
            Spust(() =>
            {
                Odpovede(Ano, Nie);
                Otvor().Užívateľ__1();
            });
            // VRECE with count 2 at rate 7.5 gives 15. The total follows because nothing is paid.
            Assert.Equal("15.00 15.00 7.5000", Hodnota($"select p_dan||' '||spolu||' '||sadzba from {Tabulka} where rodcis=941002"));
            // One pair only: the household's 40 already matches and is not journalled.
            Assert.Equal("15.00/5.00", Hodnota($"select string_agg(nova||'/'||stara, ',') from dbo.zurnal where {Kde}"));
            Assert.Contains("941002", File.ReadAllText(Path.Combine(Tlac, "zostava.txt")));
        }

        [Fact]
        public void CheckOnlyListsTheChangedTaxesAndSavesNothing()
        {
            Vloz();
            // Removes an earlier listing so the check below proves this run wrote one.
            File.Delete(Path.Combine(Tlac, "zostava.txt"));
            Spust(() =>
            {
                Odpovede(Ano);
                Otvor().Užívateľ__2();
            });
            Assert.Equal(5m, Hodnota($"select p_dan from {Tabulka} where rodcis=941002"));
            Assert.Equal(0L, Hodnota($"select count(*) from dbo.zurnal where {Kde}"));
            Assert.Contains("941002", File.ReadAllText(Path.Combine(Tlac, "zostava.txt")));
        }

        [Fact]
        public void SortReopensTheSelectionInTheOrderOfTheFocusedColumn()
        {
            Vloz();
            Spust(() =>
            {
                var okno = Otvor();
                Na(okno, 0, "pozn");
                okno._Index();
                // Sorting by pozn puts note 'a' (Obrický) first.
                Assert.Equal("Obrický", Text(Global.Functions.oAktualneOkno, "oDCPRIEZVISKO"));
            });
        }

        [Fact]
        public void SearchStandsOnTheFirstMatchAndContinueOnTheNext()
        {
            Vloz();
            Spust(() =>
            {
                var okno = Otvor();
                Na(okno, 0, "priezvisko");
                Odpovede("Obri");
                okno._Hľadaj();
                Assert.Equal("Obrický", Text(okno, "oDCPRIEZVISKO"));
                // Continue is started from the top, so it must find the same single match again.
                okno.Rôzne_Začiatok_súboru();
                okno._Pokračuj();
                Assert.Equal("Obrický", Text(okno, "oDCPRIEZVISKO"));
            });
        }

        [Fact]
        public void FilterKeepsOnlyTheRowsStartingWithTheTypedValue()
        {
            Vloz();
            Spust(() =>
            {
                var okno = Otvor();
                Na(okno, 0, "priezvisko");
                Odpovede("Obri");
                okno._Filter();
                var nove = (W_OdpadyObreren)Global.Functions.oAktualneOkno;
                Assert.Equal("Obrický", nove.Browser.Grid.Rows.Cast<DataGridViewRow>().Single().Cells["priezvisko"].Value);
            });
        }

        [Fact]
        public void PrintWritesTheSelectionAndReturnClosesTheWindow()
        {
            Vloz();
            Spust(() =>
            {
                var okno = Otvor();
                okno._Tlač();
                okno._Návrat();
                Assert.True(okno.IsDisposed);
                // Return also clears the current-window reference.
                Assert.Null(Global.Functions.oAktualneOkno);
            });
            Assert.Contains("Obrický", File.ReadAllText(Path.Combine(Tlac, "ODPADY" + Rok + ".txt")));
        }

        [Fact]
        public void TheFeeFollowsTheKindTheDaysOfTheYearTheContainersAndTheRelief()
        {
            Vloz();
            Spust(() =>
            {
                var forma = Forma(Otvor());
                double Dan(string typ, double pocet, string od = "", string dO = "", int kont = 0, double pokuty = 0, double ulava = 0, bool korekcia = false)
                {
                    // Every field is set on each call; fields left from the previous call would
                    // change the result.
                    foreach (var (meno, hodnota) in new (string, ObvaRo.__Usual)[] { ("oDCtyp_odpad", typ), ("oDCpocet", pocet), ("oDCod1", od), ("oDCdo1", dO),
                        ("oDCstolicky", kont), ("oDClozkokap", 5), ("oDCmnozstvo", 1), ("oDCpokuty", pokuty), ("oDCulava", ulava), ("oDCpocetb", 26), ("oDCpoplnadoba", 0), ("oDCpopluloz", 0),
                        ("oDCkorekcia", korekcia), ("oDCpoplatok", 55) })
                        Ovladac(forma, meno).Value = hodnota;
                    return (double)forma.PrepocetDane();
                }
                Assert.Equal(40, Dan("OSOBA", 2));
                // Without dates the household pays the same 40 as for the whole year.
                Assert.Equal(40, Dan("OSOBA", 2, "01.01." + Rok, "31.12." + Rok));
                // The second half-year gives 20.16, not half of 40.
                Assert.Equal(20.16, Dan("OSOBA", 2, "01.07." + Rok, "31.12." + Rok));
                Assert.Equal(52, Dan("OSOBA", 2, kont: 2));
                // pokuty 50 takes 50 % off: 40 becomes 20.
                Assert.Equal(20, Dan("OSOBA", 2, pokuty: 50));
                Assert.Equal(15, Dan("VRECE", 2));
                Assert.Equal(39, Dan("VYVOZ", 1));
                Assert.Equal(3.6, Dan("DNI", 2, "01.01." + Rok, "30.01." + Rok));
                // With count 0 the form fills count, container count and container kind itself.
                Assert.Equal(45, Dan("FIRMA", 0, ulava: 0));
                Assert.Equal("26 1 120", Text(forma, "oDCpocet") + " " + Text(forma, "oDCstolicky") + " " + Text(forma, "oDCdruhnadoby"));
                // A relief of 50 is refused with a message, and the tax stays 45.
                Assert.Equal(45, Dan("FIRMA", 0, ulava: 50));
                Assert.Contains(VO.TextBox.Shown, t => t.Contains("nesmie byť väčšia"));
                // An unknown kind gives -1 and a message that it was not found.
                Assert.Equal(-1, Dan("KAMENE", 1));
                Assert.Contains(VO.TextBox.Shown, t => t.Contains("Nenašiel sa v KOEF"));
                // With korekcia the typed fee oDCpoplatok (55) is taken as it is.
                Assert.Equal(55, Dan("OSOBA", 2, korekcia: true));
            });
        }
    }
}
