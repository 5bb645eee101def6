// Replacement for the bTools grid (bBrowser, bDataColumn, bArrayServer) on WinForms: a grid of an
// array's rows, its columns the fields of the array server that the window opens.
using System.Collections.Generic;
using System.Linq;
using ObvaRo;
using WF = System.Windows.Forms;

namespace bTools.bServer
{
    /// <summary>An array as a server: each element a row (an array), the fields named by the structure {name, type, length, decimals}.</summary>
    public class bArrayServer
    {
        public readonly __Array Struktura, Data;

        public bArrayServer(__Array struktura, __Array data, __Usual x)
        {
            Struktura = struktura;
            Data = data ?? new __Array();
        }

        public __Usual FIELDGET(int nRiadok, string cPole)
        {
            int i = Struktura.FindIndex(s => string.Equals(((__Array)s)[0].ToString(), cPole, System.StringComparison.OrdinalIgnoreCase));
            var r = (__Array)Data[nRiadok - 1];
            return i >= 0 && i < r.Count ? r[i] : __Usual._NIL;
        }
    }
}

namespace bTools.bBrowser
{
    /// <summary>A column of the grid: a field of the server, shown at the browser's current row as Value.</summary>
    public class bDataColumn
    {
        public string Caption, ValType;
        public int Width = 100;
        public VO.Brush Background;
        public VO.Font Font;
        internal readonly string Pole;
        private readonly bBrowser oBrowser;

        public bDataColumn(__Usual oBrowser, __Usual oServer, __Symbol pole, __Symbol druh)
        {
            this.oBrowser = (bBrowser)__Usual.ToObject(oBrowser);
            Pole = pole.Name;
            Caption = Pole;
        }

        public __Usual Value => oBrowser.SelectionFirstRow() == 0 ? __Usual._NIL : oBrowser.Server.FIELDGET(oBrowser.SelectionFirstRow(), Pole);
    }

    /// <summary>The grid: shows the server's rows in its opened columns; a double click sends the window CellDoubleClick.</summary>
    public class bBrowser : VO.Control
    {
        public WF.DataGridView Grid => (WF.DataGridView)Ctl;
        public bServer.bArrayServer Server;
        private readonly List<bDataColumn> aStlpce = new List<bDataColumn>();

        public bBrowser(object oOwner, int nId, VO.Point oMiesto = null, VO.Dimension oRozmer = null) : base(oOwner, nId, new WF.DataGridView
        {
            Width = oRozmer?.Width ?? 900, Height = oRozmer?.Height ?? 220, ReadOnly = true, AllowUserToAddRows = false, AllowUserToDeleteRows = false,
            SelectionMode = WF.DataGridViewSelectionMode.FullRowSelect, MultiSelect = false, RowHeadersVisible = false
        }, null)
        {
            Grid.CellDoubleClick += (s, e) =>
            {
                if (Owner.GetType().GetMethod("CellDoubleClick") != null) ObvaRo.RT.Functions.Send(Owner, "CellDoubleClick", this);
            };
        }

        public override __Usual Value { get => SelectionFirstRow(); set { } }

        /// <summary>Takes the server; the columns are opened again after it.</summary>
        public void Use(__Usual oServer, __Array x)
        {
            Server = (bServer.bArrayServer)__Usual.ToObject(oServer);
            aStlpce.Clear();
        }

        public void AddColumn(object oColumn) { }

        public void OpenColumn(__Usual oColumn, __Usual nPoradie) =>
            aStlpce.Insert(System.Math.Min(aStlpce.Count, System.Math.Max(0, (int)nPoradie - 1)), (bDataColumn)__Usual.ToObject(oColumn));

        public __Usual GetColumn(int n) => new __Usual(aStlpce[n - 1]);

        /// <summary>The current row (1-based); 0 when none is selected.</summary>
        public int SelectionFirstRow() => Grid.CurrentRow == null ? 0 : Grid.CurrentRow.Index + 1;

        public VO.Brush SelectedBackground { set => Grid.DefaultCellStyle.SelectionBackColor = value.Color.Value; }
        public VO.Color SelectedForeground { set => Grid.DefaultCellStyle.SelectionForeColor = value.Value; }
        public int RowHeight { set => Grid.RowTemplate.Height = value; }
        public int CaptionHeight { set => Grid.ColumnHeadersHeight = value; }
        public void EnableRowResize(bool l) => Grid.AllowUserToResizeRows = l;
        public void EnableSelector(bool l) => Grid.RowHeadersVisible = l;
        public void Recalculate() => Refresh();

        /// <summary>Shows the server's rows again.</summary>
        public void Refresh()
        {
            Grid.Rows.Clear();
            Grid.Columns.Clear();
            foreach (bDataColumn c in aStlpce)
            {
                int i = Grid.Columns.Add(c.Pole, c.Caption);
                Grid.Columns[i].Width = c.Width;
                if (c.Background != null) Grid.Columns[i].DefaultCellStyle.BackColor = c.Background.Color.Value;
                if (c.Font != null) Grid.Columns[i].DefaultCellStyle.Font = c.Font.Value;
            }
            if (Server == null || aStlpce.Count == 0) return;
            for (int n = 1; n <= Server.Data.Count; n++)
                Grid.Rows.Add(aStlpce.Select(c => Server.FIELDGET(n, c.Pole)).Select(u => (object)(u.IsNil ? "" : u.ToString())).ToArray());
        }

        public void GoTop() => Grid.CurrentCell = Grid.Rows.Count == 0 ? null : Grid.Rows[0].Cells[0];

        /// <summary>The next row; past the last one no row is selected.</summary>
        public void Skip()
        {
            int n = SelectionFirstRow();
            Grid.CurrentCell = n == 0 || n >= Grid.Rows.Count ? null : Grid.Rows[n].Cells[0];
        }
    }
}
