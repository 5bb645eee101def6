using System.IO;
using System.Linq;
using System.Windows.Forms;
using ObvaRo;
using Xunit;
using Z06_OPBK;
using static DANZNEH.Tests.Program;
using G = Global.Functions;

namespace DANZNEH.Tests
{
    /// <summary>The e-filings (ÚPVS) window from the shell's menu, on filings written into the e-desk stand-in's folder.</summary>
    public class UpvsTests
    {
        /// <summary>
        /// Temporary folders for the e-desk service, the attachments and the print output. Vloz
        /// deletes them first.
        /// </summary>
        static readonly string Upvs = Path.Combine(Path.GetTempPath(), "danzneh-upvs"), Prilohy = Upvs + "-prilohy", Tlac = Upvs + "-tlac";
        /// <summary>
        /// G_MAXFYZ bounds the taxpayer numbers a new sender can get, so 915002 is the first free
        /// one. G_ROZDEL is copied into e_skratka.rozdel.
        /// </summary>
        static readonly string[] Nastavenia = { "GHttp_OPBK = " + Upvs, "G_XML_PRILOHA = " + Prilohy, "G_TlacVzor = " + Tlac, "G_ROZDEL = 31",
            "G_FORMAT = PES" + Rok, "G_FORMAT_BEZ_ROK = PES", "G_DAP_GDPR =", "G_CCODE_podmienka = kod='T15'", "G_MAXFYZ = between 915001 and 915009" };
        const string Horak = "rc://sk/8001011234_horak", Novakova = "rc://sk/8555051234_novakova";
        const string Formular = "<DanZaPsa><IdentifikacneUdaje><DruhOsoby>FO</DruhOsoby><Osoba><Meno>Jana</Meno><Priezvisko>Nováková</Priezvisko>"
            + "<RodneCislo>8555051234</RodneCislo></Osoba><Adresa><Ulica>Hlavná</Ulica><OrientacneCislo>12</OrientacneCislo><SupisneCislo>345</SupisneCislo>"
            + "<Obec>Trnava</Obec><PSC>91701</PSC><Stat>Slovenská republika</Stat></Adresa><KontaktneUdaje><Telefon>0905123456</Telefon>"
            + "<Email>jana@example.sk</Email></KontaktneUdaje></IdentifikacneUdaje><Zastupca><ZastupcaMeno>Peter</ZastupcaMeno>"
            + "<ZastupcaPriezvisko>Dlhý</ZastupcaPriezvisko></Zastupca></DanZaPsa>";

        /// <summary>A taxpayer 915001 (Horák) of the e-desk Horak, the referents' codes, and the two filings T15-1 (Horák's) and T15-2 (a new sender's, with an attachment).</summary>
        static void Vloz(string rc = "8001011234")
        {
            // Filings left by an earlier run would otherwise appear in the list and change the row
            // counts.
            foreach (string d in new[] { Upvs, Prilohy, Tlac }) if (Directory.Exists(d)) Directory.Delete(d, true);
            // The email and zastupca rows are found through evidpopl.tmst, so they must be deleted
            // before evidpopl. Otherwise their subqueries match nothing and the rows stay.
            Sql("delete from dbo.email where tmst in (select tmst from dbo.evidpopl where rodcis between 915001 and 915009); "
              + "delete from dbo.zastupca where tmst in (select tmst from dbo.evidpopl where rodcis between 915001 and 915009); "
              + $"delete from dbo.evidpopl where rodcis between 915001 and 915009; delete from dbo.e_skratka{Rok} where rodcis between 915001 and 915009; "
              + $"delete from dbo.sub_pes{Rok} where rodcis between 915001 and 915009; delete from dbo.kody where kod like 'T15%'; "
              + "delete from dbo.r_zaznam where evc_zaznam_rok between 915001 and 915009");
            // Record 915001 is assigned to PKral, one of T15's referents (T15B). A filing whose
            // record has no such row is marked with status B.
            Sql($"insert into dbo.evidpopl(tmst,rodcis,priezvisko,meno,rc,idgovis) values ('t915001',915001,'Horák','Ján','{rc}','{Horak}'); "
              + $"insert into dbo.e_skratka{Rok} values (915001,'02',31); "
              + "insert into dbo.kody(kod,kod_posta,podmienka) values ('T15','','[T15A,T15B]'),('T15A','jnovak',''),('T15B','PKral',''); "
              + $"insert into dbo.r_zaznam(pridelene_komu,rok_dennik,evc_zaznam_rok) values ('PKral',{Rok},915001)");
            // T15-1 comes from the e-desk stored in Horák's idgovis, so it is matched to taxpayer
            // 915001.
            Podanie("T15-1", Horak, 915001, "<DanZaPsa/>");
            // T15-2 comes from a sender with no taxpayer, and it has one attachment.
            Podanie("T15-2", Novakova, 915001, Formular, "list.pdf");
        }

