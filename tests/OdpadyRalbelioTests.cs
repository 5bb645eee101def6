using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;
using static DANZNEH.Tests.Program;

namespace DANZNEH.Tests
{
    /// <summary>The waste fee window of the Ralbelio variant, opened from the shell's menu on the rows 973001-973009.</summary>
    public class OdpadyRalbelioTests
    {
        /// <summary>
        /// T and Z are the running year's fee and member tables. R turns a day and month such as
        /// "01.03" into a date of that year.
        /// </summary>
        static readonly string T = "dbo.odpady" + Rok, Z = "dbo.odpady_zoznam" + Rok, R = "." + Rok;
        const int Ano = VO.TextBox.BOXREPLYYES;

        /// <summary>
        /// Fills the fee and member tables given, or the running year's when null. The 2011 filter
        /// test passes its own.
        /// </summary>
        static void Vloz(string t = null, string z = null)
        {
            t = t ?? T; z = z ?? Z;
            // A missing year's table is created with the columns and defaults of the 2026 one, so
            // any Rok has tables to fill.
            Sql($"create table if not exists {t} (like dbo.odpady2026 including defaults); create table if not exists {z} (like dbo.odpady_zoznam2026 including defaults)");
            // Rows, members and journal entries of the range are removed first. Each test then
            // starts from the same three rows, and the journal queries that read one value find
            // one row per rodcis.
            Sql($"delete from {t} where rodcis between 973001 and 973009; delete from {z} where vla_tmst like 'r9730%'; delete from dbo.zurnal where rodcis between 973001 and 973009");
            // Kováč pays 99 for the whole year and Novák 5.6 for March. Adamec's container has
            // korekcia '.T.' with a typed poplatok of 50, which the correction test reads back.
            Sql($"insert into {t}(tmst,rodcis,priezvisko,ks,ulica,supcis,cbytu,od1,do1,typ_odpad,druh,pocet,pocetb,sadzba1,p_dan,uhrp_dan,korekcia,poplatok) values "
              + $"('r973001',973001,'Kováč','02','Ralbelská 5','120','1','01.01{R}','31.12{R}','domacnost','a',3,0,0,99,20,'.F.',0),"
              + $"('r973002',973002,'Novák','02','Krátka 2','121','','01.03{R}','31.03{R}','domacnost','a',2,0,0,5.6,0,'.F.',0),"
              + $"('r973003',973003,'Adamec','02','Dlhá 1','','','','','nadoba','d',2,4,0.5,12,0,'.T.',50)");
            // One member, Ján, tied to Kováč's row by vla_tmst 'r973001'.
            Sql($"insert into {z} values ('r973001','Kováč','Ján','01.01.1970','7001011234','Ralbelská 5','','01.01{R}','31.12{R}','A')");
        }

        static void Spust(Action a, params string[] dalsie)
        {
            try
            {
                // The tariff lists are matched by position. A domacnost person pays 0.0904 a day
                // or 33 a year, and firma's fee is 2.5 × 52 = 130.
                Spusti(a, new[] { "G_VERSION = Ralbelio", "UnicavoFilter = rodcis between 973001 and 973009", "SQL_BYORDER = rodcis",
                    "G_A_POPIS = domacnost, chata, nadoba, prechodny, firma", "G_A_DRUH = a, c, d, e, b", "G_A_ZAKL = 0.0904, 15, 1.5, 0.0904, 1",
                    "G_A_PARAM1 = 0, 0, 0, 0, 2.5", "G_A_PARAM2 = 33, 0, 0, 0, 52" }.Concat(dalsie).ToArray());
            }
            finally { Global.Functions.UnicavoFilter = Global.Functions.SQL_BYORDER = Global.Functions.PodmFilter = ""; }
        }

        static W_OdpadyRalbelio Otvor()
        {
            Poplatok("Poplatky > Odpady");
            // The menu leaves the window it opened in oAktualneOkno.
            return (W_OdpadyRalbelio)Global.Functions.oAktualneOkno;
        }

        static void Na(W_OdpadyRalbelio okno, int rodcis, string stlpec = "rodcis")
        {
            var grid = okno.Browser.Grid;
            // Rows are matched by the text of rodcis. First throws when the row is not in the
            // grid.
            grid.CurrentCell = grid.Rows.Cast<DataGridViewRow>().First(r => r.Cells["rodcis"].Value.ToString() == rodcis.ToString()).Cells[stlpec];
        }

