using System.Linq;
using ObvaRo;
using static Global.Functions;
using RT = ObvaRo.RT.Functions;

namespace RalviLor
{
    /// <summary>The persons of a waste fee row (odpady_zoznam&lt;ROK&gt;): the list, its entry fields and buttons; a new waste fee row.</summary>
    public static partial class Functions
    {
        private static VO.Control ZoznamOvl(__Usual u) => (VO.Control)__Usual.ToObject(u);
        private static string ZoznamText(__Usual u) => ZoznamOvl(u).Value.IsNil ? "" : ZoznamOvl(u).Value.ToString().Trim();
        private static string ZoznamTabulka => "odpady_zoznam" + G_ROK;

        /// <summary>The columns of the entry fields in the order btnPridat, btnOK and btnNuluj take them.</summary>
        private static readonly string[] aZoznamOsoba = { "priezv", "meno", "datnar", "ulica", "rc", "datumod1", "datumdo1", "zapocitaj", "poznamka" };

        /// <summary>Runs a statement with values @p0, @p1, ... in the shell's transaction; false on error (shown).</summary>
        public static bool VykonajSQL(string cSql, params object[] aHodnoty) => ((OknaPriStarte.ShellOkno)oShellOkno).StmtExecPar(cSql, aHodnoty);

        private static bool ZoznamZapis(string cSql, params object[] aHodnoty)
        {
            bool lOk = VykonajSQL(cSql, aHodnoty);
            ObvaRo.RT.Functions.Send(oShellOkno, lOk ? "Commit" : "Rollback");
            return lOk;
        }

        /// <summary>Fills the list with the persons of the fee row cTmst.</summary>
        public static __Usual NaplnZoznam(__Usual cTmst, __Usual oList)
        {
            var oZoznam = (VO.ListView)__Usual.ToObject(oList);
            oZoznam.DeleteAll();
            var oSel = new VO.SQLSelect("select * from " + ZoznamTabulka + " where vla_tmst=@p0 order by idzoznam", oSpojenie1, cTmst.ToString().Trim());
            oSel.Execute();
            for (; !oSel.EoF; oSel.Skip())
            {
                var oPolozka = new VO.ListViewItem();
                for (int i = 1; i <= oSel.FCOUNT; i++) oPolozka.SetValue(oSel.FIELDGET(i), oSel.FieldName(i));
                oZoznam.AddItem(oPolozka);
            }
            return true;
        }

        /// <summary>Clears the entry fields (priezv, meno, datnar, ulica, rc, datumod1, datumdo1, zapocitaj "A", poznamka).</summary>
        public static __Usual btnNuluj(params __Usual[] a)
        {
            for (int i = 0; i < 9; i++) ZoznamOvl(a[i]).Value = i == 7 ? "A" : "";
            return true;
        }

        /// <summary>Adds the person of the entry fields (a[1..9]) to the fee row of a[10] and shows the list a[0] again.</summary>
        public static __Usual btnPridat(params __Usual[] a)
        {
            string cTmst = ZoznamText(a[10]);
            ZoznamZapis("insert into " + ZoznamTabulka + "(vla_tmst," + string.Join(",", aZoznamOsoba) + ") values(" + string.Join(",", Enumerable.Range(0, 10).Select(i => "@p" + i)) + ")",
                new object[] { cTmst }.Concat(a.Skip(1).Take(9).Select(ZoznamText)).ToArray());
            NaplnZoznam(cTmst, a[0]);
            return btnNuluj(a.Skip(1).Take(9).ToArray());
        }

        /// <summary>Shows buttons a[0..2] (add, delete, edit) and hides a[3..4] (OK, cancel), or the other way round.</summary>
        private static __Usual ZoznamTlacidla(__Usual[] a, bool lZoznam)
        {
            for (int i = 0; i < 5; i++)
                if (i < 3 == lZoznam) ZoznamOvl(a[i]).Show(); else ZoznamOvl(a[i]).Hide();
            return true;
        }

        /// <summary>Puts the person chosen in the list a[0] into the entry fields (id into a[1]) for an edit: only OK and cancel stay.</summary>
        public static __Usual btnUpravit(params __Usual[] a)
        {
            VO.ListViewItem oPolozka = ((VO.ListView)__Usual.ToObject(a[0])).GetSelectedItem();
            if (oPolozka == null)
            {
                UtilityFunctions.Functions.OZT("Oprava", "Vyber osobu v zozname");
                return false;
            }
            string[] aPole = { "priezv", "meno", "rc", "datumod1", "datumdo1", "zapocitaj", "datnar", "ulica", "poznamka" };
            for (int i = 0; i < 9; i++) ZoznamOvl(a[i + 2]).Value = ZoznamHodnota(oPolozka.GetValue(aPole[i]));
            ZoznamOvl(a[1]).Value = oPolozka.GetValue("idzoznam");
            return ZoznamTlacidla(a.Skip(11).ToArray(), false);
        }

        private static __Usual ZoznamHodnota(__Usual u) => u.IsNil ? "" : u.ToString().Trim();

        /// <summary>Saves the edited person (entry fields a[1..9], id a[10]) of the fee row a[11] and returns to the list.</summary>
        public static __Usual btnOK(params __Usual[] a)
        {
            ZoznamZapis("update " + ZoznamTabulka + " set " + string.Join(",", aZoznamOsoba.Select((c, i) => c + "=@p" + (i + 1))) + " where idzoznam=@p0",
                new object[] { (long)ObvaRo.RT.Functions.Val(ZoznamText(a[10])) }.Concat(a.Skip(1).Take(9).Select(ZoznamText)).ToArray());
            NaplnZoznam(ZoznamText(a[11]), a[0]);
            return btnOpustit(a.Skip(1).Take(9).Concat(a.Skip(12)).ToArray());
        }

