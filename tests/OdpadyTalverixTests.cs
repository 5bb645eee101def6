using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;
using static DANZNEH.Tests.Program;

namespace DANZNEH.Tests
{
    /// <summary>The waste fee window W_OdpadyTalverix (G_VERSION Talverix), opened from the shell's menu on the rows 912001-912009.</summary>
    public class OdpadyTalverixTests
    {
        /// <summary>
        /// A report folder of its own, set as G_TEMP_TLAC on every run.
        /// </summary>
        static readonly string Tlac = Path.Combine(Path.GetTempPath(), "danzneh-talverix");
        const string Kde = "rodcis between 912001 and 912009";
        const int Ano = VO.TextBox.BOXREPLYYES, Nie = VO.TextBox.BOXREPLYNO;

        /// <summary>The year's tables with the test's two rows: a household (2 persons, all year) and a firm (one 120 l container).</summary>
        static void Vloz(int rok = 0)
        {
            // rok 0 means the running year.
            string t = "dbo.odpady" + (rok == 0 ? Rok : rok), z = "dbo.odpady_zoznam" + (rok == 0 ? Rok : rok);
            // The payer register is cleared as well, so the new-record test can insert 912005 on
            // every run.
            Sql($"create table if not exists {t} (like dbo.odpady2026 including defaults); create table if not exists {z} (like dbo.odpady_zoznam2026 including defaults); "
              + $"delete from {z} where vla_tmst like 't91200%'; delete from {t} where {Kde}; delete from dbo.zurnal where {Kde}; delete from dbo.evidpopl where {Kde}");
            // The OSOBA row is stored at 20, so a recalculation to 30 differs, while the NADOBA
            // row's 39 equals its default. The pozn values 'b' and 'a' reverse the order when
            // sorting on pozn.
            Sql($"insert into {t}(tmst,rodcis,rodcis1,priezvisko,ks,typ_odpad,druh,pocet,od1,do1,p_dan,uhrp_dan,spolu,pozn,korekcia) values "
              + $"('t912001',912001,1,'Talvarová','02','OSOBA','a0',2,'01.01.{Rok}','31.12.{Rok}',20,0,20,'b','.F.'),"
              + $"('t912002',912002,1,'Talvický','02','NADOBA','b0',0,'01.01.{Rok}','31.12.{Rok}',39,0,39,'a','.F.')");
        }

        /// <summary>Runs the program with G_VERSION Talverix, the selection on the test's rows and the tariff; the filter and order are cleared afterwards.</summary>
        static void Spust(Action inside, params string[] nastavenia)
        {
            try
            {
                // The lists are matched by position. OSOBA pays 0.0411 per person and day. NADOBA
                // defaults to 26 pickups of 120 litres at 0.0125 a litre, which is 39, and extra
                // bags cost 5 each.
                Spusti(inside, new[] { "G_VERSION = Talverix", "UnicavoFilter = " + Kde, "SQL_BYORDER = rodcis", "G_TEMP_TLAC = " + Tlac, "G_DBUHRADY = uhrady",
                    "G_A_POPIS = OSOBA,NADOBA,ZMESOVY", "G_A_DRUH = a0,b0,b2", "G_A_PARAM1 = 0.0411,0.0125,0.02", "G_A_PARAM2 = 0,5,5", "G_A_ZAKL = 1,26,26",
                    "G_A_PODN = 0,120,1100" }.Concat(nastavenia).ToArray());
            }
            finally
            {
                // Cleared even when an assertion fails.
                Global.Functions.UnicavoFilter = Global.Functions.SQL_BYORDER = "";
                // Every form of the window is closed, so a later Last finds no leftover edit form.
                // ToList is needed because closing changes OpenForms while it is enumerated.
                foreach (Form f in Application.OpenForms.OfType<W_OdpadyTalverix>().ToList()) f.Close();
            }
        }

        static W_OdpadyTalverix Otvor()
        {
            Poplatok("Poplatky > Odpady");
            return (W_OdpadyTalverix)Global.Functions.oAktualneOkno;
        }