        /// <summary>
        /// Opens the edit form on the given row.
        /// </summary>
        static W_OdpadyRalbelio Oprava(W_OdpadyRalbelio okno, int rodcis)
        {
            Na(okno, rodcis);
            okno.Rôzne_Oprava();
            // The edit form is another W_OdpadyRalbelio. Last takes the newest when earlier ones
            // are still open.
            return Application.OpenForms.OfType<W_OdpadyRalbelio>().Last(w => w.Caption == "[Odpady-oprava]");
        }

        static ObvaRo.__Usual V(object okno, string ovladac) => Ovladac(okno, ovladac).Value;
        /// <summary>
        /// Null when the row is gone, as the delete test expects.
        /// </summary>
        static object Dan(int rodcis) => Hodnota($"select p_dan from {T} where rodcis={rodcis}");

        [Fact]
        public void MenuOpensTheRowsInBrowseViewAndDoubleClickSwitchesToTheFormView()
        {
            Vloz();
            Spust(() =>
            {
                var okno = Otvor();
                Assert.Equal("BROWSEVIEW", okno.CurrentView.Name);
                Assert.Equal(3, okno.Browser.Grid.Rows.Count);
                Na(okno, 973002);
                okno.MouseButtonDoubleClick();
                Assert.Equal("FORMVIEW", okno.CurrentView.Name);
                Assert.Equal("Novák", V(okno, "SurnameEdit").ToString());
                okno.MouseButtonDoubleClick();
                Assert.Equal("BROWSEVIEW", okno.CurrentView.Name);
            });
        }

        [Fact]
        public void EditFormStepsBackFromTheLastPayerAndForward()
        {
            Vloz();
            Spust(() =>
            {
                var forma = Oprava(Otvor(), 973003);
                forma._Späť();
                Assert.Equal("Novák", V(forma, "SurnameEdit").ToString());
                forma._Späť();
                forma._Späť();
                Assert.Equal("Kováč", V(forma, "SurnameEdit").ToString());
                forma._Dopredu();
                Assert.Equal("Novák", V(forma, "SurnameEdit").ToString());
            });
        }

        [Fact]
        public void EditOffersTheTariffsWasteTypesRecalculatesOnLeavingAFieldAndOkSavesWithTheOldAndNewFeeInTheJournal()
        {
            Vloz();
            Spust(() =>
            {
                var forma = Oprava(Otvor(), 973002);
                // The combo offers G_A_POPIS in the order given.
                Assert.Equal("domacnost chata nadoba prechodny firma", string.Join(" ", ((VO.ComboBox)Ovladac(forma, "oDCtyp_odpad")).Box.Items.Cast<object>()));
                Ovladac(forma, "oDCpocet").Value = 4;
                // PreValidate stands for leaving the field, which recalculates before OK saves.
                forma.PreValidate();
                forma.OK();
                // 4 persons × 31 days × 0.0904 = 11.2096, cut to 11.20.
                Assert.Equal(11.2m, Dan(973002));
                Assert.Equal(11.2m, Hodnota($"select zvysp_dan from {T} where rodcis=973002"));
                // The journal row holds the action U, then the new fee and then the old fee.
                Assert.Equal("U 11.20 5.60", Hodnota("select akcia||' '||nova||' '||stara from dbo.zurnal where rodcis=973002"));
            });
        }

        /// <summary>
        /// Fees are cut, not rounded. 3 × 31 × 0.0904 = 8.4072 gives 8.40, and 3 × 7 × 0.0904 =
        /// 1.8984 gives 1.89 where rounding would give 1.90. An unknown kind yields -1.
        /// </summary>
        [Theory]
        [InlineData("domacnost", 3, "01.01", "31.12", 0, 99)]
        [InlineData("domacnost", 3, "01.03", "31.03", 0, 8.4)]
        [InlineData("domacnost", 2, "", "", 0, 66)]
        [InlineData("chata", 2, "", "", 10, 27)]
        [InlineData("nadoba", 2, "", "", 0, 12)]
        [InlineData("prechodny", 3, "01.03", "07.03", 0, 1.89)]
        [InlineData("firma", 0, "", "", 0, 130)]
        [InlineData("neznamy", 1, "", "", 0, -1)]
        public void FeeByKindAndPeriodTruncatedToCents(string typ, int pocet, string od, string @do, double pokuty, double dan)
        {
            Vloz();
            Spust(() =>
            {
                var forma = Oprava(Otvor(), 973001);
                Ovladac(forma, "oDCtyp_odpad").Value = typ;
                Ovladac(forma, "oDCpocet").Value = pocet;
                // An empty text means no period. The household then pays the yearly 33 per person.
                Ovladac(forma, "FromEdit").Value = od.Length > 0 ? od + R : "";
                Ovladac(forma, "ToEdit").Value = @do.Length > 0 ? @do + R : "";
                Ovladac(forma, "oDCpocetb").Value = 4;
                Ovladac(forma, "oDCpokuty").Value = pokuty;
                // Compared to two decimals.
                Assert.Equal(dan, (double)forma.PrepocetDane(true), 2);
            });
        }

