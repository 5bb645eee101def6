using System.Collections.Generic;
using System.Linq;
using ObvaRo;
using VO;
using static Global.Functions;

namespace RalviLor
{
    public static partial class Functions
    {
        // The persons' columns of odpady_zoznam<ROK> in the order the windows pass their edit fields.
        private static readonly string[] aZoznamStlpce = { "priezv", "meno", "datnar", "ulica", "rc", "datumod1", "datumdo1", "zapocitaj", "poznamka" };

        private static string Text(__Usual oEdit) => ((Control)__Usual.ToObject(oEdit)).TextValue.ToString().Trim();

        /// <summary>Runs a statement on the persons list and commits it; on an error shows it and rolls back.</summary>
        private static bool ZapisZoznam(string cSql, params object[] aHodnoty)
        {
            var oStmt = new SQLStatement(cSql, oSpojenie1, aHodnoty);
            oStmt.Execute();
            bool lOk = UtilityFunctions.Functions.ShowSelError_xide(true, false, oStmt);
            ObvaRo.RT.Functions.Send(oShellOkno, lOk ? "Commit" : "Rollback");
            return lOk;
        }

        /// <summary>Fills the list with the persons (odpady_zoznam of G_ROK) of the fee row tmst, each column from the field of its name.</summary>
        public static __Usual NaplnZoznam(params __Usual[] x)
        {
            var oList = (ListView)__Usual.ToObject(x[1]);
            var oSel = new SQLSelect("select * from odpady_zoznam" + G_ROK + " where vla_tmst=@p0 order by idzoznam", oSpojenie1, ObvaRo.Core.Functions.AllTrim(x[0]));
            oSel.Execute();
            oList.DeleteAll();
            for (; !oSel.EoF; oSel.Skip())
            {
                var oItem = new ListViewItem();
                for (int i = 1; i <= oSel.FCOUNT; i++) oItem.SetValue(oSel.FIELDGET(i), oSel.FieldName(i));
                oList.AddItem(oItem);
            }
            return true;
        }

        /// <summary>Empties the person's edit fields (surname, name, birth date, street, birth number, from, to, counted, remark).</summary>
        public static __Usual btnNuluj(params __Usual[] x)
        {
            foreach (__Usual oEdit in x.Take(9)) ((Control)__Usual.ToObject(oEdit)).Value = "";
            return __Usual._NIL;
        }

        /// <summary>Adds the person of the edit fields to the fee row (the last argument's tmst) and shows the list again.</summary>
        public static __Usual btnPridat(params __Usual[] x)
        {
            if (!ZapisZoznam("insert into odpady_zoznam" + G_ROK + "(vla_tmst," + string.Join(",", aZoznamStlpce) + ") values(@p0,@p1,@p2,@p3,@p4,@p5,@p6,@p7,@p8,@p9)",
                new[] { Text(x[10]) }.Concat(x.Skip(1).Take(9).Select(Text)).ToArray<object>()))
                return false;
            return NaplnZoznam(Text(x[10]), x[0]);
        }

        /// <summary>Puts the list's selected person into the edit fields to be changed (its id into the id field) and offers OK and Opusti in place of the list's buttons.</summary>
        public static __Usual btnUpravit(params __Usual[] x)
        {
            ListViewItem oItem = ((ListView)__Usual.ToObject(x[0])).GetSelectedItem();
            if (oItem == null) return false;
            ((Control)__Usual.ToObject(x[1])).Value = oItem.GetValue("idzoznam");
            string[] aPoradie = { "priezv", "meno", "rc", "datumod1", "datumdo1", "zapocitaj", "datnar", "ulica", "poznamka" };
            for (int i = 0; i < 9; i++) ((Control)__Usual.ToObject(x[i + 2])).Value = oItem.GetValue(aPoradie[i]).ToString().Trim();
            return Tlacidla(x.Skip(11).ToArray(), true);
        }

        /// <summary>Writes the edit fields to the person of the id field, shows the list of the fee row (tmst) again and ends the change.</summary>
        public static __Usual btnOK(params __Usual[] x)
        {
            if (!ZapisZoznam("update odpady_zoznam" + G_ROK + " set " + string.Join(",", aZoznamStlpce.Select((c, i) => c + "=@p" + (i + 1))) + " where idzoznam=@p0",
                new object[] { (int)ObvaRo.RT.Functions.Val(Text(x[10])) }.Concat(x.Skip(1).Take(9).Select(Text)).ToArray()))
                return false;
            NaplnZoznam(Text(x[11]), x[0]);
            return btnOpustit(x.Skip(1).Take(9).Concat(x.Skip(12)).ToArray());
        }

        /// <summary>Ends a change: empties the edit fields and gives back the list's buttons.</summary>
        public static __Usual btnOpustit(params __Usual[] x)
        {
            btnNuluj(x);
            return Tlacidla(x.Skip(9).ToArray(), false);
        }

        // Buttons Pridat, Vymazat, Upravit, OK, Opustit: while a person is changed only OK and Opustit show.
        private static __Usual Tlacidla(__Usual[] aTlacidla, bool lZmena)
        {
            for (int i = 0; i < 5; i++)
            {
                var oTlacidlo = (Control)__Usual.ToObject(aTlacidla[i]);
                if (i < 3 != lZmena) oTlacidlo.Show(); else oTlacidlo.Hide();
            }
            return __Usual._NIL;
        }

        /// <summary>Deletes the list's selected person and shows the list of the fee row (the tmst field) again.</summary>
        public static __Usual btnVymazat(params __Usual[] x)
        {
            ListViewItem oItem = ((ListView)__Usual.ToObject(x[1])).GetSelectedItem();
            if (oItem == null || !ZapisZoznam("delete from odpady_zoznam" + G_ROK + " where idzoznam=@p0", (int)oItem.GetValue("idzoznam"))) return false;
            return NaplnZoznam(Text(x[0]), x[1]);
        }

        // The window class of a fee format and its methods that load a row into it and write it back.
        private static readonly Dictionary<string, string[]> aCaseFormaty = new Dictionary<string, string[]>
        {
            ["BIOODPADY"] = new[] { "W_BioOdpady", "NaplnBioOdpady", "UpdBioOdpady" }
        };

        /// <summary>
        /// The bulk recalculation's object of a format (the year's table): "init" makes its window
        /// (not shown), "napln" loads it from the select's current row, "update" writes it to that row.
        /// </summary>
        public static __Usual F2_CaseFormat(params __Usual[] x)
        {
            string[] a = aCaseFormaty[System.Text.RegularExpressions.Regex.Replace(x[0].ToString().Trim().ToUpperInvariant(), @"\d+$", "")];
            string cAkcia = x[1].ToString().ToLowerInvariant();
            if (cAkcia == "init")
                return new __Usual(System.Activator.CreateInstance(typeof(Functions).Assembly.GetTypes().First(t => t.Name == a[0]),
                    new __Usual(oShellOkno), __Usual._NIL, __Usual._NIL, __Usual._NIL));
            return ObvaRo.RT.Functions.Send(x[2], cAkcia == "napln" ? a[1] : a[2], x[3]);
        }
    }
}
