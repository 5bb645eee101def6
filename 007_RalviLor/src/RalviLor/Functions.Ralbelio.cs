using ObvaRo;
using VO;
using static Global.Functions;
using Core = ObvaRo.Core.Functions;
using RT = ObvaRo.RT.Functions;

namespace RalviLor
{
    /// <summary>The waste fee windows' member lists (odpady_zoznam of the year) and new fee rows.</summary>
    public static partial class Functions
    {
        private static readonly string[] aZoznamPolia = { "priezv", "meno", "datnar", "ulica", "rc", "datumod1", "datumdo1", "zapocitaj", "poznamka" };
        private static Control ZoznamOvl(__Usual u) => (Control)__Usual.ToObject(u);

        /// <summary>Runs a statement with values @p0, @p1, ... in the shell's transaction (opened when none is); shows its error.</summary>
        public static bool VykonajSql(string cSql, params object[] aHodnoty)
        {
            var oSpoj = (SQLConnection)oSpojenie1;
            if (oSpoj.Transaction == null) oSpoj.Transaction = oSpoj.Connection.BeginTransaction();
            var oStmt = new SQLStatement(cSql, oSpoj, aHodnoty);
            oStmt.Execute();
            return UtilityFunctions.Functions.ShowSelError_xide(true, false, oStmt);
        }

        /// <summary>Fills the list with the persons of the fee row ptmst.</summary>
        public static __Usual NaplnZoznam(params __Usual[] x)
        {
            var oZoznam = (ListView)ZoznamOvl(x[1]);
            oZoznam.DeleteAll();
            var oSel = new SQLSelect("select * from odpady_zoznam" + G_ROK + " where vla_tmst=@p0 order by idzoznam", oSpojenie1, Core.AllTrim(x[0]));
            oSel.Execute();
            for (; !oSel.EoF; oSel.Skip())
            {
                var oPolozka = new ListViewItem();
                foreach (string c in aZoznamPolia) oPolozka.SetText(Core.AllTrim(oSel.FIELDGET(c)), c);
                oPolozka.SetText(oSel.FIELDGET("idzoznam"), "idzoznam");
                oZoznam.AddItem(oPolozka);
            }
            return UtilityFunctions.Functions.ShowSelError_xide(false, false, oSel);
        }

        /// <summary>Adds the person of the entry fields (x[1..9]) to the fee row x[10] and empties the fields.</summary>
        public static __Usual btnPridat(params __Usual[] x)
        {
            if (!VykonajSql("insert into odpady_zoznam" + G_ROK + "(vla_tmst,priezv,meno,datnar,ulica,rc,datumod1,datumdo1,zapocitaj,poznamka) values(@p0,@p1,@p2,@p3,@p4,@p5,@p6,@p7,@p8,@p9)",
                Core.AllTrim(ZoznamOvl(x[10]).Value), ZoznamHodnota(x[1]), ZoznamHodnota(x[2]), ZoznamHodnota(x[3]), ZoznamHodnota(x[4]), ZoznamHodnota(x[5]), ZoznamHodnota(x[6]), ZoznamHodnota(x[7]), ZoznamHodnota(x[8]), ZoznamHodnota(x[9])))
                return false;
            RT.Send(oShellOkno, "Commit");
            btnNuluj(x[1], x[2], x[3], x[4], x[5], x[6], x[7], x[8], x[9]);
            return NaplnZoznam(ZoznamOvl(x[10]).Value, x[0]);
        }

        /// <summary>Puts the selected person into the entry fields for an edit (idzoznam x[1]); OK and Opustiť stand for Pridať, Vymazať, Upraviť.</summary>
        public static __Usual btnUpravit(params __Usual[] x)
        {
            ListViewItem oPolozka = ((ListView)ZoznamOvl(x[0])).GetSelectedItem();
            if (oPolozka == null)
            {
                UtilityFunctions.Functions.OZT("Oznam", "Vyber osobu zo zoznamu");
                return false;
            }
            string[] aPoradie = { "priezv", "meno", "rc", "datumod1", "datumdo1", "zapocitaj", "datnar", "ulica", "poznamka" };
            for (int i = 0; i < 9; i++) ZoznamOvl(x[i + 2]).Value = oPolozka.GetText(aPoradie[i]);
            ZoznamOvl(x[1]).Value = oPolozka.GetText("idzoznam");
            return ZoznamTlacidla(x[11], x[12], x[13], x[14], x[15], true);
        }

