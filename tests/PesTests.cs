/*
 * Tests that load a dog-tax filing from a folder into the database through the filings window,
 * then query the tables to check what was written. Each test calls Vloz first, which resets the
 * folder and the taxpayer rows, seeds the taxpayer, the known dog tags and the code rows, and
 * writes one message file. The test then presses a window button inside Spusti with a settings
 * list. Afterwards it compares space-joined column values from Hodnota or Pes with expected
 * strings. The database and the temp folder are shared between tests, and each test relies on Vloz
 * resetting them first.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using ObvaRo;
using Xunit;
using Z06_OPBK;
using static DANZNEH.Tests.Program;
using G = Global.Functions;
using Z = Z06_OPBK.Functions;

namespace DANZNEH.Tests
{
    /// <summary>Dog-tax e-filings written to the year's dog register from the e-filings window (Načítaj podanie), on filings in the e-desk stand-in's folder.</summary>
    public class PesTests
    {
        /// <summary>
        /// The filing folder lies under the system temp path. The attachment setting points to a
        /// sibling folder with the "-prilohy" suffix.
        /// </summary>
        static readonly string Upvs = Path.Combine(Path.GetTempPath(), "danzneh-pes");
        /// <summary>
        /// Each entry is a "name = value" line passed to Spusti. RbTeam is Nastavenia plus
        /// G_RB_TEAM = .T., so the two paths differ only in that flag. G_TYP_WS lists the two
        /// message types the tests send.
        /// </summary>
        static readonly string[] Nastavenia = { "GHttp_OPBK = " + Upvs, "G_XML_PRILOHA = " + Upvs + "-prilohy", "G_ROZDEL = 31", "G_TYP_WS = 016,036",
            "G_FORMAT = PES" + Rok, "G_FORMAT_BEZ_ROK = PES", "G_DAP_GDPR =", "G_CCODE_podmienka = kod='T16'" }, RbTeam = Nastavenia.Append("G_RB_TEAM = .T.").ToArray();
        /// <summary>
        /// Odosielatel is stored as the taxpayer's idgovis in Vloz and sent as SenderID in the
        /// message, which ties the filing to taxpayer 916001.
        /// </summary>
        const string Odosielatel = "rc://sk/7061011236_mala", Osoba = "<IdentifikacneUdaje><DruhOsoby>FO</DruhOsoby><Osoba><Meno>Eva</Meno><Priezvisko>Malá</Priezvisko></Osoba></IdentifikacneUdaje>";

        /// <summary>The taxpayer 916001 of the e-desk Odosielatel, its dogs with the tags given, and the filing T16 of that type and form, assigned to a referent of this office.</summary>
        static void Vloz(string typ, string formular, params string[] znamky)
        {
            // The folder is removed recursively so the next filing is the only one, which Okno
            // depends on when it picks grid row 0.
            if (Directory.Exists(Upvs)) Directory.Delete(Upvs, true);
            // Deletes cover rodcis 916001–916009 in every table the tests read, all codes starting
            // with T16, and record 916001. The inserts then seed code T16 with condition [T16A],
            // the record assigned to PMala, and the taxpayer whose idgovis equals Odosielatel.
            Sql($"delete from dbo.evidpopl where rodcis between 916001 and 916009; delete from dbo.e_skratka{Rok} where rodcis between 916001 and 916009; "
              + $"delete from dbo.pes{Rok} where rodcis between 916001 and 916009; delete from dbo.sub_pes{Rok} where rodcis between 916001 and 916009; "
              + "delete from dbo.zurnal where rodcis between 916001 and 916009; delete from dbo.kody where kod like 'T16%'; delete from dbo.r_zaznam where evc_zaznam_rok=916001; "
              + $"insert into dbo.kody(kod,kod_posta,podmienka) values ('T16','','[T16A]'),('T16A','pmala',''); insert into dbo.r_zaznam(pridelene_komu,rok_dennik,evc_zaznam_rok) values ('PMala',{Rok},916001); "
              + $"insert into dbo.evidpopl(tmst,rodcis,priezvisko,meno,rc,idgovis) values ('t916001',916001,'Malá','Eva','7061011236','{Odosielatel}'); "
              + $"insert into dbo.e_skratka{Rok} values (916001,'02',31)");
            // Each given tag becomes a known dog with porcis 1. This lets the corrective and UPVS
            // tests predict which tags already exist.
            foreach (string z in znamky) Sql($"insert into dbo.sub_pes{Rok}(rodcis,porcis,znamka) values (916001,1,'{z}')");
            // The subfolder name T16 is the value later asserted in each dog's id_upvs column.
            Directory.CreateDirectory(Path.Combine(Upvs, "T16"));
            // RegistryRecordNumber 916001 matches the seeded r_zaznam row. ReceiptDate falls in
            // December of Rok.
            File.WriteAllText(Path.Combine(Upvs, "T16", "sprava.xml"), $"<Sprava><MessageType>{typ}</MessageType><SenderID>{Odosielatel}</SenderID><RegistryRecordNumber>916001</RegistryRecordNumber>"
                + $"<ReceiptDate>{Rok}-12-01T10:15:00</ReceiptDate><Formular>{formular}</Formular></Sprava>");
        }

        /// <summary>An RB-TEAM dog-tax form of that kind and year with its dogs.</summary>
        static string DanZaPsa(string druh, int rok, string psy) =>
            $"<DanZaPsa><Rok>{rok}</Rok><DruhPriznania>{druh}</DruhPriznania><PravnyVztah>vlastník psa</PravnyVztah><Poznamka>dva psy</Poznamka>{Osoba}<Psy>{psy}</Psy></DanZaPsa>";

        /// <summary>The e-filings window from the menu, on its (one) new filing.</summary>
        static InfoUPVS Okno()
        {
            Menu("ÚPVS > Podania");
            var grid = (DataGridView)Ovladac(G.oInfoUPVS, "oDCbBrowser1").Ctl;
            // The handlers act on the current cell, so row 0 is selected; an empty grid would make
            // Rows[0] throw.
            grid.CurrentCell = grid.Rows[0].Cells[0];
            return (InfoUPVS)G.oInfoUPVS;
        }

        static __Usual Nacitaj(params object[] odpovede)
        {
            var okno = Okno();
            // Answers are enqueued before the button is pressed so that prompts raised during
            // loading take them in order.
            foreach (object o in odpovede) VO.TextBox.Answers.Enqueue(o);
            return okno.btnNacitajPodanie();
        }

        /// <summary>
        /// concat_ws skips NULLs but keeps empty strings, so a NULL id_upvs yields "". If no dog
        /// row matches, Hodnota's result is asserted to be null.
        /// </summary>
        static object Pes(string stlpce, string znamka) => Hodnota($"select concat_ws(' ',{stlpce}) from dbo.sub_pes{Rok} where rodcis=916001 and znamka='{znamka}'");

        [Fact]
        public void ADeclarationWritesItsRowAndEachDogWithTheJournalCommitted()
        {
            Vloz("016", DanZaPsa("priznanie", Rok, "<Pes><EvidencneCislo>T16A</EvidencneCislo><Plemeno>bígl</Plemeno><DatumZaciatkuChovu>2024-03-01</DatumZaciatkuChovu></Pes>"
                + "<Pes><EvidencneCislo>T16B</EvidencneCislo><Meno>Dunčo</Meno></Pes>"));
            // The load returns the record number 916001 as a double.
            Spusti(() => Assert.Equal(916001.0, (double)Nacitaj()), RbTeam);
            // vlastnik is .T. for "vlastník psa", and pozn carries the form's Poznamka.
            Assert.Equal("916001 1 Malá .F. .T. 1.00 dva psy", Hodnota($"select concat_ws(' ',rodcis,poradie,priezvisko,ztp,vlastnik,zaklad,pozn) from dbo.pes{Rok} where rodcis=916001"));
            // The pes row's tmst is reused to check that the dogs and the journal entries belong
            // to it.
            string tmst = (string)Hodnota($"select tmst from dbo.pes{Rok} where rodcis=916001");
            // porcis follows the dog's order in the form. The date 2024-03-01 comes back as
            // 01.03.2024, id_upvs is the folder name, and typ_ws is the message type.
            Assert.Equal($"{tmst} 1 bígl 01.03.2024 T16 016", Pes("tmst,porcis,druh,drzanie_od,id_upvs,typ_ws", "T16A"));
            // The second dog gets porcis 2, and its ucel equals the form's Poznamka.
            Assert.Equal($"{tmst} 2 Dunčo dva psy", Pes("tmst,porcis,meno_psa,ucel", "T16B"));
            Assert.Equal(2L, Hodnota($"select count(*) from dbo.zurnal where rodcis=916001 and tmst='{tmst}'"));
        }

        [Fact]
        public void AFilingTakenInIsListedAsExistingAndTakingItInAgainWritesNothing()
        {
            Vloz("016", DanZaPsa("priznanie", Rok, "<Pes><EvidencneCislo>T16A</EvidencneCislo></Pes>"));
            Spusti(() =>
            {
                Assert.Equal(916001.0, (double)Nacitaj());
                // A second load of the same filing returns nil, and the last text shown is the
                // warning.
                Assert.True(Nacitaj().IsNil);
                Assert.Equal("Upozornenie: Podanie už existuje", VO.TextBox.Shown.Last());
            }, RbTeam);
            // After two loads the counts stay at one pes row, one dog and one journal entry.
            Assert.Equal("1 1 1", Hodnota($"select concat_ws(' ',(select count(*) from dbo.pes{Rok} where rodcis=916001),(select count(*) from dbo.sub_pes{Rok} where rodcis=916001),"
                + "(select count(*) from dbo.zurnal where rodcis=916001))"));
        }

        [Fact]
        public void AnotherYearsDeclarationIsRefused()
        {
            // The form's year is Rok - 1, so it does not match the current year.
            Vloz("016", DanZaPsa("priznanie", Rok - 1, "<Pes><EvidencneCislo>T16A</EvidencneCislo></Pes>"));
            Spusti(() =>
            {
                Assert.Equal(0, (int)Nacitaj());
                Assert.Contains(VO.TextBox.Shown, t => t.Contains("nesúhlasí s aktuálnym rokom"));
            }, RbTeam);
            // A refused declaration leaves no pes row and no dog.
            Assert.Equal(0L, Hodnota($"select count(*) from dbo.pes{Rok} where rodcis=916001"));
            Assert.Null(Pes("znamka", "T16A"));
        }

        [Fact]
        public void ACorrectiveDeclarationStampsEachOfItsDogsFoundByTag()
        {
            // Tags T16A, T16C and T16D are seeded. The form lists T16A, the unknown T16X, and
            // T16C.
            Vloz("016", DanZaPsa("opravné priznanie", Rok, "<Pes><EvidencneCislo>T16A</EvidencneCislo><Plemeno>bígl</Plemeno><DatumZaciatkuChovu>2024-03-01</DatumZaciatkuChovu></Pes>"
                + "<Pes><EvidencneCislo>T16X</EvidencneCislo><Plemeno>kólia</Plemeno></Pes><Pes><EvidencneCislo>T16C</EvidencneCislo><Meno>D'Artagnan</Meno></Pes>"),
                "T16A", "T16C", "T16D");
            Spusti(() =>
            {
                Assert.Equal(916001.0, (double)Nacitaj());
                Assert.Contains(VO.TextBox.Shown, t => t.Contains("Známka T16X v PES neexistuje"));
            }, RbTeam);
            // Found tags are updated in place with the form's breed, date and name; the apostrophe
            // in D'Artagnan is stored intact.
            Assert.Equal("T16 016 bígl 01.03.2024", Pes("id_upvs,typ_ws,druh,drzanie_od", "T16A"));
            Assert.Equal("T16 D'Artagnan", Pes("id_upvs,meno_psa", "T16C"));
            // T16D is absent from the form, so its id_upvs stays NULL and concat_ws gives "".
            Assert.Equal("", Pes("id_upvs", "T16D"));
            // A corrective declaration writes no pes row.
            Assert.Equal(0L, Hodnota($"select count(*) from dbo.pes{Rok} where rodcis=916001"));
        }

        [Theory]
        [InlineData("dodatočné priznanie", "nie je zapojené")]
        [InlineData("oznámenie", "Neznámy druh priznania")]
        public void ASupplementaryOrUnknownKindWritesNothing(string druh, string oznam)
        {
            Vloz("016", DanZaPsa(druh, Rok, "<Pes><EvidencneCislo>T16A</EvidencneCislo></Pes>"));
            Spusti(() =>
            {
                Assert.Equal(0, (int)Nacitaj());
                Assert.Contains(VO.TextBox.Shown, t => t.Contains(oznam));
            }, RbTeam);
            // Both counts are summed, so the single expected 0 means neither table got a row.
            Assert.Equal(0L, Hodnota($"select (select count(*) from dbo.pes{Rok} where rodcis=916001) + (select count(*) from dbo.sub_pes{Rok} where rodcis=916001)"));
        }

        [Fact]
        public void AnUpvsDeclarationWritesItsRowInsertsNewDogsAndUpdatesKnownOnes()
        {
            // This UPVS shape nests the data under PriznanieKDaniZaPsa and wraps codes in Name
            // elements. T16C is seeded with porcis 1.
            Vloz("016", $"<DanZaPsa>{Osoba}<PriznanieKDaniZaPsa><ZakladDane>2</ZakladDane><PravnyVztah><Name>Vlastník psa</Name></PravnyVztah><Psy>"
                + $"<Pes><EvidencneCislo>T16A</EvidencneCislo><Vek><Hodnota>3</Hodnota></Vek><Plemeno><Name>bígl</Name></Plemeno><DatumVznikuDanovejPovinnosti>{Rok}-02-01</DatumVznikuDanovejPovinnosti></Pes>"
                + "<Pes><EvidencneCislo>T16C</EvidencneCislo><Plemeno><Name>puli</Name></Plemeno></Pes></Psy></PriznanieKDaniZaPsa></DanZaPsa>", "T16C");
            Spusti(() => Assert.Equal(916001.0, (double)Nacitaj()), Nastavenia);
            Assert.Equal("916001 1 Malá .T. 2.00", Hodnota($"select concat_ws(' ',rodcis,poradie,priezvisko,vlastnik,zaklad) from dbo.pes{Rok} where rodcis=916001"));
            // The new tag T16A takes porcis 2, the next after the seeded 1. datumod comes from
            // DatumVznikuDanovejPovinnosti, and datumdo is 31.12 of Rok.
            Assert.Equal($"2 bígl 3 01.02.{Rok} 31.12.{Rok} T16", Pes("porcis,druh,vek,datumod,datumdo,id_upvs", "T16A"));
            // The known tag T16C keeps porcis 1 and gets the new breed and id_upvs.
            Assert.Equal("1 puli T16", Pes("porcis,druh,id_upvs", "T16C"));
        }

        [Fact]
        public void ARegistrationWithoutDatesKeepsThemEmpty()
        {
            Vloz("036", $"<RegistraciaPsa>{Osoba}<UmiestnenieChovnehoPriestoru>Dlhá 5</UmiestnenieChovnehoPriestoru><EvidenciaPsa><EvidencnaZnamka>T16E</EvidencnaZnamka>"
                + "<MenoPsa>Bobo</MenoPsa><Pohlavie><Name>pes</Name></Pohlavie></EvidenciaPsa></RegistraciaPsa>");
            // The single queued answer replies yes to the prompt raised while loading a
            // registration.
            Spusti(() => Assert.Equal(916001.0, (double)Nacitaj(VO.TextBox.BOXREPLYYES)), Nastavenia);
            // Both empty dates keep their separators: "pes" + " " + "" + " " + "" + " " + "036"
            // gives three spaces.
            Assert.Equal("Dlhá 5 Bobo pes   036", Pes("chovpr,meno_psa,pohlavie,trim(drzanie_od),datum_ukonc,typ_ws", "T16E"));
        }

        [Fact]
        public void AnIrsp2FormIsReadBySectionsNamedWithOrWithoutBracketsAndByTheNamesOfItsCodes()
        {
            Vloz("016", "<Podanie xmlns=\"http://example.sk/form\"><IdentifikacneUdaje><DruhOsoby>FO</DruhOsoby></IdentifikacneUdaje><Ziadatel><IdentifikaciaOsoby>"
                + "<Meno>Eva</Meno><Priezvisko>Malá</Priezvisko></IdentifikaciaOsoby></Ziadatel><AdresaZiadatela><UlicaACislo><Ulica>Dlhá</Ulica><OrientacneCislo>5</OrientacneCislo>"
                + "</UlicaACislo><Obec><Code>SK1</Code><Name>Trnava</Name></Obec><PSC>91701</PSC><Stat><Code>703</Code><Name>Slovenská republika</Name></Stat></AdresaZiadatela>"
                + "<KontaktneUdajeZiadatela><TelefonneCislo><MedzinarodneVolacieCislo>+421</MedzinarodneVolacieCislo><Cislo>905123456</Cislo></TelefonneCislo></KontaktneUdajeZiadatela>"
                + "<FormaDoruceniaRozhodnutia><AdresaDorucenia><Meno>Eva</Meno><Priezvisko>Malá</Priezvisko><UlicaACislo><Ulica>Krátka</Ulica></UlicaACislo>"
                + "<Obec><Code>SK2</Code><Name>Hlohovec</Name></Obec><Stat><Code>703</Code><Name>Slovenská republika</Name></Stat></AdresaDorucenia></FormaDoruceniaRozhodnutia></Podanie>");
            Spusti(() =>
            {
                // The compare button fills the form arrays checked below without writing to the
                // database.
                Okno().btnPorovnajPodanie();
                // Joins element [1] of each row with "|" so that empty fields still show as
                // adjacent separators.
                string Hodnoty(__Array a) => string.Join("|", a.Select(r => ((__Array)r)[1].ToString()));
                Assert.Equal("Eva Malá", ((__Array)Z.aSamoneurAdresar[1])[1] + " " + ((__Array)Z.aSamoneurAdresar[2])[1]);
                // Street and orientation number are joined as "Dlhá 5", and the number also
                // appears alone. The state is written "Slovensko" rather than the form's Name
                // text.
                Assert.Equal("Dlhá 5|5||91701|Trnava|Slovensko", Hodnoty(Z.aFormularAdresa));
                Assert.Equal("+421905123456", ((__Array)Z.aFormularContactValues[1])[1].ToString());
                // The delivery address ends with the recipient's name joined from Meno and
                // Priezvisko.
                Assert.Equal("Krátka||||Hlohovec|Slovensko|Eva Malá", Hodnoty(Z.aFormularFaktAdresa));
            }, Nastavenia.Append("G_IRSP2 = .T.").ToArray());
        }
    }
}
