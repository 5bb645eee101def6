using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using ObvaRo;
using Xunit;
using static DANZNEH.Tests.Program;

namespace DANZNEH.Tests
{
    /// <summary>The contracts window ContractWindow, opened from the shell's menu over the rows 940001-940009.</summary>
    public class ContractTests
    {
        /// <summary>
        /// Both tables carry the year suffix Rok; if missing they are created with the layout of
        /// the 2026 tables, so the tests run for any Rok.
        /// </summary>
        static readonly string Tabulka = "dbo.zmluvy" + Rok, Dodatky = "dbo.zml_dodatky" + Rok;
        /// <summary>
        /// These settings limit the window to the seeded rows 940001-940009, ordered by payer and
        /// number, so row positions and counts in the grid stay fixed.
        /// </summary>
        static readonly string[] Vyber = { "UnicavoFilter = rodcis between 940001 and 940009", "SQL_BYORDER = rodcis,rodcis1", "G_DBESKRATKA = e_skratka2026", "G_DBUHRADY = uhrady" + Rok };

        static void Vloz()
        {
            // Seed rows are deleted before they are inserted, so every test starts from the same
            // three contracts. 940001 is stored with p_dan 150 although 100 × 2 = 200, which gives
            // recalculation and check one difference to find. 940002 matches (10 × 1 = 10), and
            // 940003 is all zero. 940005 is a registered payer with no contract.
            Sql($"create table if not exists {Tabulka} (like dbo.zmluvy2026 including defaults); create table if not exists {Dodatky} (like dbo.zml_dodatky2026 including defaults);"
              + $"delete from {Tabulka} where rodcis between 940001 and 940009; delete from {Dodatky} where evc between 940001 and 940009;"
              + "delete from dbo.zurnal where rodcis between 940001 and 940009; delete from dbo.ciszml where druh in ('Z1','Z2');"
              + "delete from dbo.evidpopl where rodcis in (940002,940005); delete from dbo.e_skratka2026 where rodcis=940005;"
              + $"insert into {Tabulka}(tmst,rodcis,rodcis1,priezvisko,ks,prav,vymera,sadzba,p_dan,uhrp_dan,dat_podpis,perc2) values"
              + "('t940001',940001,1,'Horák','02','.T.',100,2,150,50,'01.02.2026',150),('t940002',940002,1,'Malý','02','.F.',10,1,10,0,'',100),"
              + "('t940003',940003,1,'Nový','02','.F.',0,0,0,0,'',0);"
              + $"insert into {Dodatky}(tmst,evc,rodcis1,dodatok) values ('01 Jan 2026 10:00:00:001',940001,1,'Nie'),('01 Jan 2026 10:00:00:002',940003,1,'Áno');"
              + "insert into dbo.ciszml values ('Z1','Nájom pozemku'),('Z2','Vecné bremeno');"
              + "insert into dbo.evidpopl(tmst,rodcis,priezvisko,prav) values ('e940005',940005,'Veľký','.T.'),('e940002',940002,'Malý','.F.'); insert into dbo.e_skratka2026 values (940005,'02',0);");
        }

        /// <summary>Runs the program over the rows 940001-940009; the filter and order set for it are cleared after.</summary>
        static void SpustiVyber(Action inside, params string[] dalsie)
        {
            // The filter and order are globals, so they are cleared even when the body throws;
            // otherwise they would leak into the next test.
            try { Spusti(inside, Vyber.Concat(dalsie).ToArray()); }
            finally { Global.Functions.UnicavoFilter = Global.Functions.SQL_BYORDER = ""; }
        }

        static ContractWindow Otvor(int rodcis = 940001)
        {
            Poplatok("Poplatky > Zmluvy");
            var okno = (ContractWindow)Global.Functions.oAktualneOkno;
            var grid = okno.Browser.Grid;
            // First throws when the contract is not in the grid, so a missing seed row fails here
            // rather than in a later assertion.
            grid.CurrentCell = grid.Rows.Cast<DataGridViewRow>().First(r => r.Cells["rodcis"].Value.ToString() == rodcis.ToString()).Cells[0];
            return okno;
        }

