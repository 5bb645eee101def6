using System.Linq;
using bTools.bBrowser;
using bTools.bServer;
using ObvaRo;
using static Global.Functions;

namespace Z06_OPBK
{
    /// <summary>
    /// The e-filings (ÚPVS) window: the new filings (auData1) and those taken in but not yet notified
    /// (auData2), with the actions on a filing: its attachments, its comparison with the taxpayer,
    /// and its taking in (a new taxpayer where its sender is none).
    /// </summary>
    public class InfoUPVS : VO.DialogWindow
    {
        protected bBrowser oDCbBrowser1, oDCbBrowser2;
        protected VO.PushButton oCCbtnZobrazPodanie, oCCbtnPorovnajPodanie, oCCbtnNacitajPodanie, oCCbtnNacitajPodanieBezZapisu;

        public InfoUPVS(object oOwner) : base(oOwner)
        {
            Caption = "Podania ÚPVS";
            Width = 960;
            Height = 640;
            new VO.FixedText(this, 100, "Nové podania");
            oDCbBrowser1 = new bBrowser(this, 101);
            oCCbtnZobrazPodanie = new VO.PushButton(this, 102, "Zobraz podanie", "btnZobrazPodanie");
            oCCbtnPorovnajPodanie = new VO.PushButton(this, 103, "Porovnaj podanie", "btnPorovnajPodanie");
            oCCbtnNacitajPodanie = new VO.PushButton(this, 107, "Načítaj podanie", "btnNacitajPodanie");
            oCCbtnNacitajPodanieBezZapisu = new VO.PushButton(this, 104, "Načítaj podanie bez zápisu", "btnNacitajPodanieBezZapisu");
            new VO.FixedText(this, 105, "Prevzaté podania bez notifikácie");
            oDCbBrowser2 = new bBrowser(this, 106);
        }

        /// <summary>Shows the two lists as they are now.</summary>
        public void Napln()
        {
            Zobraz(oDCbBrowser1, auData1, "poradie,id_upvs,rodcis,popis_ws,sender,stav_upvs,typ_ws,ks,referent,stav,datum",
                "datum:Dátum,rodcis:VS,sender:Odosielateľ,typ_ws:Typ,popis_ws:Služba,stav_upvs:Stav,referent:Referent");
            Zobraz(oDCbBrowser2, auData2, "poradie,id_upvs,rodcis,pov_rodcis,priezvisko,ks,format,typ_ws,popis_ws,prilohy",
                "rodcis:VS,priezvisko:Priezvisko,ks:KS,format:Agenda,typ_ws:Typ,popis_ws:Služba,prilohy:Prílohy");
        }

        private static void Zobraz(bBrowser oBrowser, __Array aData, string cPolia, string cStlpce)
        {
            var oServer = new bArrayServer(new __Array(cPolia.Split(',').Select(c => (__Usual)new __Array(new __Usual[] { c, "C", 100, 0 }))), aData, 2);
            oBrowser.Use(new __Usual(oServer), new __Array());
            int n = 0;
            foreach (string[] s in cStlpce.Split(',').Select(c => c.Split(':')))
            {
                var oStlpec = new bDataColumn(new __Usual(oBrowser), new __Usual(oServer), new __Symbol(s[0]), new __Symbol("FIELD")) { Caption = s[1] };
                oBrowser.AddColumn(oStlpec);
                oBrowser.OpenColumn(new __Usual(oStlpec), ++n);
            }
            oBrowser.Refresh();
        }

        /// <summary>The row of the list that the browser shows, where one is chosen; else null with a notice.</summary>
        private static __Array Riadok(bBrowser oBrowser, __Array aData)
        {
            int n = oBrowser.SelectionFirstRow();
            if (n > 0 && aData != null && n <= aData.Count) return (__Array)aData[n - 1];
            UtilityFunctions.Functions.OZT("Upozornenie", "Vyber podanie");
            return null;
        }