        /// <summary>Saves the edited person (entry fields x[1..9], idzoznam x[10]) of the fee row x[11] and ends the edit.</summary>
        public static __Usual btnOK(params __Usual[] x)
        {
            if (!VykonajSql("update odpady_zoznam" + G_ROK + " set priezv=@p0,meno=@p1,datnar=@p2,ulica=@p3,rc=@p4,datumod1=@p5,datumdo1=@p6,zapocitaj=@p7,poznamka=@p8 where idzoznam=@p9",
                ZoznamHodnota(x[1]), ZoznamHodnota(x[2]), ZoznamHodnota(x[3]), ZoznamHodnota(x[4]), ZoznamHodnota(x[5]), ZoznamHodnota(x[6]), ZoznamHodnota(x[7]), ZoznamHodnota(x[8]), ZoznamHodnota(x[9]), (int)RT.Val(ZoznamHodnota(x[10]))))
                return false;
            RT.Send(oShellOkno, "Commit");
            btnOpustit(x[1], x[2], x[3], x[4], x[5], x[6], x[7], x[8], x[9], x[12], x[13], x[14], x[15], x[16]);
            return NaplnZoznam(ZoznamOvl(x[11]).Value, x[0]);
        }

        /// <summary>Ends a person's edit without saving: the entry fields emptied, Pridať, Vymazať, Upraviť back.</summary>
        public static __Usual btnOpustit(params __Usual[] x)
        {
            btnNuluj(x[0], x[1], x[2], x[3], x[4], x[5], x[6], x[7], x[8]);
            return ZoznamTlacidla(x[9], x[10], x[11], x[12], x[13], false);
        }

        /// <summary>Empties the person's entry fields (counted, "A", by default).</summary>
        public static __Usual btnNuluj(params __Usual[] x)
        {
            for (int i = 0; i < 9; i++) ZoznamOvl(x[i]).Value = aZoznamPolia[i] == "zapocitaj" ? "A" : "";
            return true;
        }

        /// <summary>Deletes the person selected in the list x[1] of the fee row x[0].</summary>
        public static __Usual btnVymazat(params __Usual[] x)
        {
            ListViewItem oPolozka = ((ListView)ZoznamOvl(x[1])).GetSelectedItem();
            if (oPolozka == null || !UtilityFunctions.Functions.OznamOtazka("Vymazanie", "Vymazať " + oPolozka.GetText("priezv") + " " + oPolozka.GetText("meno") + " ?")) return false;
            if (!VykonajSql("delete from odpady_zoznam" + G_ROK + " where idzoznam=@p0", (int)RT.Val(oPolozka.GetText("idzoznam")))) return false;
            RT.Send(oShellOkno, "Commit");
            return NaplnZoznam(ZoznamOvl(x[0]).Value, x[1]);
        }

        private static string ZoznamHodnota(__Usual u) => Core.AllTrim(ZoznamOvl(u).Value);

        private static bool ZoznamTlacidla(__Usual oPridat, __Usual oVymazat, __Usual oUpravit, __Usual oOK, __Usual oOpustit, bool lOprava)
        {
            foreach (__Usual u in new[] { oPridat, oVymazat, oUpravit }) if (lOprava) ZoznamOvl(u).Hide(); else ZoznamOvl(u).Show();
            foreach (__Usual u in new[] { oOK, oOpustit }) if (lOprava) ZoznamOvl(u).Show(); else ZoznamOvl(u).Hide();
            return true;
        }

        /// <summary>
        /// Inserts the new waste fee row of the payer ZistiIdentUdaje found (G_RODCIS, G_PRIEZV, G_PRAV, G_ULICA, code G_KSYMBOL)
        /// with the sub-number nRodcis1, and its journal row; its tmst, or "" when there is no payer or the insert fails.
        /// </summary>
        public static string InsOdpadyRalbelio(__Usual nRodcis1)
        {
            string cTmst = UtilityFunctions.Functions.ZistiTimeStamp();
            if (G_RODCIS == 0 || !VykonajSql("insert into " + G_FORMAT[0] + "(tmst,rodcis,rodcis1,priezvisko,ks,prav,ulica) values(@p0,@p1,@p2,@p3,@p4,@p5,@p6)",
                cTmst, G_RODCIS, (int)nRodcis1, G_PRIEZV, G_KSYMBOL, G_PRAV, G_ULICA))
                return "";
            return (bool)RT.Send(oShellOkno, "P_Zurnal", cTmst, CCODE, G_RODCIS, "N", "M", "odpady", 0, __Usual._NIL, 0) ? cTmst : "";
        }
    }
}
