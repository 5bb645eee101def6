using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;
using static DANZNEH.Tests.Program;

namespace DANZNEH.Tests
{
    /// <summary>The waste fee window W_OdpadyIxrelia (G_VERSION Ixrelia), opened from the shell's menu on the rows 985001-985009.</summary>
    public class OdpadyIxreliaTests
    {
        /// <summary>
        /// Print output goes here; the tests read zostava.txt and ODPADY{Rok}.txt back from this
        /// folder.
        /// </summary>
        static readonly string Tlac = Path.Combine(Path.GetTempPath(), "danzneh-ixrelia");
        /// <summary>
        /// Limits both the window's selection and the cleanup to this test's own range of payer
        /// numbers.
        /// </summary>
        const string Kde = "rodcis between 985001 and 985009";
        const int Ano = VO.TextBox.BOXREPLYYES, Nie = VO.TextBox.BOXREPLYNO;

        /// <summary>The test's rows: a household (2 persons, all year, tax 20) and a firm (3 pieces, tax 30).</summary>
        static void Vloz()
        {
            // Clears the previous run's rows first, so each test starts from the same two rows.
            // The member-list rows are matched by their owner's tmst 't98500…'.
            Sql($"delete from dbo.odpady_zoznam{Rok} where vla_tmst like 't98500%'; delete from dbo.odpady{Rok} where {Kde}; delete from dbo.zurnal where {Kde}; delete from dbo.evidpopl where {Kde}");
            // The household is OSOBA, count 2, all year, tax 20. The firm is KUS, count 3, no
            // dates, tax 30. The recalculation test expects only the household's tax to move (to
            // 30).
            Sql($"insert into dbo.odpady{Rok}(tmst,rodcis,rodcis1,priezvisko,ks,typ_odpad,druh,pocet,od1,do1,p_dan,spolu,pozn) values "
              + $"('t985001',985001,1,'Ixarová','02','OSOBA','a0',2,'01.01.{Rok}','31.12.{Rok}',20,20,'b'),('t985002',985002,1,'Ixrel','02','KUS','c0',3,'','',30,30,'a')");
        }

        /// <summary>
        /// The extra settings are appended after the defaults. The new-record test passes an empty
        /// UnicavoFilter this way.
        /// </summary>
        static void Spust(Action inside, params string[] nastavenia)
        {
            try
            {
                Spusti(inside, new[] { "G_VERSION = Ixrelia", "UnicavoFilter = " + Kde, "SQL_BYORDER = rodcis", "G_TEMP_TLAC = " + Tlac, "G_A_POPIS = OSOBA,KUS,NADOBA,DNI,FIRMA",
                    "G_A_DRUH = a0,c0,d0,e0,f0", "G_A_ZAKL = 0.05,10,2,0.1,0", "G_A_PARAM1 = 0,0,0,0,0", "G_A_PARAM2 = 15,0,0,0,0" }.Concat(nastavenia).ToArray());
            }
            finally
            {
                // These Global.Functions fields are static and would carry the filter and order
                // into the next test.
                Global.Functions.UnicavoFilter = Global.Functions.SQL_BYORDER = "";
            }
        }

        static W_OdpadyIxrelia Otvor()
        {
            Poplatok("Poplatky > Odpady");
            return (W_OdpadyIxrelia)Global.Functions.oAktualneOkno;
        }

        static W_OdpadyIxrelia Forma(W_OdpadyIxrelia okno)
        {
            okno.Rôzne_Oprava();
            // This window's caption only starts with the prefix. Last takes the most recently
            // opened edit form.
            return Application.OpenForms.OfType<W_OdpadyIxrelia>().Last(w => w.Caption.StartsWith("[Odpady-oprava]"));
        }

        /// <summary>
        /// Sort and filter replace the current window, so callers read this again rather than
        /// keeping the old reference.
        /// </summary>
        static W_OdpadyIxrelia Aktualne => (W_OdpadyIxrelia)Global.Functions.oAktualneOkno;