        static void Podanie(string id, string odosielatel, int zaznam, string formular, string priloha = null, int rok = 0)
        {
            Directory.CreateDirectory(Path.Combine(Upvs, id));
            // The year of ReceiptDate decides whether the filing is listed. rok 0 means the
            // current year.
            File.WriteAllText(Path.Combine(Upvs, id, "sprava.xml"), $"<Sprava><MessageClass>EGOV_APPLICATION</MessageClass><MessageType>016</MessageType>"
                + $"<SenderID>{odosielatel}</SenderID><Subject>Daň za psa</Subject><ReceiptDate>{(rok == 0 ? Rok : rok)}-12-01T10:15:00</ReceiptDate>"
                + $"<RegistryRecordNumber>{zaznam}</RegistryRecordNumber><Formular>{formular}</Formular></Sprava>");
            if (priloha != null) File.WriteAllText(Path.Combine(Upvs, id, priloha), "%PDF-1.4 (Potvrdenie) Tj");
        }

        static InfoUPVS Otvor()
        {
            Menu("ÚPVS > Podania");
            return (InfoUPVS)G.oInfoUPVS;
        }

        /// <summary>
        /// Gives null when no row has this id in column 1, and throws if two rows have it.
        /// </summary>
        static __Array Riadok(__Array a, string id) => a.Select(r => (__Array)r).SingleOrDefault(r => r[1] == id);

        static void Vyber(object okno, string zoznam, int riadok)
        {
            var grid = (DataGridView)Ovladac(okno, zoznam).Ctl;
            // Setting the current cell selects the row that the window's buttons act on.
            grid.CurrentCell = grid.Rows[riadok].Cells[0];
        }

        [Fact]
        public void MenuListsTheNewFilingsWithTheirTaxpayersAndTheTakenInOnesWithTheirAttachments()
        {
            Vloz();
            Sql($"insert into dbo.sub_pes{Rok}(rodcis,priezvisko,id_upvs) values (915001,'Horák','T15-9')");
            Directory.CreateDirectory(Path.Combine(Prilohy, "T15-9"));
            File.WriteAllText(Path.Combine(Prilohy, "T15-9", "a.pdf"), "");
            File.WriteAllText(Path.Combine(Prilohy, "T15-9", "b.xml"), "<a/>");
            Spusti(() =>
            {
                var okno = Otvor();
                Assert.Equal(2, ((DataGridView)Ovladac(okno, "oDCbBrowser1").Ctl).Rows.Count);
                // Column 2 holds the matched taxpayer number, or 0 when the sender is unknown.
                // Column 9 holds the status.
                Assert.Equal(915001.0, (double)Riadok(G.auData1, "T15-1")[2]);
                Assert.Equal(0.0, (double)Riadok(G.auData1, "T15-2")[2]);
                Assert.All(G.auData1, r => Assert.Equal("N", ((__Array)r)[9].ToString()));
                // Column 9 of a taken-in filing counts the two files in its attachments folder.
                Assert.Equal(2.0, (double)Riadok(G.auData2, "T15-9")[9]);
            }, Nastavenia);
        }