        [Fact]
        public void CorrectionKeepsTheTypedFeeAndARecalculationKeepsTheCountAndTheSecondRate()
        {
            Vloz();
            Spust(() =>
            {
                var forma = Oprava(Otvor(), 973003);
                Assert.True((bool)V(forma, "oDCkorekcia"));
                // With korekcia set, the typed 50 is returned unchanged.
                Assert.Equal(50.0, (double)forma.PrepocetDane(), 2);
                Ovladac(forma, "oDCkorekcia").Value = false;
                forma.PrepocetDane();
                // Asserted on the second call: a repeated recalculation still gives 12, the fee
                // the theory gives for a container with pocet 2 and pocetb 4.
                Assert.Equal(12.0, (double)forma.PrepocetDane(), 2);
                Assert.Equal(4.0, (double)V(forma, "oDCpocetb"));
                // The stored pocetb and sadzba1 survive the recalculation.
                Assert.Equal(0.5, (double)V(forma, "Rate1Edit"));
            });
        }

        [Fact]
        public void CancelAfterAChangeLeavesTheRowAsItWas()
        {
            Vloz();
            Spust(() =>
            {
                var forma = Oprava(Otvor(), 973002);
                Ovladac(forma, "oDCpocet").Value = 9;
                forma.PreValidate();
                // The queued answer goes to the question about discarding the change.
                VO.TextBox.Answers.Enqueue(Ano);
                forma.Opustiť();
                Assert.True(forma.IsDisposed);
                // Novák's stored 2 × 31 × 0.0904 = 5.6048, kept as 5.6, is untouched.
                Assert.Equal(5.6m, Dan(973002));
            });
        }

        [Fact]
        public void NewRecordForAPayerFromTheRegisterOpensItsEditForm()
        {
            Vloz();
            Sql("delete from dbo.evidpopl where rodcis=973005; insert into dbo.evidpopl(rodcis,prav,priezvisko,ulica) values (973005,'.F.','Biely','Nová 7')");
            Spust(() =>
            {
                // The answer is the rodcis asked for. 973005 exists only in evidpopl.
                VO.TextBox.Answers.Enqueue("973005");
                Otvor().Rôzne_Nová_veta();
                // The new row takes name and street from evidpopl and gets subnumber 1.
                Assert.Equal("Biely 1 Nová 7", Hodnota($"select priezvisko||' '||rodcis1||' '||ulica from {T} where rodcis=973005"));
                Assert.Equal("N", Hodnota("select akcia from dbo.zurnal where rodcis=973005"));
                Assert.Equal("Biely", V(Application.OpenForms.OfType<W_OdpadyRalbelio>().Last(), "SurnameEdit").ToString());
            });
        }

        [Fact]
        public void DeleteRemovesTheRowWithItsJournalRowAndStandsOnTheNext()
        {
            Vloz();
            Spust(() =>
            {
                var okno = Otvor();
                Na(okno, 973002);
                VO.TextBox.Answers.Enqueue(Ano);
                okno.Rôzne_Vymaž_vetu();
                Assert.Null(Dan(973002));
                // A deletion is journaled as V with the old fee.
                Assert.Equal("V 5.60", Hodnota("select akcia||' '||stara from dbo.zurnal where rodcis=973002"));
                // After deleting, the window stands on the next row in rodcis order.
                Assert.Equal("Adamec", ((VO.SQLSelect)okno.Server).FIELDGET("priezvisko").ToString());
            });
        }

        [Fact]
        public void CopyRecordAddsTheNextSubNumber()
        {
            Vloz();
            Spust(() =>
            {
                var okno = Otvor();
                Na(okno, 973001);
                VO.TextBox.Answers.Enqueue(Ano);
                okno.KopiaZaznamu();
                // The text follows Kováč's empty note, hence the leading space.
                Assert.Equal(" kópia zaznamu VS1=0", Hodnota($"select pozn from {T} where rodcis=973001 and rodcis1=1"));
            });
        }