        [Fact]
        public void MenuOpensTheRowsDoubleClickSwitchesTheViewAndTheEditFormSteps()
        {
            Vloz();
            Spust(() =>
            {
                var okno = Otvor();
                // The filter leaves exactly the two inserted rows.
                Assert.Equal(2, okno.Browser.Grid.Rows.Count);
                // Double click toggles between the form view and the browse view.
                okno.MouseButtonDoubleClick();
                Assert.Equal("FORMVIEW", okno.CurrentView.Name);
                okno.MouseButtonDoubleClick();
                Assert.Equal("BROWSEVIEW", okno.CurrentView.Name);
                var forma = Forma(okno);
                Assert.Equal("Ixarová", Text(forma, "SurnameBox"));
                forma._Dopredu();
                Assert.Equal("Ixrel", Text(forma, "SurnameBox"));
                // The window's caption shows the current position as "Veta:n/total".
                Assert.Contains("Veta:2/2", okno.Caption);
                forma._Späť();
                Assert.Equal("Ixarová", Text(forma, "SurnameBox"));
            });
        }

        [Fact]
        public void EditRecalculatesAndOkSavesTheRowTheEDeskColumnsAndJournalsNewAndOldTax()
        {
            Vloz();
            Spust(() =>
            {
                var forma = Forma(Otvor());
                Ovladac(forma, "oDCpocet").Value = 3;
                Ovladac(forma, "oDCtyp_ws").Value = "016";
                // PreValidate recalculates the tax. With count 3, the household's 20 becomes 45.
                forma.PreValidate();
                Assert.Equal("45", Text(forma, "TaxBox"));
                forma.OK();
                Assert.True(forma.IsDisposed);
            });
            // Numeric columns concatenate with two decimals, so 3 reads "3.00".
            Assert.Equal("3.00 45.00 45.00 016", Hodnota($"select pocet||' '||p_dan||' '||spolu||' '||typ_ws from dbo.odpady{Rok} where rodcis=985001"));
            // An update writes journal action 'U' holding the new and the old tax.
            Assert.Equal("45.00/20.00", Hodnota("select nova||'/'||stara from dbo.zurnal where rodcis=985001 and akcia='U'"));
        }

        [Fact]
        public void CancelAfterAChangeAsksAndOnYesLeavesTheRow()
        {
            Vloz();
            Spust(() =>
            {
                var forma = Forma(Otvor());
                Ovladac(forma, "oDCpocet").Value = 5;
                forma.PreValidate();
                // A "no" keeps the form open with the change pending. A "yes" closes it without
                // saving, so p_dan stays 20.
                Odpovede(Nie);
                forma.Opustiť();
                Assert.False(forma.IsDisposed);
                Odpovede(Ano);
                forma.Opustiť();
                Assert.True(forma.IsDisposed);
            });
            Assert.Equal(20m, Hodnota($"select p_dan from dbo.odpady{Rok} where rodcis=985001"));
        }

        [Fact]
        public void NewRecordIsMadeForThePayerAskedForAndOpensInTheEditForm()
        {
            Vloz();
            Sql("insert into dbo.evidpopl(rodcis,priezvisko,prav,ulica) values(985005,'Ixová','.F.','Hlavná 1')");
            // The new row's rodcis1 is expected to be one above the largest rodcis1 in the whole
            // table, not only the payer's. It is read before the window opens.
            long nMax = Convert.ToInt64(Hodnota($"select max(rodcis1) from dbo.odpady{Rok}")) + 1;
            Spust(() =>
            {
                // The queued answer is the payer number asked for. The surname and street come
                // from its evidpopl row.
                Odpovede("985005");
                Otvor().Rôzne_Nová_veta();
                Assert.Equal("Ixová", Text(Application.OpenForms.OfType<W_OdpadyIxrelia>().Last(w => w.Caption.StartsWith("[Odpady-oprava]")), "SurnameBox"));
            }, "UnicavoFilter =");
            Assert.Equal($"Ixová Hlavná 1 {nMax}", Hodnota($"select priezvisko||' '||ulica||' '||rodcis1 from dbo.odpady{Rok} where rodcis=985005"));
        }

        [Fact]
        public void DeleteRemovesTheCurrentRowAndJournalsItsTax()
        {
            Vloz();
            Spust(() =>
            {
                // Confirms the delete; the browser is left with the firm's row only.
                Odpovede(Ano);
                Otvor().Rôzne_Vymaž_vetu();
                Assert.Single(Aktualne.Browser.Grid.Rows.Cast<DataGridViewRow>());
            });
            Assert.Equal(0L, Hodnota($"select count(*) from dbo.odpady{Rok} where rodcis=985001"));
            // A delete writes journal action 'V' holding the removed tax as the old value.
            Assert.Equal(20m, Hodnota("select stara from dbo.zurnal where rodcis=985001 and akcia='V'"));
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
            // The copy gets rodcis1 2, and its note gets the source sub-number appended to the
            // original note 'b'.
            Assert.Equal("b kópia zaznamu VS1=1", Hodnota($"select pozn from dbo.odpady{Rok} where rodcis=985001 and rodcis1=2"));
        }

