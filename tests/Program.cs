using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Npgsql;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace DANZNEH.Tests
{
    /// <summary>Runs the program from its entry point on a settings file the test writes, and the test's database rows.</summary>
    public static class Program
    {
        public const string Spojenie = "Host=localhost;Port=5432;Database=danzneh;Username=danzneh;Password=danzneh;Search Path=dbo,public";

        public static readonly int Rok = DateTime.Today.Year;

        /// <summary>Starts the program as Main does, runs inside once the shell is up, then closes the shell.</summary>
        public static void Spusti(Action inside, params string[] nastavenia)
        {
            string subor = Path.Combine(Path.GetTempPath(), "danzneh-test-" + System.Diagnostics.Process.GetCurrentProcess().Id + ".ini");
            File.WriteAllLines(subor, new[] {
                "Spojenie = " + Spojenie, "G_ROK = " + Rok, "CCODE = 01", "G_VERSION = Obreren", "G_EVIDOBYV = danzneh",
                "G_DBBYT = byty", "G_DBPOZEMKY = pozemky", "G_DBSTAVBY = stavby", "G_INDKS = 02", "G_DANZNEHN = .F.",
                "G_ROZDEL = 1", "G_Aktualizuj_Evidpopl_z_EO_Kody =", "G_Akt_Automat_Evidpopl_z_EO = .T.", "G_IbaCitanie = .F." }
                .Concat(nastavenia));
            DANZNEH.Exe.XApp.SettingsFile = subor;
            VO.TextBox.Answers = new System.Collections.Generic.Queue<object>();
            Exception chyba = null;
            EventHandler idle = null;
            idle = (s, e) =>
            {
                Application.Idle -= idle;
                try { inside(); } catch (Exception ex) { chyba = ex; }
                ((Form)Global.Functions.oShellOkno).Close();
            };
            Application.Idle += idle;
            typeof(DANZNEH.Exe.XApp).Assembly.EntryPoint.Invoke(null, new object[0]);
            if (chyba != null) throw new Exception(chyba.Message, chyba);
        }

        public static void Menu(string cesta)
        {
            var shell = (OknaPriStarte.ShellOkno)Global.Functions.oShellOkno;
            ToolStripItemCollection items = shell.oMenu.Items;
            ToolStripMenuItem item = null;
            foreach (string cast in cesta.Split('>'))
            {
                item = items.OfType<ToolStripMenuItem>().Single(i => i.Text == cast.Trim());
                items = item.DropDownItems;
            }
            item.PerformClick();
        }

        /// <summary>A window's control by the name its class declares it under.</summary>
        public static VO.Control Ovladac(object okno, string meno) =>
            (VO.Control)okno.GetType().GetField(meno, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Public).GetValue(okno);

        public static void Sql(string sql)
        {
            using (var c = new NpgsqlConnection(Spojenie))
            {
                c.Open();
                using (var cmd = new NpgsqlCommand(sql, c)) cmd.ExecuteNonQuery();
            }
        }

        public static object Hodnota(string sql)
        {
            using (var c = new NpgsqlConnection(Spojenie))
            {
                c.Open();
                using (var cmd = new NpgsqlCommand(sql, c)) return cmd.ExecuteScalar();
            }
        }
    }
}