        /// <summary>Leaves the edit of a person: clears the entry fields a[0..8], buttons a[9..13] back to the list's.</summary>
        public static __Usual btnOpustit(params __Usual[] a)
        {
            btnNuluj(a.Take(9).ToArray());
            return ZoznamTlacidla(a.Skip(9).ToArray(), true);
        }

        /// <summary>Deletes the person chosen in the list a[1] (after a question) from the fee row of a[0].</summary>
        public static __Usual btnVymazat(params __Usual[] a)
        {
            VO.ListViewItem oPolozka = ((VO.ListView)__Usual.ToObject(a[1])).GetSelectedItem();
            if (oPolozka == null || !UtilityFunctions.Functions.OznamOtazka("Vymazanie", "Vymazať " + ZoznamHodnota(oPolozka.GetValue("priezv")) + " zo zoznamu ?"))
                return false;
            ZoznamZapis("delete from " + ZoznamTabulka + " where idzoznam=@p0", (long)oPolozka.GetValue("idzoznam"));
            return NaplnZoznam(ZoznamText(a[0]), a[1]);
        }

        /// <summary>Inserts the waste fee row nRodcis1 of the payer that ZistiIdentUdaje found; its new tmst, or "" when there is none.</summary>
        public static string InsOdpadyObreren(__Usual nRodcis1)
        {
            string cTmst = UtilityFunctions.Functions.ZistiTimeStamp();
            return G_RODCIS != 0 && VykonajSQL("insert into " + G_FORMAT[0] + "(tmst,rodcis,rodcis1,priezvisko,ks,prav,ulica) values(@p0,@p1,@p2,@p3,@p4,@p5,@p6)",
                cTmst, (long)G_RODCIS, (long)nRodcis1, G_PRIEZV, GAktualneKS, G_PRAV, G_ULICA) ? cTmst : "";
        }

        /// <summary>
        /// A waste window's CelkPrepocet (x: the select, IbaKontrola, BezDialogu): each row of the select goes into the hidden edit
        /// form oOkno (NaplnOdpady), PrepocetDane gives its new tax, and a changed row (every row when the dialog says "Vsetky") is
        /// saved (UpdOdpady) with its journal row; with IbaKontrola the differences are only listed.
        /// </summary>
        public static __Usual CelkPrepocetOdpady(VO.DataWindow oOkno, __Usual[] x)
        {
            bool lKontrola = x.Length > 1 && !x[1].IsNil && (bool)x[1], lBezDialogu = x.Length > 2 && !x[2].IsNil && (bool)x[2];
            string cNadpis = G_FORMAT[0] + "- celkový prepočet", cVolba = "Vsetky";
            if (!lBezDialogu)
            {
                var oDialog = new DialogPrepocet(oOkno, G_FORMAT[0]);
                if (lKontrola) oDialog.IbaKontrola();
                oDialog.Show();
                if (oDialog.eDialogprepocet == "Navrat") return __Usual._NIL;
                cVolba = oDialog.eDialogprepocet;
            }
            var oSel = new VO.SQLSelect(x[0], oSpojenie1);
            oSel.Execute();
            if (!UtilityFunctions.Functions.ShowSelError_xide(false, false, oSel)) return __Usual._NIL;
            var oOznam = new InfOznam(oShellOkno);
            string cVypis = cNadpis + "   " + RT.DToC(RT.Today()) + "   " + ObvaRo.Core.Functions.Time() + "\r\n\r\n   VS          Pôv.daň         Nová daň          Rozdiel\r\n\r\n";
            int nZmien = 0;
            for (int nVeta = 1; !oSel.EoF; oSel.Skip(), nVeta++)
            {
                if (nVeta % 20 == 1) oOznam.info(RT.Str(nVeta, 6) + "/" + RT.Str(oSel.RecCount, 6), cNadpis);
                RT.Send(oOkno, "NaplnOdpady", oSel);
                __Usual nStara = oSel.FIELDGET("p_dan"), nNova = RT.Send(oOkno, "PrepocetDane", lKontrola ? true : __Usual._NIL);
                if (RT.Str(nStara, 15, 2) == RT.Str(nNova, 15, 2) && cVolba != "Vsetky") continue;
                if (!lKontrola)
                {
                    RT.Send(oOkno, "UpdOdpady", oSel);
                    RT.Send(oShellOkno, "P_Zurnal", oSel.FIELDGET("tmst"), CCODE, oSel.FIELDGET("rodcis"), "U", "M", G_FORMAT[0], nNova, __Usual._NIL, nStara);
                    RT.Send(oShellOkno, "Commit");
                }
                // Privileged users get no list of the changes.
                if (!G_PRIVILEG)
                {
                    nZmien++;
                    cVypis += RT.Str(oSel.FIELDGET("rodcis"), 7) + "  " + RT.Str(nStara, 15, 2) + "  " + RT.Str(nNova, 15, 2) + "  " + RT.Str(nStara - nNova, 15, 2) + "\r\n";
                }
            }
            oSel.Close();
            oOznam.EndWindow();
            if (nZmien == 0) UtilityFunctions.Functions.OZT("Kontrola", "Bez závad");
            else if (!lBezDialogu) UtilityFunctions.Functions.ZobrazCezWrite(cVypis);
            return __Usual._NIL;
        }
    }
}
