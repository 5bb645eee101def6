using System;
using System.Windows.Forms;
using ObvaRo;
using VO;
using static Global.Functions;
using static ObvaRo.Core.Functions;

namespace OknaPriStarte
{
    /// <summary>
    /// The shell window opened at start: its menu is the way into every job, and it holds the one
    /// transaction that the windows' statements run in (StmtExec, Commit, Rollback).
    /// </summary>
    public partial class ShellOkno : ShellWindow
    {
        public ShellOkno(object oOwner) : base(oOwner)
        {
            Text = "DANZNEH " + G_ROK + " " + G_VERSION;
            Width = 900;
            Height = 600;
            var oMenu = new MenuStrip();
            var oPoplatnici = new ToolStripMenuItem("Poplatníci");
            oPoplatnici.DropDownItems.Add("Aktualizácia z evidencie obyvateľov", null, (s, e) => DANZNEH.Exe.Functions.AktualizujEvidpoplZEvidObyv());
            oPoplatnici.DropDownItems.Add(oHromadne);
            oMenu.Items.Add(oPoplatnici);
            oMenu.Items.Add(PoplatkyMenu());
            oMenu.Items.Add(UpvsMenu());
            MainMenuStrip = oMenu;
            Controls.Add(oMenu);
        }

        private SQLConnection Spojenie => (SQLConnection)oSpojenie1;

        /// <summary>Runs a statement inside the open transaction, opening one when none is open; shows its error when lZobraz.</summary>
        public bool StmtExec(string cSQL, bool lZobraz = true) => Vykonaj(new SQLStatement(cSQL, Spojenie), lZobraz);

        private bool Vykonaj(SQLStatement oStmt, bool lZobraz)
        {
            if (Spojenie.Transaction == null) Spojenie.Transaction = Spojenie.Connection.BeginTransaction();
            oStmt.Execute();
            return UtilityFunctions.Functions.ShowSelError_xide(lZobraz, false, oStmt);
        }

        /// <summary>
        /// The work journal: one row per change, in the open transaction: the record's tmst, the user's
        /// code, the taxpayer, the action (N new, U change, V delete), the module, the table or agenda,
        /// the new and the old amount (the eighth argument, NIL at every call, is not kept).
        /// </summary>
        public bool P_Zurnal(__Usual cTmst, __Usual cKod, __Usual nRodcis, __Usual cAkcia, __Usual cModul, __Usual cTabulka,
            __Usual nNova = default, __Usual x = default, __Usual nStara = default)
        {
            return Vykonaj(new SQLStatement("insert into zurnal(tmst,kod,rodcis,akcia,modul,tabulka,nova,stara) values(@p0,@p1,@p2,@p3,@p4,@p5,@p6,@p7)",
                Spojenie, AllTrim(cTmst), AllTrim(cKod), (double)nRodcis, AllTrim(cAkcia), AllTrim(cModul), AllTrim(cTabulka), (double)nNova, (double)nStara), true);
        }

        public void Commit()
        {
            Spojenie.Transaction?.Commit();
            Spojenie.Transaction = null;
        }

        public void Rollback()
        {
            Spojenie.Transaction?.Rollback();
            Spojenie.Transaction = null;
        }
    }
}