        /// <summary>The attachments of the chosen filing (of the browser given, else of the new ones; a new one's are taken from the e-desk first).</summary>
        public virtual __Usual btnZobrazPodanie(params __Usual[] a)
        {
            var oBrowser = a.Length > 0 && __Usual.ToObject(a[0]) is bBrowser b ? b : oDCbBrowser1;
            __Array r = Riadok(oBrowser, oBrowser == oDCbBrowser1 ? auData1 : auData2);
            if (r == null) return __Usual._NIL;
            if (oBrowser == oDCbBrowser1) EmailDLL.Functions.WS_R2(r[1], true);
            UtilityFunctions.Functions.NaplnPrilohy(r[1]);
            (oInfoPrilohy as InfoPrilohy)?.Close();
            oInfoPrilohy = new InfoPrilohy(this, new __Usual(this));
            ((InfoPrilohy)oInfoPrilohy).Show();
            return __Usual._NIL;
        }

        public virtual __Usual CellDoubleClick(params __Usual[] a) => btnZobrazPodanie(a);

        /// <summary>Compares the chosen new filing's applicant with its taxpayer (InfoPanel2).</summary>
        public virtual __Usual btnPorovnajPodanie(params __Usual[] a)
        {
            __Array r = Riadok(oDCbBrowser1, auData1);
            if (r == null || Functions.NaplnPodanie(r[1], r[6], false).IsNil) return __Usual._NIL;
            string[] aPolia = { "priezvisko", "meno", "titul", "ulica", "cislo", "psc", "mesto", "stat", "telefon" };
            var oSel = new VO.SQLSelect("select " + string.Join(",", aPolia) + ",idgovis,datum_podania," + Functions.Rc + " as rc from evidpopl where rodcis = @p0", oSpojenie1, (int)r[2]);
            oSel.Execute();
            string P(string c) => ObvaRo.Core.Functions.AllTrim(oSel.FIELDGET(c));
            __Usual[] aFakt = { r[2], "", "" };
            Functions.AktualizujFaktAdresa(aFakt);
            var oPanel = new InfoPanel2(this, "Porovnaj");
            oPanel.Napln("Porovnanie podania " + r[1] + " s poplatníkom " + r[2], string.Join("\r\n", aPolia.Select(c => c + ": " + P(c))),
                Riadky(Functions.aSamoneurAdresar) + Riadky(Functions.aFormularAdresa) + Riadky(Functions.aFormularContactValues), aFakt[1], aFakt[2],
                "", "", "", "", P(G_VERSION == "Obsanor" || G_VERSION == "Staré Mesto" ? "datum_podania" : "idgovis"), P("rc"), r[4], Functions.SenderNaRC(r[4]));
            oPanel.Show();
            return new __Usual(oPanel);
        }

        private static string Riadky(__Array a) => string.Concat(a.Where(x => !ObvaRo.RT.Functions.Empty(x[1])).Select(x => x[0] + ": " + x[1] + "\r\n"));

        /// <summary>Takes in the chosen new filing (only one of status N) and writes it to its agenda, then reads the lists again.</summary>
        public virtual __Usual btnNacitajPodanie(params __Usual[] a) => Nacitaj(Functions.NacitajPodanie);

        /// <summary>Takes in the chosen new filing without writing it to an agenda, then reads the lists again.</summary>
        public virtual __Usual btnNacitajPodanieBezZapisu(params __Usual[] a) => Nacitaj(Functions.PrevezmiPodanie);

        private __Usual Nacitaj(System.Func<__Usual, __Usual> fPrevezmi)
        {
            __Array r = Riadok(oDCbBrowser1, auData1);
            if (r == null) return __Usual._NIL;
            if (r[9] != "N")
            {
                UtilityFunctions.Functions.OZT("Upozornenie", r[5]);
                return __Usual._NIL;
            }
            __Usual nRodcis = fPrevezmi(r);
            Functions.NaplnauData1_Upvs();
            Functions.NaplnauData2Upvs_RB_TEAM();
            Napln();
            return nRodcis;
        }
    }
}