        [Fact]
        public void TheMemberListAddsEditsAndDeletesThePersonsOfTheRow()
        {
            Vloz();
            Spust(() =>
            {
                var forma = Forma(Otvor());
                var zoznam = (System.Windows.Forms.ListView)Ovladac(forma, "oDCZoznamView").Ctl;
                Ovladac(forma, "oDCpriezv1").Value = "Ixarová";
                ((Button)Ovladac(forma, "oCCbtnPridat").Ctl).PerformClick();
                zoznam.Items[0].Selected = true;
                // Editing acts on the selected list item, so the item is selected first.
                forma.btnUpravit();
                Ovladac(forma, "oDCmeno1").Value = "Eva";
                forma.btnOK();
                Assert.Equal("Eva", Hodnota($"select meno from dbo.odpady_zoznam{Rok} where vla_tmst='t985001'"));
                zoznam.Items[0].Selected = true;
                // Confirms the delete of the selected person.
                Odpovede(Ano);
                forma.btnVymazat();
                Assert.Empty(zoznam.Items);
            });
            Assert.Equal(0L, Hodnota($"select count(*) from dbo.odpady_zoznam{Rok} where vla_tmst='t985001'"));
        }

        [Fact]
        public void UpdateFromTheCorrectionFormRebuildsTheListAndTheSurnameFilterFindsTheRow()
        {
            Vloz();
            // A resident at the row's street, number, sup. number and flat is needed for the
            // rebuild to find anyone. The row's address is set to match, and the resident is
            // cleared first so reruns do not duplicate it.
            Sql("delete from dbo.evidobyv where rodcis='9850019999'; insert into dbo.evidobyv(rodcis,pobyt,priezvisko,meno,datum_nar,trv_ulica,trv_cislo_or,trv_cislo_or1,trv_cislo_sup,trv_cislo_bytu) "
              + $"values('9850019999','T','Ixarová','Mária','01.02.1990','Ixrelská',12,'',5,'0'); update dbo.odpady{Rok} set ulica='Ixrelská 12',supcis='5',cbytu='0' where rodcis=985001");
            Spust(() =>
            {
                var okno = Otvor();
                okno.Rôzne_Obraz();
                okno.btnAktualizuj1();
                // The resident list is titled with the row's street and number and names the
                // resident.
                Assert.Contains(VO.TextBox.Shown, t => t.StartsWith("Zoznam s pobytom na ulici Ixrelská 12") && t.Contains("Ixarová"));
                var forma = Forma(okno);
                Odpovede(Ano);
                // The "yes" confirms rebuilding the member list from the resident register. The
                // rebuilt person gets zapocitaj 'A'.
                forma.btnAktualizuj();
                // The surname filter matches by prefix: "Ixar" finds "Ixarová" only.
                Ovladac(forma, "oDCpriezv1").Value = "Ixar";
                forma.btnFilter();
                Assert.Equal("Ixarová", Aktualne.Browser.Grid.Rows.Cast<DataGridViewRow>().Single().Cells["priezvisko"].Value);
            });
            Assert.Equal("Mária A", Hodnota($"select meno||' '||zapocitaj from dbo.odpady_zoznam{Rok} where vla_tmst='t985001'"));
        }

        [Fact]
        public void RecalculationSavesTheChangedRowsJournalsThemAndListsThem()
        {
            Vloz();
            Spust(() =>
            {
                // Two prompts follow; the first is answered yes, the second no.
                Odpovede(Ano, Nie);
                Otvor().Užívateľ__1();
            });
            // string_agg returning a single pair shows that only the household's row changed. The
            // firm's 30 already matched.
            Assert.Equal("30.00/20.00", Hodnota($"select string_agg(nova||'/'||stara, ',') from dbo.zurnal where {Kde}"));
            Assert.Equal(30m, Hodnota($"select p_dan from dbo.odpady{Rok} where rodcis=985001"));
            Assert.Contains("985001", File.ReadAllText(Path.Combine(Tlac, "zostava.txt")));
        }

