using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;
using static DANZNEH.Tests.Program;
using W_OdpadyJalvizo = RalviLor.W_OdpadyJalvizo;

namespace DANZNEH.Tests
{
    /// <summary>The waste fee window W_OdpadyJalvizo (G_VERSION Jalvizo), opened from the shell's menu on the rows 986001-986009.</summary>
    public class OdpadyJalvizoTests
    {
        /// <summary>
        /// Print output goes here; the print test reads ODPADY{Rok}.txt from this folder.
        /// </summary>
        static readonly string Tlac = Path.Combine(Path.GetTempPath(), "danzneh-jalvizo");
        /// <summary>
        /// Limits both the selection and the cleanup to this test's payer numbers.
        /// </summary>
        const string Kde = "rodcis between 986001 and 986009";
        const int Ano = VO.TextBox.BOXREPLYYES, Nie = VO.TextBox.BOXREPLYNO;

        /// <summary>A household (category 2, all year) and a firm (category 1, 2 units, all year, tax typed 10).</summary>
        static void Vloz()
        {
            // Clears the previous run's rows, including member-list rows owned by tmst 't98600…'.
            Sql($"delete from dbo.odpady_zoznam{Rok} where vla_tmst like 't98600%'; delete from dbo.odpady{Rok} where {Kde}; delete from dbo.zurnal where {Kde}; delete from dbo.evidpopl where {Kde}");
            // korekcia is stored as the text '.F.'. The firm's typed tax is 10, while its
            // full-year amount in the fee tests is 60, so recalculation has a change to journal.
            Sql($"insert into dbo.odpady{Rok}(tmst,rodcis,rodcis1,priezvisko,ks,typ_odpad,pocet,od1,do1,p_dan,spolu,pozn,korekcia) values "
              + $"('t986001',986001,1,'Jalvová','02','2OSOBA',1,'01.01.{Rok}','31.12.{Rok}',20,20,'b','.F.'),"
              + $"('t986002',986002,1,'Jalvický','02','1FIRMA',2,'01.01.{Rok}','31.12.{Rok}',10,10,'a','.F.')");
        }

        /// <summary>
        /// Extra settings are appended after the defaults. The new-record test passes an empty
        /// UnicavoFilter this way.
        /// </summary>
        static void Spust(Action inside, params string[] nastavenia)
        {
            try
            {
                Spusti(inside, new[] { "G_VERSION = Jalvizo", "UnicavoFilter = " + Kde, "SQL_BYORDER = rodcis", "G_TEMP_TLAC = " + Tlac, "G_DBUHRADY = uhrady",
                    "G_A_POPIS = 1FIRMA,2OSOBA,4NADOBA", "G_A_PARAM1 = 0.1,0.05,2", "G_A_PODN = 30,0,0" }.Concat(nastavenia).ToArray());
            }
            finally
            {
                // Static fields would carry the filter and order into the next test.
                Global.Functions.UnicavoFilter = Global.Functions.SQL_BYORDER = "";
                // Windows left open would be picked up by the OpenForms lookups of the next test.
                foreach (Form f in Application.OpenForms.OfType<W_OdpadyJalvizo>().ToList()) f.Close();
            }
        }

        static W_OdpadyJalvizo Otvor()
        {
            Poplatok("Poplatky > Odpady");
            return (W_OdpadyJalvizo)Global.Functions.oAktualneOkno;
        }

        static W_OdpadyJalvizo Forma(W_OdpadyJalvizo okno)
        {
            okno.Rôzne_Oprava();
            // This window's edit form has exactly this caption.
            return Application.OpenForms.OfType<W_OdpadyJalvizo>().Last(w => w.Caption == "[Odpady-oprava]");
        }