        [Fact]
        public void PropertyFormatsAheadOfTheDogTaxLeaveItsTakenInFilingsListed()
        {
            Vloz();
            Sql($"insert into dbo.sub_pes{Rok}(rodcis,priezvisko,id_upvs) values (915001,'Horák','T15-9')");
            Spusti(() =>
            {
                Otvor();
                Assert.NotNull(Riadok(G.auData2, "T15-9"));
            }, Nastavenia.Concat(new[] { "G_ROZDEL = 0", $"G_FORMAT = BYT{Rok},STAVBY{Rok},PES{Rok}", "G_FORMAT_BEZ_ROK = BYT,STAVBY,PES" }).ToArray());
        }

        [Fact]
        public void TakingInANewSendersFilingCreatesTheTaxpayerWithAddressEmailAndRepresentative()
        {
            Vloz();
            Spusti(() =>
            {
                var okno = Otvor();
                Vyber(okno, "oDCbBrowser1", 1);
                // One yes answer is queued for each question the takeover asks. A missing answer
                // would leave a prompt unanswered.
                foreach (int i in new[] { 1, 2, 3 }) VO.TextBox.Answers.Enqueue(VO.TextBox.BOXREPLYYES);
                Assert.Equal(915002.0, (double)okno.btnNacitajPodanieBezZapisu());
                Assert.Equal(915002.0, (double)Riadok(G.auData1, "T15-2")[2]);
                Assert.Equal("N", Riadok(G.auData1, "T15-2")[9].ToString());
            }, Nastavenia);
            // The stored country is "Slovensko", not the form's "Slovenská republika".
            Assert.Equal("Nováková Jana Hlavná 12 345 91701 Trnava Slovensko 8555051234 " + Novakova,
                Hodnota("select concat_ws(' ',priezvisko,meno,ulica,cislo,psc,mesto,stat,rc,idgovis) from dbo.evidpopl where rodcis=915002"));
            Assert.Equal("jana@example.sk", Hodnota("select e.email from dbo.email e join dbo.evidpopl p using (tmst) where p.rodcis=915002"));
            Assert.Equal("Peter Dlhý", Hodnota("select z.meno || ' ' || z.priezvisko from dbo.zastupca z join dbo.evidpopl p using (tmst) where p.rodcis=915002"));
            // The new taxpayer's split is the G_ROZDEL value of 31.
            Assert.Equal(31, Hodnota($"select rozdel from dbo.e_skratka{Rok} where rodcis=915002 and ks='02'"));
        }

        [Fact]
        public void DecliningTheTaxpayersInsertWritesNothing()
        {
            Vloz();
            Spusti(() =>
            {
                var okno = Otvor();
                Vyber(okno, "oDCbBrowser1", 1);
                VO.TextBox.Answers.Enqueue(VO.TextBox.BOXREPLYNO);
                Assert.Equal(0.0, (double)okno.btnNacitajPodanieBezZapisu());
                Assert.Contains(VO.TextBox.Shown, t => t.Contains("Chyba pri zaradení poplatníka"));
            }, Nastavenia);
            // No taxpayer beyond the existing 915001 may have been written.
            Assert.Equal(0L, Hodnota("select count(*) from dbo.evidpopl where rodcis between 915002 and 915009"));
        }

        [Fact]
        public void ComparisonShowsTheTaxpayerBesideTheFilingsSender()
        {
            Vloz();
            Spusti(() =>
            {
                var okno = Otvor();
                Vyber(okno, "oDCbBrowser1", 0);
                var panel = (InfoPanel2)__Usual.ToObject(okno.btnPorovnajPodanie());
                Assert.Contains("priezvisko: Horák", Ovladac(panel, "oDCMultiLineEdit1").TextValue.ToString());
                Assert.Equal(Horak, Ovladac(panel, "oDCtxtEdesk_Evidpopl").TextValue.ToString());
                Assert.Equal("8001011234", Ovladac(panel, "oDCtxtRC_Evidpopl").TextValue.ToString());
                Assert.Equal("8001011234", Ovladac(panel, "oDCtxtRC_podanie").TextValue.ToString());
                // The comparison panel only shows data here, so its OK button stays hidden.
                Assert.False(Ovladac(panel, "oCCbtnOK").Ctl.Visible);
            }, Nastavenia);
        }

