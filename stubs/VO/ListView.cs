// Replacement for the VO ListView, ListViewColumn and ListViewItem on a WinForms ListView in
// details view: columns named by symbols, items holding a value per column symbol.
using System.Linq;
using ObvaRo;
using WF = System.Windows.Forms;

namespace VO
{
    public class ListViewColumn
    {
        public __Usual NameSym, Width, Caption, Alignment;
    }

    public class ListViewItem
    {
        internal readonly System.Collections.Generic.Dictionary<string, __Usual> Hodnoty = new System.Collections.Generic.Dictionary<string, __Usual>();
        public void SetValue(__Usual value, __Usual sym) => Hodnoty[sym.ToString().ToUpperInvariant()] = value;
        public __Usual GetValue(__Usual sym) => Hodnoty.TryGetValue(sym.ToString().ToUpperInvariant(), out __Usual v) ? v : __Usual._NIL;
    }

    public class ListView : TextControl
    {
        public ListView(object owner, int id, string name = null)
            : base(owner, id, new WF.ListView { View = WF.View.Details, FullRowSelect = true, HideSelection = false, MultiSelect = false, Width = 700, Height = 150 }, name) { }

        private WF.ListView Lv => (WF.ListView)Ctl;
        public Color TextBackgroundColor { set => Lv.BackColor = value.Value; }
        public Color BackgroundColor { set => Lv.BackColor = value.Value; }

        public void AddColumn(ListViewColumn c) =>
            Lv.Columns.Add(new WF.ColumnHeader { Name = c.NameSym.ToString().ToUpperInvariant(), Text = c.Caption.ToString(), Width = (int)c.Width * 8, TextAlign = c.Alignment == 1 ? WF.HorizontalAlignment.Right : WF.HorizontalAlignment.Left });

        public void AddItem(ListViewItem i)
        {
            var riadok = new WF.ListViewItem(Lv.Columns.Cast<WF.ColumnHeader>().Select(c => i.GetValue(c.Name).IsNil ? "" : i.GetValue(c.Name).ToString().Trim()).ToArray()) { Tag = i };
            Lv.Items.Add(riadok);
        }

        public void DeleteAll() => Lv.Items.Clear();

        public ListViewItem GetSelectedItem() => Lv.SelectedItems.Count == 0 ? null : (ListViewItem)Lv.SelectedItems[0].Tag;
    }
}
