using System;
using System.Windows.Forms;
using ObvaRo;
using VO;
using static Global.Functions;

namespace OknaPriStarte
{
    /// <summary>
    /// The shell window opened at start: its menu is the way into every job, and it holds the one
    /// transaction that the windows' statements run in (StmtExec, Commit, Rollback).
    /// </summary>
    public class ShellOkno : ShellWindow
    {
        public readonly MenuStrip oMenu = new MenuStrip();

        public ShellOkno(object oOwner) : base(oOwner)
        {
            Text = "DANZNEH " + G_ROK + " " + G_VERSION;
            Width = 900;
            Height = 600;
            var oPoplatnici = new ToolStripMenuItem("Poplatníci");
            oPoplatnici.DropDownItems.Add("Aktualizácia z evidencie obyvateľov", null, (s, e) => DANZNEH.Exe.Functions.AktualizujEvidpoplZEvidObyv());
            oMenu.Items.Add(oPoplatnici);
            MainMenuStrip = oMenu;
            Controls.Add(oMenu);
        }

        private SQLConnection Spojenie => (SQLConnection)oSpojenie1;

        /// <summary>Runs a statement inside the open transaction, opening one when none is open.</summary>
        public bool StmtExec(string cSQL)
        {
            if (Spojenie.Transaction == null) Spojenie.Transaction = Spojenie.Connection.BeginTransaction();
            var oStmt = new SQLStatement(cSQL, Spojenie);
            oStmt.Execute();
            return UtilityFunctions.Functions.ShowSelError_xide(true, false, oStmt);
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