        [Fact]
        public void AttachmentsOfAFilingOpenAndItsFormIsShownAsAPdf()
        {
            Vloz();
            Spusti(() =>
            {
                var okno = Otvor();
                Vyber(okno, "oDCbBrowser1", 1);
                okno.btnZobrazPodanie();
                var prilohy = (InfoPrilohy)G.oInfoPrilohy;
                // The filing's form is listed first as formular.xml, ahead of the real attachment.
                Assert.Equal(new[] { "formular.xml", "list.pdf" }, G.auDataPrilohy.Select(r => ((__Array)r)[0].ToString()));
                Vyber(prilohy, "oDCbBrowser1", 0);
                prilohy.btnZobrazPrilohu();
                // The visualisation shows the surname without its diacritics.
                Assert.Contains("Priezvisko: Novakova", Application.OpenForms.OfType<Form>().Single(f => f.Text.Contains("vizualiz")).Controls[0].Text);
                Assert.True(File.Exists(Path.Combine(Tlac, "vizualizácia.PDF")));
            }, Nastavenia);
        }

        [Fact]
        public void StatusMarksAWrongReferentAnImportedFilingAndASenderWhoseRcDiffersAndSkipsOtherYears()
        {
            // The taxpayer's rc differs from the 8001011234 in Horák's filing, so T15-1 gets
            // status X.
            Vloz("111111/1111");
            Podanie("T15-3", Novakova, 915009, "");
            Podanie("T15-4", Novakova, 915001, "");
            // This filing's receipt date falls in the previous year, so it must not be listed.
            Podanie("T15-5", Novakova, 915001, "", null, Rok - 1);
            // A sub_pes row that already carries T15-4 as id_upvs marks that filing as imported
            // (E).
            Sql($"insert into dbo.sub_pes{Rok}(rodcis,id_upvs,datumnotifikacie) values (915009,'T15-4','x')");
            Spusti(() =>
            {
                Otvor();
                Assert.Equal("X", Riadok(G.auData1, "T15-1")[9].ToString());
                Assert.Equal("B", Riadok(G.auData1, "T15-3")[9].ToString());
                Assert.Equal("E", Riadok(G.auData1, "T15-4")[9].ToString());
                Assert.Null(Riadok(G.auData1, "T15-5"));
            }, Nastavenia);
        }

        [Fact]
        public void EncryptedRcIsComparedDecrypted()
        {
            // The stored rc is encrypted. With G_DAP_GDPR = rcico it is decrypted before the
            // comparison, so the status stays N.
            Vloz((string)Hodnota("select dbo.crypt('8001011234',31)"));
            Spusti(() =>
            {
                Otvor();
                Assert.Equal("N", Riadok(G.auData1, "T15-1")[9].ToString());
            }, Nastavenia.Concat(new[] { "G_DAP_GDPR = rcico", "GCryptZdroj = danzneh" }).ToArray());
        }

        [Fact]
        public void AMissingServiceStopsTheListWithANotice()
        {
            Vloz();
            // Without the service folder the service does not answer. The list stays empty and
            // G_IR_Work is cleared.
            Directory.Delete(Upvs, true);
            Spusti(() =>
            {
                Otvor();
                Assert.Empty(G.auData1);
                Assert.False(G.G_IR_Work);
                Assert.Contains(VO.TextBox.Shown, t => t.Contains("neodpovedá"));
            }, Nastavenia);
        }
    }
}