        /// <summary>
        /// The household's expected tax depends on the year's length: 0.05 × 365 = 18.25, or 0.05 ×
        /// 366 = 18.30.
        /// </summary>
        static int DniRoka => DateTime.IsLeapYear(Rok) ? 366 : 365;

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
                okno.Rôzne_Koniec_súboru();
                Assert.Contains("Veta:2/2", okno.Caption);
                Assert.Equal("Jalvický", Text(okno, "oDCPRIEZVISKO"));
                okno.Rôzne_Späť();
                Assert.Equal("Jalvová", Text(okno, "oDCPRIEZVISKO"));
                okno.Rôzne_Dopredu();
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
                Assert.False(Ovladac(forma, "oDCpocet").ReadOnly);
                // PreValidate recalculates even without an edit. The household's typed 20 becomes
                // the daily amount for the whole year.
                forma.PreValidate();
                forma.OK();
                Assert.True(forma.IsDisposed);
            });
            // Formatted with the invariant culture so the decimal point matches the text SQL
            // returns.
            string dan = (0.05 * DniRoka).ToString("0.00", System.Globalization.CultureInfo.InvariantCulture);
            Assert.Equal($"{dan} {dan} 0.0500", Hodnota($"select p_dan||' '||spolu||' '||sadzba from dbo.odpady{Rok} where rodcis=986001"));
            Assert.Equal($"{dan}/20.00", Hodnota("select nova||'/'||stara from dbo.zurnal where rodcis=986001 and akcia='U'"));
        }

        [Fact]
        public void CancelAfterAChangeAsksAndOnYesLeavesTheRowAsItWas()
        {
            Vloz();
            Spust(() =>
            {
                var forma = Forma(Otvor());
                // The recalculation in PreValidate counts as a change, so cancelling asks.
                forma.PreValidate();
                Odpovede(Nie);
                forma.Opustiť();
                Assert.False(forma.IsDisposed);
                Odpovede(Ano);
                forma.Opustiť();
                Assert.True(forma.IsDisposed);
            });
            Assert.Equal(20m, Hodnota($"select p_dan from dbo.odpady{Rok} where rodcis=986001"));
        }

        [Fact]
        public void NewRecordWithoutAFilterIsMadeForThePayerAskedForAndOpensInTheEditForm()
        {
            Vloz();
            Sql("insert into dbo.evidpopl(rodcis,priezvisko,prav,ulica) values(986005,'Jalvová','.F.','Hlavná 1')");
            Spust(() =>
            {
                Odpovede("986005");
                // With the empty filter the window opens unfiltered, and the queued answer names
                // the payer to create.
                Otvor().Rôzne_Nová_veta();
                var forma = Application.OpenForms.OfType<W_OdpadyJalvizo>().Last(w => w.Caption == "[Odpady-oprava]");
                Assert.Equal("Jalvová", Text(forma, "oDCPRIEZVISKO"));
            }, "UnicavoFilter =");
            Assert.Equal("Jalvová Hlavná 1", Hodnota($"select priezvisko||' '||ulica from dbo.odpady{Rok} where rodcis=986005"));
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
                // Delete reopens the window, so the current window is read again.
                Assert.Single(((W_OdpadyJalvizo)Global.Functions.oAktualneOkno).Browser.Grid.Rows.Cast<DataGridViewRow>());
            });
            Assert.Equal(0L, Hodnota($"select count(*) from dbo.odpady{Rok} where rodcis=986001"));
            Assert.Equal(20m, Hodnota("select stara from dbo.zurnal where rodcis=986001 and akcia='V'"));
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
            Assert.Equal("b kópia zaznamu VS1=1", Hodnota($"select pozn from dbo.odpady{Rok} where rodcis=986001 and rodcis1=2"));
        }

        [Fact]
        public void TheMemberListAddsAndDeletesThePersonsOfTheRow()
        {
            Vloz();
            Spust(() =>
            {
                var forma = Forma(Otvor());
                var zoznam = (System.Windows.Forms.ListView)Ovladac(forma, "RecordList").Ctl;
                Ovladac(forma, "Surname").Value = "Jalvová";
                Ovladac(forma, "oDCmeno1").Value = "Eva";
                ((Button)Ovladac(forma, "oCCbtnPridat").Ctl).PerformClick();
                // Column 1 of the member list shows the surname.
                Assert.Equal("Jalvová", zoznam.Items.Cast<ListViewItem>().Single().SubItems[1].Text);
                Assert.Equal("Eva", Hodnota($"select meno from dbo.odpady_zoznam{Rok} where vla_tmst='t986001'"));
                zoznam.Items[0].Selected = true;
                Odpovede(Ano);
                forma.btnVymazat();
                Assert.Empty(zoznam.Items);
            });
            Assert.Equal(0L, Hodnota($"select count(*) from dbo.odpady_zoznam{Rok} where vla_tmst='t986001'"));
        }

        [Fact]
        public void FillWritesATextWithAnApostropheIntoTheFocusedColumnOfTheSelection()
        {
            Vloz();
            Spust(() =>
            {
                var okno = Otvor();
                Na(okno, 0, "pozn");
                // The value contains an apostrophe; it must reach the table intact. The "yes"
                // confirms writing it into both selected rows.
                Odpovede("O'Neil", Ano);
                okno.Rôzne_Vyplň();
                Assert.Equal(2, ((W_OdpadyJalvizo)Global.Functions.oAktualneOkno).Browser.Grid.Rows.Count);
            });
            // The apostrophe is doubled in the SQL literal of this check.
            Assert.Equal(2L, Hodnota($"select count(*) from dbo.odpady{Rok} where {Kde} and pozn='O''Neil'"));
        }

        [Fact]
        public void SumShowsTheTotalOfTheFocusedColumnOfTheSelection()
        {
            Vloz();
            Spust(() =>
            {
                var okno = Otvor();
                Na(okno, 0, "p_dan");
                okno._Suma();
                // The focused column p_dan of the two rows sums to 20 + 10 = 30.
                Assert.Contains(VO.TextBox.Shown, t => t.Contains("30"));
            });
        }

        [Fact]
        public void RecalculationSavesTheChangedTaxesAndJournalsThemAndCheckOnlySavesNothing()
        {
            Vloz();
            Spust(() =>
            {
                Odpovede(Ano);
                // The check alone leaves the firm's typed 10 in place.
                Otvor().Užívateľ__2();
                Assert.Equal(10m, Hodnota($"select p_dan from dbo.odpady{Rok} where rodcis=986002"));
                Odpovede(Ano);
                ((W_OdpadyJalvizo)Global.Functions.oAktualneOkno).Užívateľ__1();
            });
            // The recalculation then saves the full-year 60 and journals 60.00/10.00.
            Assert.Equal(60m, Hodnota($"select p_dan from dbo.odpady{Rok} where rodcis=986002"));
            Assert.Equal("60.00/10.00", Hodnota("select nova||'/'||stara from dbo.zurnal where rodcis=986002 and akcia='U'"));
        }

        [Fact]
        public void SortSearchContinueAndFilterWorkOnTheFocusedColumn()
        {
            Vloz();
            Spust(() =>
            {
                var okno = Otvor();
                Na(okno, 0, "pozn");
                okno._Index();
                okno = (W_OdpadyJalvizo)Global.Functions.oAktualneOkno;
                Assert.Equal("Jalvický", Text(okno, "oDCPRIEZVISKO"));
                Na(okno, 0, "priezvisko");
                Odpovede("Jalvo");
                okno._Hľadaj();
                Assert.Equal("Jalvová", Text(okno, "oDCPRIEZVISKO"));
                okno.Rôzne_Začiatok_súboru();
                okno._Pokračuj();
                Assert.Equal("Jalvová", Text(okno, "oDCPRIEZVISKO"));
                Odpovede("Jalvi");
                okno._Filter();
                Assert.Equal("Jalvický", ((W_OdpadyJalvizo)Global.Functions.oAktualneOkno).Browser.Grid.Rows.Cast<DataGridViewRow>().Single().Cells["priezvisko"].Value);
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
            });
            Assert.Contains("Jalvický", File.ReadAllText(Path.Combine(Tlac, "ODPADY" + Rok + ".txt")));
        }

        /// <summary>Sets the form's fields and recalculates; the tax (p_dan).</summary>
        static double Dan(W_OdpadyJalvizo forma, string typ, double pocet, string od, string dO, string nadoba = "", int kont = 0, double pokuty = 0, double ulava = 0, bool korekcia = false)
        {
            // Every field is set on each call so the previous call's values do not carry over.
            foreach (var (meno, hodnota) in new (string, ObvaRo.__Usual)[] { ("oDCtyp_odpad", typ), ("oDCpocet", pocet), ("FromDate", od), ("ToDate", dO), ("ContainerType", nadoba),
                ("oDCstolicky", kont), ("oDCpokuty", pokuty), ("oDCulava", ulava), ("oDCkorekcia", korekcia), ("oDCpoplatok", 55), ("oDCpoplnadoba", 0), ("oDCuhrp_dan", 0) })
                Ovladac(forma, meno).Value = hodnota;
            return (double)forma.PrepocetDane();
        }

        [Fact]
        public void FirmsPayTheYearlyAmountForAWholeYearElseTheDailyRateAndHouseholdsAndContainersTheirRates()
        {
            Vloz();
            Spust(() =>
            {
                var forma = Forma(Otvor());
                Assert.Equal(60, Dan(forma, "1FIRMA", 2, "01.01." + Rok, "31.12." + Rok));
                // The same firm over 10 days pays 2 instead of 60.
                Assert.Equal(2, Dan(forma, "1FIRMA", 2, "01.01." + Rok, "10.01." + Rok));
                Assert.Equal(0.5, Dan(forma, "2OSOBA", 5, "01.01." + Rok, "10.01." + Rok));
                // After a 2OSOBA calculation the count box is hidden.
                Assert.False(Ovladac(forma, "oDCpocet").Ctl.Visible);
                Assert.Equal(960, Dan(forma, "4NADOBA", 2, "", "", "120 l", 2));
                // After a 4NADOBA calculation the container count box is shown.
                Assert.True(Ovladac(forma, "oDCstolicky").Ctl.Visible);
                // pokuty 25 takes 25 % off: 60 becomes 45.
                Assert.Equal(45, Dan(forma, "1FIRMA", 2, "01.01." + Rok, "31.12." + Rok, pokuty: 25));
                // A relief of 100 is refused with a message, and the tax stays 60.
                Assert.Equal(60, Dan(forma, "1FIRMA", 2, "01.01." + Rok, "31.12." + Rok, ulava: 100));
                Assert.Contains(VO.TextBox.Shown, t => t.Contains("nesmie byť väčšia"));
                Assert.Equal(55, Dan(forma, "1FIRMA", 2, "", "", korekcia: true));
                // An unknown kind is replaced by 1FIRMA and charged as a firm, not rejected.
                Assert.Equal(60, Dan(forma, "KAMENE", 2, "01.01." + Rok, "31.12." + Rok));
                Assert.Equal("1FIRMA", Text(forma, "oDCtyp_odpad"));
            });
        }
    }
}