        /// <summary>
        /// Opens the edit form on the current row and returns it.
        /// </summary>
        static W_OdpadyTalverix Forma(W_OdpadyTalverix okno)
        {
            okno.Rôzne_Oprava();
            return Application.OpenForms.OfType<W_OdpadyTalverix>().Last(w => w.Caption == "[Odpady-oprava]");
        }

        static bool Vidno(object okno, string meno) => Ovladac(okno, meno).Ctl.Visible;

        [Fact]
        public void MenuOpensTheRowsInBrowseViewDoubleClickShowsTheFormAndNavigationMoves()
        {
            Vloz();
            Spust(() =>
            {
                var okno = Otvor();
                Assert.Equal("BROWSEVIEW", okno.CurrentView.Name);
                Assert.Equal(2, okno.Browser.Grid.Rows.Count);
                // The window opens on the first row, Talvarová.
                okno.MouseButtonDoubleClick();
                Assert.Equal("FORMVIEW", okno.CurrentView.Name);
                okno.Rôzne_Dopredu();
                Assert.Contains("Veta:2/2", okno.Caption);
                Assert.Equal("Talvický", Text(okno, "oDCPRIEZVISKO"));
                okno.Rôzne_Začiatok_súboru();
                Assert.Equal("Talvarová", Text(okno, "oDCPRIEZVISKO"));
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
                // 3 × 365 × 0.0411 = 45.0045, cut to 45.
                Assert.Equal("45", Text(forma, "oDCspolu"));
                forma.OK();
                Assert.True(forma.IsDisposed);
            });
            // Read after Spust returns, when the window is closed. sadzba holds OSOBA's rate.
            Assert.Equal("3.00 45.00 45.00 0.0411", Hodnota($"select pocet||' '||p_dan||' '||spolu||' '||sadzba from dbo.odpady{Rok} where rodcis=912001"));
            Assert.Equal("45.00/20.00", Hodnota("select nova||'/'||stara from dbo.zurnal where rodcis=912001 and akcia='U'"));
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
                // No keeps the form open with the change.
                Odpovede(Nie);
                forma.Opustiť();
                Assert.False(forma.IsDisposed);
                Odpovede(Ano);
                forma.Opustiť();
                Assert.True(forma.IsDisposed);
            });
            // Yes discards the change, leaving the stored 20.
            Assert.Equal(20m, Hodnota($"select p_dan from dbo.odpady{Rok} where rodcis=912001"));
        }

        [Fact]
        public void NewRecordWithoutAFilterIsMadeForThePayerAskedForAndOpensInTheEditForm()
        {
            Vloz();
            Sql("insert into dbo.evidpopl(rodcis,priezvisko,prav,ulica) values(912005,'Talvová','.F.','Hlavná 1')");
            Spust(() =>
            {
                Odpovede("912005");
                Otvor().Rôzne_Nová_veta();
                var forma = Application.OpenForms.OfType<W_OdpadyTalverix>().Last(w => w.Caption == "[Odpady-oprava]");
                Assert.Equal("Talvová", Text(forma, "oDCPRIEZVISKO"));
            }, "UnicavoFilter =");
            Assert.Equal("Talvová Hlavná 1", Hodnota($"select priezvisko||' '||ulica from dbo.odpady{Rok} where rodcis=912005"));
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
                // Delete takes the current row, 912001, which leaves Talvický.
                Assert.Single(okno.Browser.Grid.Rows.Cast<DataGridViewRow>());
            });
            Assert.Equal(0L, Hodnota($"select count(*) from dbo.odpady{Rok} where rodcis=912001"));
            // The deletion is journaled as V with the old tax of 20.
            Assert.Equal(20m, Hodnota("select stara from dbo.zurnal where rodcis=912001 and akcia='V'"));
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
            // The copy gets subnumber 2, after 1, and its note follows the row's own "b".
            Assert.Equal("b kópia zaznamu VS1=1", Hodnota($"select pozn from dbo.odpady{Rok} where rodcis=912001 and rodcis1=2"));
        }

        [Fact]
        public void TheMemberListAddsAndDeletesThePersonsOfTheRow()
        {
            Vloz();
            Spust(() =>
            {
                var forma = Forma(Otvor());
                var zoznam = (System.Windows.Forms.ListView)Ovladac(forma, "oDCZoznamView").Ctl;
                Ovladac(forma, "oDCpriezv1").Value = "Talvarová";
                Ovladac(forma, "oDCmeno1").Value = "Eva";
                ((Button)Ovladac(forma, "oCCbtnPridat").Ctl).PerformClick();
                Assert.Equal("Talvarová", zoznam.Items.Cast<ListViewItem>().Single().SubItems[1].Text);
                Assert.Equal("Eva", Hodnota($"select meno from dbo.odpady_zoznam{Rok} where vla_tmst='t912001'"));
                zoznam.Items[0].Selected = true;
                Odpovede(Ano);
                forma.btnVymazat();
                Assert.Empty(zoznam.Items);
            });
            // Deleting the only person empties both the list and the table.
            Assert.Equal(0L, Hodnota($"select count(*) from dbo.odpady_zoznam{Rok} where vla_tmst='t912001'"));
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
                // Filling reopens the window with the same two rows.
                Assert.Equal(2, ((W_OdpadyTalverix)Global.Functions.oAktualneOkno).Browser.Grid.Rows.Count);
            });
            Assert.Equal(2L, Hodnota($"select count(*) from dbo.odpady{Rok} where {Kde} and pozn='vyplnené'"));
        }

        [Fact]
        public void RecalculationOfAllRowsSavesThemWithTheDefaultsJournalsThemAndListsTheChanged()
        {
            Vloz();
            Spust(() =>
            {
                Odpovede(Ano, Ano);
                Otvor().Užívateľ__1();
            });
            // 912002's empty fields take the defaults: 26 pickups, 120 litres and the fee 39.
            Assert.Equal("39.00 39.00 26.00 120.00", Hodnota($"select p_dan||' '||poplatok||' '||pokuty||' '||pocetb from dbo.odpady{Rok} where rodcis=912002"));
            // Every row is journaled, including the unchanged 39/39. 912001 goes from 20 to 2 ×
            // 365 × 0.0411 = 30.003, cut to 30.
            Assert.Equal("30.00/20.00,39.00/39.00", Hodnota($"select string_agg(nova||'/'||stara, ',' order by rodcis) from dbo.zurnal where {Kde}"));
            Assert.Contains("912001", File.ReadAllText(Path.Combine(Tlac, "zostava.txt")));
        }

        [Fact]
        public void CheckOnlyListsTheChangedTaxesUnderItsTitleAndSavesNothing()
        {
            Vloz();
            // The old report is removed first, so the checks below read this run's report.
            File.Delete(Path.Combine(Tlac, "zostava.txt"));
            Spust(() =>
            {
                Odpovede(Ano);
                Otvor().Užívateľ__2();
            });
            Assert.Equal(20m, Hodnota($"select p_dan from dbo.odpady{Rok} where rodcis=912001"));
            // No journal rows are written, because the check saves nothing.
            Assert.Equal(0L, Hodnota($"select count(*) from dbo.zurnal where {Kde}"));
            string vypis = File.ReadAllText(Path.Combine(Tlac, "zostava.txt"));
            Assert.StartsWith("ODPADY" + Rok + "- celkový prepočet", vypis);
            Assert.Contains("912001", vypis);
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
                // Sorting on pozn puts 'a' (Talvický) before 'b'.
                Assert.Equal("Talvický", Text(Global.Functions.oAktualneOkno, "oDCPRIEZVISKO"));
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
                Odpovede("Talvi");
                okno._Hľadaj();
                Assert.Equal("Talvický", Text(okno, "oDCPRIEZVISKO"));
                okno.Rôzne_Začiatok_súboru();
                // Talvarová does not start with "Talvi", so continuing from the start lands on
                // Talvický again.
                okno._Pokračuj();
                Assert.Equal("Talvický", Text(okno, "oDCPRIEZVISKO"));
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
                Odpovede("Talvi");
                okno._Filter();
                var nove = (W_OdpadyTalverix)Global.Functions.oAktualneOkno;
                Assert.Equal("Talvický", nove.Browser.Grid.Rows.Cast<DataGridViewRow>().Single().Cells["priezvisko"].Value);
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
                Assert.Null(Global.Functions.oAktualneOkno);
            });
            Assert.Contains("Talvický", File.ReadAllText(Path.Combine(Tlac, "ODPADY" + Rok + ".txt")));
        }

        [Fact]
        public void UpdateFromTheCorrectionFormReplacesThePersonsOfTheDwellingAndTheStreetButtonListsThem()
        {
            Vloz();
            // The person and the row are put at the same address (Hlavná 12, supcis 5, flat 1), so
            // the update finds Mária.
            Sql("delete from dbo.evidobyv where rodcis='9120019999'; insert into dbo.evidobyv(rodcis,pobyt,priezvisko,meno,datum_nar,trv_ulica,trv_cislo_or,trv_cislo_sup,trv_cislo_bytu) "
              + $"values('9120019999','T','Talvarová','Mária','01.02.1990','Hlavná',12,5,'1'); update dbo.odpady{Rok} set ulica='Hlavná 12',supcis='5',cbytu='1' where rodcis=912001");
            Spust(() =>
            {
                var okno = Otvor();
                okno.Rôzne_Obraz();
                okno.btnAktualizuj1();
                Odpovede(Ano);
                Forma(okno).btnAktualizuj();
                Assert.Contains(VO.TextBox.Shown, t => t.StartsWith("Zoznam s pobytom na ulici Hlavná 12: T Talvarová Mária"));
            });
            Assert.Equal("Mária A", Hodnota($"select meno||' '||zapocitaj from dbo.odpady_zoznam{Rok} where vla_tmst='t912001'"));
        }

        [Fact]
        public void In2011TheFilterBySurnameReadsTheYearsMemberList()
        {
            Vloz(2011);
            // The 2011 member 'Nováková' belongs to row 't912003', which the filter must find from
            // the prefix "Nová".
            Sql("insert into dbo.odpady2011(tmst,rodcis,rodcis1,priezvisko) values('t912003',912003,1,'Talvara'); insert into dbo.odpady_zoznam2011(vla_tmst,priezv) values('t912003','Nováková')");
            Spust(() =>
            {
                var forma = Forma(Otvor());
                Ovladac(forma, "oDCpriezv1").Value = "Nová";
                forma.btnFilter();
                Assert.Equal("Talvara", ((W_OdpadyTalverix)Global.Functions.oAktualneOkno).Browser.Grid.Rows.Cast<DataGridViewRow>().Single().Cells["priezvisko"].Value);
            }, "G_ROK = 2011");
        }

        /// <summary>Sets the form's fields and recalculates; the fee (p_dan).</summary>
        static double Dan(W_OdpadyTalverix forma, string typ, double pocet, string od, string dO, double pokuty = 0, double pocetb = 0, int kont = 0,
            double ulava = 0, double poceta = 0, bool korekcia = false)
        {
            // Every field is set on each call, zeros included, so nothing carries over from the
            // previous call. poplatok 55 is what korekcia returns.
            foreach (var (meno, hodnota) in new (string, ObvaRo.__Usual)[] { ("oDCtyp_odpad", typ), ("oDCpocet", pocet), ("oDCod1", od), ("oDCdo1", dO), ("oDCpokuty", pokuty),
                ("oDCpocetb", pocetb), ("oDCstolicky", kont), ("oDCulava", ulava), ("oDCpoceta", poceta), ("oDCzvyspok", 0), ("oDClozkokap", 0), ("oDCmnozstvo", 0),
                ("oDCkorekcia", korekcia), ("oDCpoplatok", 55) })
                Ovladac(forma, meno).Value = hodnota;
            return (double)forma.PrepocetDane();
        }

        [Fact]
        public void BeforeTwoThousandTwentyFourPersonsPayADailyRateAndFirmsPayLitresAndKeepTheDefaultPickups()
        {
            Vloz(2023);
            // The filter passed below narrows the selection to this row, which has korekcia '.T.'
            // and druh b0.
            Sql("insert into dbo.odpady2023(tmst,rodcis,rodcis1,priezvisko,druh,korekcia) values('t912004',912004,1,'Talvar','b0','.T.')");
            Spust(() =>
            {
                var forma = Forma(Otvor());
                Assert.True((bool)Ovladac(forma, "oDCkorekcia").Value);
                // Before 2024 the form opens showing the pickup fields and hiding the count label.
                Assert.True(Vidno(forma, "oDCpokuty") && Vidno(forma, "oDCtxtpocvyvozov") && !Vidno(forma, "oDCtxtpocet"));
                // 2 × 365 × 0.0411 = 30.003, cut to 30. Choosing OSOBA hides the pickup fields.
                Assert.Equal(30, Dan(forma, "OSOBA", 2, "01.01.2023", "31.12.2023"));
                Assert.False(Vidno(forma, "oDCpokuty") || Vidno(forma, "oDCtxtpocvyvozov"));
                // Without a period the fee is 0, and a message names the empty period.
                Assert.Equal(0, Dan(forma, "OSOBA", 2, "", ""));
                Assert.Contains(VO.TextBox.Shown, t => t.Contains("Nevyplnené obdobie"));
                // NADOBA fills in the defaults: one container with 26 × 120 × 0.0125 = 39.
                Assert.Equal(39, Dan(forma, "NADOBA", 0, "", ""));
                Assert.Equal("26 120 1", Text(forma, "oDCpokuty") + " " + Text(forma, "oDCpocetb") + " " + Text(forma, "oDCstolicky"));
                Assert.True(Vidno(forma, "oDCpokuty"));
                // 3 × 1100 × 0.0125 = 41.25. The relief of 300 is refused with a message and not
                // subtracted.
                Assert.Equal(41.25, Dan(forma, "NADOBA", 0, "", "", pokuty: 3, pocetb: 1100, kont: 1, ulava: 300));
                Assert.Contains(VO.TextBox.Shown, t => t.Contains("nesmie byť väčšia"));
                Assert.Equal(55, Dan(forma, "NADOBA", 0, "", "", korekcia: true));
                Assert.Equal(-1, Dan(forma, "KAMENE", 1, "", ""));
            }, "G_ROK = 2023", "UnicavoFilter = rodcis=912004");
        }

        [Fact]
        public void FromTwoThousandTwentyFourTheFormOpensInThatYearsLayoutAndAddsTheExtraBags()
        {
            Vloz();
            Spust(() =>
            {
                var forma = Forma(Otvor());
                // From 2024 the layout shows the count, hides the pickups and labels the rate per
                // person and day.
                Assert.True(Vidno(forma, "oDCpocet") && !Vidno(forma, "oDCpokuty"));
                Assert.Equal("sadzba za osobu/deň", Text(forma, "oDCtxtSadzbaLiter"));
                // 1 × 365 × 0.0411 = 15.0015, cut to 15.
                Assert.Equal(15, Dan(forma, "OSOBA", 1, "01.01." + Rok, "31.12." + Rok));
                // 39 for the container plus 2 extra bags × 5 gives 49.
                Assert.Equal(49, Dan(forma, "NADOBA", 0, "", "", poceta: 2));
                Assert.Equal("49 26 120", Text(forma, "oDCpoplnadoba") + " " + Text(forma, "oDCpokuty") + " " + Text(forma, "oDCpocetb"));
                Assert.True(!Vidno(forma, "oDCpocet") && Vidno(forma, "oDCpokuty"));
                Assert.Equal("sadzba za liter", Text(forma, "oDCtxtSadzbaLiter"));
                // From 2024 the relief is subtracted: 49 − 15 = 34.
                Assert.Equal(34, Dan(forma, "NADOBA", 0, "", "", poceta: 2, ulava: 15));
            });
        }
    }
}