        static ContractWindow Oprava(ContractWindow okno)
        {
            okno.Rôzne_Oprava();
            // Single fails when there is no edit form or more than one, so each test sees exactly
            // one form owned by the shell.
            return Application.OpenForms.OfType<ContractWindow>().Single(w => w.Caption == "[Zmluvy-oprava]" && w.Owner == Global.Functions.oShellOkno);
        }


        /// <summary>
        /// Yields null when no row matches, which the delete test relies on.
        /// </summary>
        static object Pole(string stlpec, int rodcis) => Hodnota($"select {stlpec} from {Tabulka} where rodcis={rodcis}");

        [Fact]
        public void MenuOpensTheListAndItsNavigationAndDoubleClickMoveOverTheContracts()
        {
            Vloz();
            SpustiVyber(() =>
            {
                var okno = Otvor();
                Assert.Equal("BROWSEVIEW", okno.CurrentView.Name);
                Assert.Equal(3, okno.Browser.Grid.Rows.Count);
                okno.MouseButtonDoubleClick();
                Assert.Equal("FORMVIEW", okno.CurrentView.Name);
                Assert.Equal("Horák", Ovladac(okno, "oDCPRIEZVISKO").TextValue.ToString());
                // Going to the end and back twice leaves the window on record 1, and Dopredu then
                // moves it to record 2 (Malý).
                okno.Rôzne_Koniec_súboru();
                Assert.StartsWith("[Zmluvy]  Veta:3/3", okno.Caption);
                okno.Rôzne_Späť();
                okno.Rôzne_Späť();
                Assert.Equal("Horák", Ovladac(okno, "oDCPRIEZVISKO").TextValue.ToString());
                okno.Rôzne_Dopredu();
                var forma = Oprava(okno);
                Assert.Equal("Malý", Ovladac(forma, "oDCPRIEZVISKO").TextValue.ToString());
                Ovladac(forma, "oDCVymera").Value = 30.0;
                // The new area has to pass validation before the move; moving on saves the row, so
                // p_dan is 30 × sadzba 1 = 30 while the form already shows the next contract.
                forma.PreValidate();
                forma._Dopredu();
                Assert.Equal("Nový", Ovladac(forma, "oDCPRIEZVISKO").TextValue.ToString());
                Assert.Equal(30m, Pole("p_dan", 940002));
                forma._Späť();
                Assert.Equal("Malý", Ovladac(forma, "oDCPRIEZVISKO").TextValue.ToString());
            });
        }

        [Fact]
        public void NewContractOfAnUnfilteredListGetsTheChosenPayerAndTheNextNumberAndOpensForEditing()
        {
            Vloz();
            // The list here is unfiltered, so the next number comes from the maximum over the
            // whole table and is read before the program runs.
            long nMax = Convert.ToInt64(Hodnota($"select max(rodcis1) from {Tabulka}")) + 1;
            Spusti(() =>
            {
                // Answers the payer prompt with a payer that exists in evidpopl.
                VO.TextBox.Answers.Enqueue("940002");
                Otvor(940002).Rôzne_Nová_veta();
                Assert.Equal(nMax, (long)Ovladac(Application.OpenForms.OfType<ContractWindow>().Single(w => w.Caption == "[Zmluvy-oprava]" && w.Owner == Global.Functions.oShellOkno), "oDCRODCIS1").Value);
            });
            Assert.Equal(1L, Hodnota($"select count(*) from {Tabulka} where rodcis=940002 and rodcis1={nMax} and priezvisko='Malý' and ks='02'"));
            Assert.Equal(1L, Hodnota("select count(*) from dbo.zurnal where rodcis=940002 and akcia='N'"));
        }