        [Fact]
        public void MemberListAddsEditsAndDeletesPersonsOfTheRow()
        {
            Vloz();
            Spust(() =>
            {
                var forma = Oprava(Otvor(), 973001);
                var zoznam = (ListView)Ovladac(forma, "RecordListView").Ctl;
                Assert.Equal("Ján", zoznam.Items[0].SubItems[2].Text);
                // The text typed in FirstNameEdit is stored as the surname priezv.
                Ovladac(forma, "FirstNameEdit").Value = "Kováčová";
                Ovladac(forma, "oDCmeno1").Value = "Eva";
                forma.btnPridat();
                Assert.Equal(2, zoznam.Items.Count);
                zoznam.Items[1].Selected = true;
                forma.btnUpravit();
                Assert.Equal("Eva", V(forma, "oDCmeno1").ToString());
                Assert.True(Ovladac(forma, "oCCbtnOK").Ctl.Visible);
                Ovladac(forma, "oDCmeno1").Value = "Mária";
                forma.btnOK();
                // btnOK after btnUpravit saves the changed first name, with zapocitaj 'A'.
                Assert.Equal("Mária A", Hodnota($"select meno||' '||zapocitaj from {Z} where priezv='Kováčová' and vla_tmst='r973001'"));
                zoznam.Items[0].Selected = true;
                VO.TextBox.Answers.Enqueue(Ano);
                forma.btnVymazat();
                // Deleting the first item removes Ján and leaves only Kováčová.
                Assert.Equal("Kováčová", Hodnota($"select string_agg(priezv,',') from {Z} where vla_tmst='r973001'"));
            });
        }

        [Fact]
        public void UpdateFromTheCorrectionFormReplacesTheRowsPersonsAndTheStreetButtonListsThem()
        {
            Vloz();
            Sql("delete from dbo.evidobyv where rodcis like '973001%'; insert into dbo.evidobyv(rodcis,pobyt,priezvisko,meno,trv_ulica,trv_cislo_or,trv_cislo_sup,trv_cislo_bytu)"
              + " values ('9730010001','T','Kováč','Peter','Ralbelská',5,120,'1'),('9730010002','P','Kováčová','Eva','Ralbelská',5,120,'1'),('9730010003','T','Iný','Jozef','Ralbelská',5,120,'2')");
            Spust(() =>
            {
                var okno = Otvor();
                var forma = Oprava(okno, 973001);
                okno.Rôzne_Obraz();
                okno.btnAktualizuj1();
                // The street list shows everyone at Ralbelská 5, including Iný in flat 2.
                Assert.Contains(VO.TextBox.Shown, t => t.StartsWith("Zoznam s pobytom na ulici Ralbelská 5") && t.Contains("Iný"));
                VO.TextBox.Answers.Enqueue(Ano);
                forma.btnAktualizuj();
                // The update keeps only the persons of the row's flat (supcis 120, flat 1), with
                // pobyt T and P alike. It drops Ján and dates the new persons from 1 January.
                Assert.Equal("Kováč Peter 01.01" + R + ",Kováčová Eva 01.01" + R, Hodnota($"select string_agg(priezv||' '||meno||' '||datumod1,',' order by priezv) from {Z} where vla_tmst='r973001'"));
            });
        }

        [Fact]
        public void FillPutsTheExpressionIntoTheColumnOfTheSelectionsRows()
        {
            Vloz();
            Spust(() =>
            {
                var okno = Otvor();
                Na(okno, 973001, "pozn");
                // The first answer is the value to fill in, the second confirms.
                foreach (object o in new object[] { "skúška", Ano }) VO.TextBox.Answers.Enqueue(o);
                okno.Rôzne_Vyplň();
                // count(*) comes back as a long.
                Assert.Equal(3L, Hodnota($"select count(*) from {T} where rodcis between 973001 and 973009 and pozn='skúška'"));
                // Filling reopens the window, so a new one is current.
                Assert.NotSame(okno, Global.Functions.oAktualneOkno);
            });
        }

