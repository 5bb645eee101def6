using System;
using System.Linq;
using ObvaRo;
using VO;
using static Global.Functions;
using static ObvaRo.Core.Functions;

namespace OknaPriStarte
{
    public partial class ShellOkno
    {
        /// <summary>StmtExec with the values bound to @p0, @p1, ...</summary>
        public bool StmtExecPar(string cSQL, params object[] aHodnoty) => Vykonaj(new SQLStatement(cSQL, Spojenie, aHodnoty), true);

        /// <summary>The work journal of a record (its tmst): its rows in an InfoPanel.</summary>
        public void Rôzne_Žurnál_práce(__Usual cKluc)
        {
            var oSel = new SQLSelect("select cas,kod,rodcis,akcia,modul,tabulka,nova,stara from zurnal where tmst=@p0 order by cas", Spojenie, AllTrim(cKluc));
            oSel.Execute();
            string cText = "";
            for (; !oSel.EoF; oSel.Skip()) cText += string.Join("  ", Enumerable.Range(1, oSel.FCOUNT).Select(i => oSel.FIELDGET(i).ToString())) + "\r\n";
            oInfoPanel = new InfoPanel(this);
            ((InfoPanel)oInfoPanel).Napln("Žurnál práce " + AllTrim(cKluc), cText);
            ((InfoPanel)oInfoPanel).Show();
        }

        /// <summary>Opens the window over a helper table (pokuty) with the payer's rows and returns it.</summary>
        public __Usual OpenPomSQL(__Usual nRodcis, __Usual cTabulka, __Usual u3 = default, __Usual u4 = default, __Usual cUloha = default)
        {
            var oOkno = new PomSQLOkno(this, nRodcis, cTabulka.ToString());
            oOkno.Show();
            return oOkno;
        }
    }

    /// <summary>The window over a helper table (pokuty) for one payer: his rows in browse view.</summary>
    public class PomSQLOkno : DataWindow
    {
        private readonly __Usual nRodcis;
        private readonly string cTabulka;

        public PomSQLOkno(object oOwner, __Usual nRodcis, string cTabulka) : base(oOwner)
        {
            this.nRodcis = nRodcis;
            this.cTabulka = cTabulka;
            Caption = "[" + cTabulka + "] " + AllTrim(nRodcis);
            Menu = new Z_UPDATEMENU();
            var oServer = new SQLSelect("select * from " + cTabulka + " where rodcis=@p0", oSpojenie1, (long)nRodcis);
            oServer.Execute();
            Use(oServer);
            ViewAs(new __Symbol("BROWSEVIEW"));
        }

        /// <summary>A new penalty of the payer for his fee record rodcis1, of the year G_ROK and the kind G_INDKS[0].</summary>
        public __Usual Rôzne_Nová_veta(params __Usual[] x)
        {
            var oShell = (ShellOkno)Owner;
            string cTmst = UtilityFunctions.Functions.ZistiTimeStamp();
            if (!oShell.StmtExecPar("insert into " + cTabulka + "(tmst,rok,rodcis,rodcis1,ks) values(@p0,@p1,@p2,@p3,@p4)", cTmst, G_ROK, (long)nRodcis,
                x.Length > 0 ? (long)x[0] : 0L, (string)G_INDKS[0]))
            {
                oShell.Rollback();
                return false;
            }
            oShell.Commit();
            UtilityFunctions.Functions.SP4_ReOpenPoplatokOkno(__Usual._NIL, cTmst, __Usual._NIL, __Usual._NIL, __Usual._NIL, this);
            return true;
        }
    }
}