        [Fact]
        public void NewContractOfAnUnknownPayerWritesNothingAndOpensNoForm()
        {
            Vloz();
            // Whole-table counts are taken before the run, so any row written for the unknown
            // payer would show as a difference.
            object riadky = Hodnota($"select count(*) from {Tabulka}"), zurnal = Hodnota("select count(*) from dbo.zurnal");
            SpustiVyber(() =>
            {
                VO.TextBox.Answers.Enqueue("999999");
                Otvor().Rôzne_Nová_veta();
                Assert.Contains("999999 nie je v evidencii", VO.TextBox.Shown.Last());
                Assert.DoesNotContain(Application.OpenForms.OfType<ContractWindow>(), w => w.Caption == "[Zmluvy-oprava]");
            });
            Assert.Equal(riadky, Hodnota($"select count(*) from {Tabulka}"));
            Assert.Equal(zurnal, Hodnota("select count(*) from dbo.zurnal"));
        }

        [Fact]
        public void EditRecalculatesNamesTheKindAndOkSavesWithItsJournalRow()
        {
            Vloz();
            SpustiVyber(() =>
            {
                var forma = Oprava(Otvor());
                Assert.True((bool)Ovladac(forma, "oDCprav").Value);
                Ovladac(forma, "oDCVymera").Value = 120.0;
                Ovladac(forma, "oDCsadzba").Value = 1.5;
                Ovladac(forma, "oDCCis_druh").Value = "Z2";
                // 120 × 1.5 = 180; spolu is 180 minus the 50 already paid, so 130; the journal
                // keeps the old 150 next to the new 180.
                forma.PreValidate();
                Assert.Equal("Vecné bremeno", Ovladac(forma, "oDCPopis_druh").Value.ToString());
                forma.OK();
            });
            Assert.Equal(180m, Pole("p_dan", 940001));
            Assert.Equal(130m, Pole("spolu", 940001));
            Assert.Equal(".T.", Pole("prav", 940001));
            Assert.Equal("Vecné bremeno", Pole("popis_druh", 940001));
            Assert.Equal(150m, Hodnota("select stara from dbo.zurnal where rodcis=940001 and akcia='U' and nova=180"));
        }

        [Fact]
        public void LeavingTheEditWithoutSavingKeepsTheRowAndAnUnknownKindIsAnotherContract()
        {
            Vloz();
            SpustiVyber(() =>
            {
                var forma = Oprava(Otvor());
                Ovladac(forma, "oDCVymera").Value = 7.0;
                // A kind missing from ciszml is not rejected; it is described as "Iná zmluva".
                Ovladac(forma, "oDCCis_druh").Value = "XX";
                forma.PreValidate();
                Assert.Equal("Iná zmluva", Ovladac(forma, "oDCPopis_druh").Value.ToString());
                // YES confirms leaving without saving, so the area of 940001 stays 100.
                Odpovede(VO.TextBox.BOXREPLYYES);
                forma.Opustiť();
                Assert.True(forma.IsDisposed);
            });
            Assert.Equal(100m, Pole("vymera", 940001));
        }

        [Fact]
        public void DeleteRemovesTheContractWithItsAddenda()
        {
            Vloz();
            SpustiVyber(() =>
            {
                Odpovede(VO.TextBox.BOXREPLYYES);
                // 940003 is the contract seeded with an addendum, so both deletions and the 'V'
                // journal row can be checked.
                Otvor(940003).Rôzne_Vymaž_vetu();
            });
            Assert.Null(Pole("tmst", 940003));
            Assert.Equal(0L, Hodnota($"select count(*) from {Dodatky} where evc=940003"));
            Assert.Equal(1L, Hodnota("select count(*) from dbo.zurnal where rodcis=940003 and akcia='V'"));
        }