        [Fact]
        public void RecalculationOfTheSelectionSavesChangedFeesAndTheCheckOnlyListsThem()
        {
            Vloz();
            // A wrong stored fee gives the recalculation one row to change.
            Sql($"update {T} set p_dan=1 where rodcis=973002");
            string tlac = Path.Combine(Path.GetTempPath(), "danzneh-ralbelio");
            Spust(() =>
            {
                var okno = Otvor();
                // The two prompts are answered in order: Yes, then No.
                VO.TextBox.Answers.Enqueue(VO.TextBox.BOXREPLYYES); VO.TextBox.Answers.Enqueue(VO.TextBox.BOXREPLYNO);
                okno.Užívateľ__2();
                // The check only lists the row, so the wrong 1 stays.
                Assert.Equal(1m, Dan(973002));
                Assert.Contains("973002", File.ReadAllText(Path.Combine(tlac, "zostava.txt")));
                VO.TextBox.Answers.Enqueue(VO.TextBox.BOXREPLYYES); VO.TextBox.Answers.Enqueue(VO.TextBox.BOXREPLYNO);
                okno.Užívateľ__1();
                Assert.Equal(5.6m, Dan(973002));
                // Kováč's 99 already equals 3 × 33 and stays as it was.
                Assert.Equal(99m, Dan(973001));
                Assert.Equal("U 5.60 1.00", Hodnota("select akcia||' '||nova||' '||stara from dbo.zurnal where rodcis=973002"));
            }, "G_TEMP_TLAC = " + tlac);
        }

        [Fact]
        public void SortReopensTheWindowInTheOrderOfTheColumn()
        {
            Vloz();
            Spust(() =>
            {
                var okno = Otvor();
                Na(okno, 973001, "priezvisko");
                okno._Index();
                var nove = (W_OdpadyRalbelio)Global.Functions.oAktualneOkno;
                Assert.Equal("Adamec", nove.Browser.Grid.Rows[0].Cells["priezvisko"].Value);
            });
        }

        [Fact]
        public void SearchStandsOnTheFirstMatchAndContinueOnTheNext()
        {
            Vloz();
            // A fourth row that also starts with "Nov".
            Sql($"insert into {T}(tmst,rodcis,priezvisko) values ('r973004',973004,'Nováková')");
            Spust(() =>
            {
                var okno = Otvor();
                Na(okno, 973001, "priezvisko");
                VO.TextBox.Answers.Enqueue("Nov");
                okno._Hľadaj();
                var server = (VO.SQLSelect)okno.Server;
                // RECNO counts in rodcis order, so Novák is 2nd and Nováková 4th.
                Assert.Equal(2, server.RECNO);
                okno._Pokračuj();
                Assert.Equal(4, server.RECNO);
            });
        }

        [Fact]
        public void FilterKeepsTheRowsStartingWithTheValue()
        {
            Vloz();
            Spust(() =>
            {
                var okno = Otvor();
                Na(okno, 973001, "priezvisko");
                VO.TextBox.Answers.Enqueue("Nov");
                okno._Filter();
                var nove = (W_OdpadyRalbelio)Global.Functions.oAktualneOkno;
                // Only the test's rows are looked at, and of them only Novák starts with "Nov".
                Assert.Equal("Novák", nove.Browser.Grid.Rows.Cast<DataGridViewRow>().Single(r => r.Cells["rodcis"].Value.ToString().StartsWith("9730")).Cells["priezvisko"].Value);
            });
        }

        [Fact]
        public void FilterByAPersonsSurnameReadsTheYearsMemberList()
        {
            // The rows go into the 2011 tables, which G_ROK = 2011 makes the window read.
            Vloz("dbo.odpady2011", "dbo.odpady_zoznam2011");
            Spust(() =>
            {
                var okno = Otvor();
                Ovladac(okno, "FirstNameEdit").Value = "Kov";
                okno.btnFilter();
                var nove = (W_OdpadyRalbelio)Global.Functions.oAktualneOkno;
                // "Kov" matches Kováč in the member list, not a row's priezvisko.
                Assert.Equal("973001", nove.Browser.Grid.Rows.Cast<DataGridViewRow>().Single().Cells["rodcis"].Value);
            }, "G_ROK = 2011");
        }

        [Fact]
        public void PrintWritesTheSelectionAndReturnClosesTheWindow()
        {
            Vloz();
            string tlac = Path.Combine(Path.GetTempPath(), "danzneh-ralbelio");
            Spust(() =>
            {
                var okno = Otvor();
                okno._Tlač();
                // The print goes to ODPADY plus the year, in G_TEMP_TLAC.
                Assert.Contains("Adamec", File.ReadAllText(Path.Combine(tlac, "ODPADY" + Rok + ".txt")));
                okno._Návrat();
                Assert.True(okno.IsDisposed);
                // Return closes the window and leaves no current one.
                Assert.Null(Global.Functions.oAktualneOkno);
            }, "G_TEMP_TLAC = " + tlac);
        }
    }
}