        [Fact]
        public void CheckOnlyListsTheChangedTaxesUnderItsTitleAndSavesNothing()
        {
            Vloz();
            Spust(() =>
            {
                Odpovede(Ano);
                Otvor().Užívateľ__2();
            });
            // The check leaves p_dan at 20 and writes no journal rows; only the listing with its
            // title is produced.
            Assert.Equal(20m, Hodnota($"select p_dan from dbo.odpady{Rok} where rodcis=985001"));
            Assert.Equal(0L, Hodnota($"select count(*) from dbo.zurnal where {Kde}"));
            Assert.StartsWith("ODPADY" + Rok + "- celkový prepočet", File.ReadAllText(Path.Combine(Tlac, "zostava.txt")));
        }

        [Fact]
        public void SortSearchFilterPrintAndReturnWorkOnTheFocusedColumn()
        {
            Vloz();
            Spust(() =>
            {
                var okno = Otvor();
                // Focuses row 0, column pozn. Sorting on it puts note 'a' (Ixrel) before 'b'.
                Na(okno, 0, "pozn");
                okno._Index();
                okno = Aktualne;
                Assert.Equal("Ixrel", okno.Browser.Grid.Rows[0].Cells["priezvisko"].Value);
                Na(okno, 0, "priezvisko");
                // The search matches the typed prefix in the focused column. Continue finds no
                // other match and stays on the same row.
                Odpovede("Ixa");
                okno._Hľadaj();
                Assert.Equal("Ixarová", Text(okno, "SurnameBox"));
                okno._Pokračuj();
                Assert.Equal("Ixarová", Text(okno, "SurnameBox"));
                // The filter keeps only surnames starting with "Ixr", so the print holds Ixrel.
                Odpovede("Ixr");
                okno._Filter();
                okno = Aktualne;
                Assert.Single(okno.Browser.Grid.Rows.Cast<DataGridViewRow>());
                okno._Tlač();
                okno._Návrat();
                Assert.True(okno.IsDisposed);
            });
            Assert.Contains("Ixrel", File.ReadAllText(Path.Combine(Tlac, "ODPADY" + Rok + ".txt")));
        }

        /// <summary>Sets the edit form's fields and recalculates; the fee (p_dan).</summary>
        static double Dan(W_OdpadyIxrelia forma, string typ, double pocet, string od = "", string dO = "", double pokuty = 0, double pocetb = 0, int kont = 0,
            string nadoba = "", bool korekcia = false)
        {
            // Every field is set on each call, including the fixed ones. Values from the previous
            // call on the same form would otherwise leak into the result.
            foreach (var (meno, hodnota) in new (string, ObvaRo.__Usual)[] { ("oDCtyp_odpad", typ), ("oDCpocet", pocet), ("ValidFromBox", od), ("ValidToBox", dO),
                ("oDCpokuty", pokuty), ("oDCpocetb", pocetb), ("oDCstolicky", kont), ("ContainerTypeBox", nadoba), ("oDCkorekcia", korekcia), ("oDCpoplatok", 55),
                ("RateBox", 2), ("QuantityBox", 1), ("BedCapacityBox", 3), ("oDCulava", 0), ("oDCpoplnadoba", 0), ("oDCpopluloz", 0) })
                Ovladac(forma, meno).Value = hodnota;
            // PrepocetDane returns the new tax.
            return (double)forma.PrepocetDane();
        }

        [Fact]
        public void TheFeeFollowsTheKindOfTheWasteType()
        {
            Vloz();
            Spust(() =>
            {
                var forma = Forma(Otvor());
                Assert.Equal(30, Dan(forma, "OSOBA", 2, "01.01." + Rok, "31.12." + Rok));
                // The same household over only 10 days pays 1 instead of 30.
                Assert.Equal(1, Dan(forma, "OSOBA", 2, "01.01." + Rok, "10.01." + Rok));
                Assert.Equal(30, Dan(forma, "KUS", 3));
                // pokuty 40 takes 40 % off: 30 becomes 18.
                Assert.Equal(18, Dan(forma, "KUS", 3, pokuty: 40));
                Assert.Equal(42, Dan(forma, "KUS", 3, kont: 3));
                Assert.Equal(20, Dan(forma, "NADOBA", 2, pocetb: 5));
                Assert.Equal(2, Dan(forma, "DNI", 2, "01.01." + Rok, "10.01." + Rok));
                Assert.Equal(480, Dan(forma, "FIRMA", 2, nadoba: "120", kont: 1));
                // With korekcia the typed fee oDCpoplatok (55) is taken as it is.
                Assert.Equal(55, Dan(forma, "KUS", 3, korekcia: true));
                // A kind missing from G_A_POPIS gives -1.
                Assert.Equal(-1, Dan(forma, "KAMENE", 1));
            });
        }
    }
}