        [Fact]
        public void AddendaAreListedAddedFromTheContractAndDeleted()
        {
            Vloz();
            SpustiVyber(() =>
            {
                var okno = Otvor();
                okno.Rôzne_Obraz();
                okno.PreValidate();
                // The addenda view is read by reflection because its field is not public.
                var dodatky = (Dodatky)typeof(ContractWindow).GetField("oSFDodatky", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(okno);
                Assert.Equal(1, dodatky.Browser.Grid.Rows.Count);
                // Saving from the contract adds an addendum that copies the contract's tmst,
                // signing date and perc2. It is the second row, and the second row is the one
                // deleted below, so only the seeded addendum remains.
                okno.Save();
                Assert.Equal(2, dodatky.Browser.Grid.Rows.Count);
                Assert.Equal(1L, Hodnota($"select count(*) from {Dodatky} where evc=940001 and tmst_zml='t940001' and dat_podpis='01.02.2026' and perc2=150"));
                dodatky.Browser.Grid.CurrentCell = dodatky.Browser.Grid.Rows[1].Cells[0];
                Odpovede(VO.TextBox.BOXREPLYYES);
                okno.Delete();
                Assert.Equal(1, dodatky.Browser.Grid.Rows.Count);
            });
            Assert.Equal("01 Jan 2026 10:00:00:001", Hodnota($"select string_agg(tmst,',') from {Dodatky} where evc=940001"));
        }

        [Theory]
        [InlineData("(Prenájom)")]
        [InlineData("(Prenájom")]
        public void FillWritesTheExpressionToTheColumnOfEveryContractInTheSelection(string vyraz)
        {
            Vloz();
            SpustiVyber(() =>
            {
                var okno = Otvor();
                okno.Browser.Grid.CurrentCell = okno.Browser.Grid.Rows[0].Cells["predmet"];
                Odpovede(vyraz, VO.TextBox.BOXREPLYYES);
                okno.Rôzne_Vyplň();
                // After the fill the current window is a different instance from the one that was
                // opened.
                Assert.NotSame(okno, Global.Functions.oAktualneOkno);
            });
            Assert.Equal(3L, Hodnota($"select count(*) from {Tabulka} where rodcis between 940001 and 940009 and predmet='Prenájom'"));
        }

        [Theory]
        [InlineData("M", 3.32)]
        [InlineData("D", 3.31)]
        [InlineData("H", 3.32)]
        public void FillToEuroDividesByTheRateAndRoundsAsChosen(string zaokruhlenie, double vysledok)
        {
            Vloz();
            SpustiVyber(() =>
            {
                var okno = Otvor();
                // Row 1 is 940002, whose perc2 of 100 is converted. 940003 holds 0 and stays 0.
                okno.Browser.Grid.CurrentCell = okno.Browser.Grid.Rows[1].Cells["perc2"];
                // Answers in order: currency, rounding mode, number of decimals, confirmation.
                // With two decimals D gives 3.31 while M and H give 3.32.
                Odpovede("Euro", zaokruhlenie, "2", VO.TextBox.BOXREPLYYES);
                okno.Rôzne_Vyplň();
            });
            Assert.Equal((decimal)vysledok, Pole("perc2", 940002));
            Assert.Equal(0m, Pole("perc2", 940003));
        }

        [Fact]
        public void RecalculationWritesTheChangedTaxesAndJournalsThem()
        {
            Vloz();
            // The report is written under G_TEMP_TLAC, so this folder is passed as an extra
            // setting and zostava.txt is read from it.
            string tlac = Path.Combine(Path.GetTempPath(), "danzneh-zmluvy");
            SpustiVyber(() =>
            {
                Odpovede(VO.TextBox.BOXREPLYYES, VO.TextBox.BOXREPLYNO);
                Otvor().Užívateľ__1();
            }, "G_TEMP_TLAC = " + tlac);
            // Only 940001 changes (150 to 100 × 2 = 200), so exactly one 'U' journal row is
            // written. zvysp_dan is 200 minus the 50 paid.
            Assert.Equal(200m, Pole("p_dan", 940001));
            Assert.Equal(150m, Pole("zvysp_dan", 940001));
            Assert.Equal(10m, Pole("p_dan", 940002));
            Assert.Equal(1L, Hodnota("select count(*) from dbo.zurnal where akcia='U' and rodcis between 940001 and 940009"));
            Assert.StartsWith("ZMLUVY" + Rok + "- celkový prepočet", File.ReadAllText(Path.Combine(tlac, "zostava.txt")));
        }

        [Fact]
        public void CheckOnlyReportsTheDifferencesAndWritesNothing()
        {
            Vloz();
            string tlac = Path.Combine(Path.GetTempPath(), "danzneh-zmluvy");
            SpustiVyber(() =>
            {
                Odpovede(VO.TextBox.BOXREPLYYES, VO.TextBox.BOXREPLYNO);
                Otvor().Užívateľ__2();
            }, "G_TEMP_TLAC = " + tlac);
            // The check leaves the stored 150 in place and reports only 940001, whose recomputed
            // tax differs.
            Assert.Equal(150m, Pole("p_dan", 940001));
            string report = File.ReadAllText(Path.Combine(tlac, "zostava.txt"));
            Assert.Contains(" 940001", report);
            Assert.DoesNotContain(" 940002", report);
        }

        [Theory]
        [InlineData(100, 2, "", "", false, 0, 200)]
        [InlineData(100, 2, "01.01.2026", "31.12.2026", false, 0, 200)]
        [InlineData(100, 2, "01.01.2024", "12.03.2024", false, 0, 39.34)]
        [InlineData(100, 2, "01.07.2025", "31.07.2026", false, 0, 108.49)]
        [InlineData(100, 2, "01.01.2026", "31.03.2026", true, 55.556, 55.56)]
        public void TaxIsAreaTimesRateProRataOverTheYearsDaysOrTheCorrectionAsTyped(double vymera, double sadzba, string od, string @do, bool korekcia, double perc2, double dan)
        {
            Vloz();
            SpustiVyber(() =>
            {
                var forma = Oprava(Otvor());
                Ovladac(forma, "oDCVymera").Value = vymera;
                Ovladac(forma, "oDCsadzba").Value = sadzba;
                Ovladac(forma, "oDCPLATNOD").Value = od;
                Ovladac(forma, "oDCPLATNDO").Value = @do;
                Ovladac(forma, "oDCKorekcia").Value = korekcia;
                Ovladac(forma, "oDCperc2").Value = perc2;
                Assert.Equal(dan, (double)forma.PrepocetDane(), 2);
                // spolu is always the tax minus the 50 already paid on 940001.
                Assert.Equal(dan - 50, (double)Ovladac(forma, "oDCspolu").Value, 2);
            });
        }

        [Fact]
        public void ChangeOfPayerMovesTheContractToTheRegisteredPayer()
        {
            Vloz();
            SpustiVyber(() =>
            {
                // 940005 is registered in evidpopl and e_skratka2026 but has no contract. The
                // moved contract takes its name and flag, and its number becomes 0.
                Odpovede("940005");
                Otvor(940002).Užívateľ__7();
            });
            Assert.Equal(1L, Hodnota($"select count(*) from {Tabulka} where tmst='t940002' and rodcis=940005 and priezvisko='Veľký' and prav='.T.' and rodcis1=0"));
        }

        [Fact]
        public void SearchStandsOnTheFirstMatchAndReturnClosesTheWindow()
        {
            Vloz();
            SpustiVyber(() =>
            {
                var okno = Otvor();
                okno.Browser.Grid.CurrentCell = okno.Browser.Grid.Rows[0].Cells["priezvisko"];
                // The search runs over the column of the current cell, here priezvisko, and stops
                // on the first row that starts with "Mal".
                Odpovede("Mal");
                okno._Hľadaj();
                Assert.Equal("t940002", okno.FIELDGET("tmst").ToString());
                okno._Návrat();
                Assert.True(okno.IsDisposed);
                Assert.Null(Global.Functions.oAktualneOkno);
            });
        }

        [Fact]
        public void ContractTypesLoadSortedByDescription()
        {
            Vloz();
            SpustiVyber(() =>
            {
                RalviLor.Functions.LoadContractTypes();
                // G_NAZKU may hold other types as well, so only the two seeded descriptions are
                // compared, in their loaded order.
                Assert.Equal(new[] { "Nájom pozemku", "Vecné bremeno" }, Global.Functions.G_NAZKU.Select(p => p.ToString()).Where(p => p == "Vecné bremeno" || p == "Nájom pozemku"));
            });
        }
    }
}
