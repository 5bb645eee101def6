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
                "G_ROZDEL = 1", "G_Aktualizuj_Evidpopl_z_EO_Kody =", "G_Akt_Automat_Evidpopl_z_EO = .T.", "G_IbaCitanie = .F.",
                "G_IR_Work = .T.", "G_TYP_WS = 016", "G_OPBK = 1", "GCISPRISTUP = cispristup", "G_POSTA_DATABAZA = danzneh", "G_NEZNAMY_0 = 999990",
                "G_DBPES = PES" + Rok,
                "G_RB_TEAM = .F.",
                "G_IRSP2 = .F.", "G_DBUHRADY = uhrady" + Rok, "G_RokPodmienka = rok='" + Rok + "'" }
                .Concat(nastavenia));
            DANZNEH.Exe.XApp.SettingsFile = subor;
            // Every start begins from the globals' declared values, as a new process would.
            foreach (var f in typeof(Global.Functions).GetFields(System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Static))
                f.SetValue(null, f.FieldType.IsValueType ? Activator.CreateInstance(f.FieldType) : null);
            typeof(Global.Functions).TypeInitializer.Invoke(null, null);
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
            // The program's end: no window outlives it.
            foreach (Form f in Application.OpenForms.Cast<Form>().ToList()) f.Dispose();
            if (chyba != null) throw new Exception(chyba.Message, chyba);
        }

        public static void Menu(string cesta)
        {
            var shell = (OknaPriStarte.ShellOkno)Global.Functions.oShellOkno;
            ToolStripItemCollection items = shell.MainMenuStrip.Items;
            ToolStripMenuItem item = null;
            foreach (string cast in cesta.Split('>'))
            {
                item = items.OfType<ToolStripMenuItem>().Single(i => i.Text == cast.Trim());
                items = item.DropDownItems;
            }
            item.PerformClick();
        }

        /// <summary>
        /// A fee window from the shell's menu (which starts without a filter and order), then on the
        /// filter and order the test set, reopened as the window's Filter and Index commands do.
        /// </summary>
        public static object Poplatok(string cesta)
        {
            string filter = Global.Functions.UnicavoFilter, poradie = Global.Functions.SQL_BYORDER;
            Menu(cesta);
            if (filter.Length + poradie.Length == 0) return Global.Functions.oAktualneOkno;
            Global.Functions.UnicavoFilter = filter;
            Global.Functions.SQL_BYORDER = poradie;
            RalviLor.Functions.F_OpenPoplatokOkno(ObvaRo.__Usual._NIL, ObvaRo.__Usual._NIL, true, ObvaRo.__Usual._NIL, true);
            return Global.Functions.oAktualneOkno;
        }

        /// <summary>A window's control by the name its class declares it under.</summary>
        public static VO.Control Ovladac(object okno, string meno) =>
            (VO.Control)okno.GetType().GetField(meno, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Public).GetValue(okno);

        /// <summary>The answers the boxes and prompts to come take, in order.</summary>
        public static void Odpovede(params object[] a) { foreach (object o in a) VO.TextBox.Answers.Enqueue(o); }

        /// <summary>A control's text by the name its window declares it under.</summary>
        public static string Text(object okno, string meno) => Ovladac(okno, meno).TextValue.ToString();

        /// <summary>Puts the browse view's cursor on a row and column.</summary>
        public static void Na(VO.DataWindow okno, int riadok, string stlpec) => okno.Browser.Grid.CurrentCell = okno.Browser.Grid.Rows[riadok].Cells[stlpec];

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
