// Replacement for the VO list view (ListView, ListViewColumn, ListViewItem) on a WinForms ListView
// in details view: columns named by symbols, items holding a value for each column.
using System;
using System.Collections.Generic;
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
        private readonly Dictionary<string, __Usual> _hodnoty = new Dictionary<string, __Usual>(StringComparer.OrdinalIgnoreCase);
        public __Usual GetValue(__Usual sym) => _hodnoty.TryGetValue(sym.ToString(), out __Usual v) ? v : __Usual._NIL;
        public void SetValue(__Usual value, __Usual sym) => _hodnoty[sym.ToString()] = value;
    }

    public class ListView : Control
    {
        public readonly List<ListViewColumn> Columns = new List<ListViewColumn>();

        public ListView(object owner, int id, string name = null)
            : base(owner, id, new WF.ListView { View = WF.View.Details, FullRowSelect = true, MultiSelect = false, HideSelection = false, Width = 700, Height = 150 }, name) { }

        public WF.ListView Zoznam => (WF.ListView)Ctl;
        public override __Usual Value { get => __Usual._NIL; set { } }
        public Color TextBackgroundColor { set => Zoznam.BackColor = value.Value; }
        public Color BackgroundColor { set => Zoznam.BackColor = value.Value; }

        /// <summary>A column; its width is in characters (0 hides it).</summary>
        public void AddColumn(ListViewColumn c)
        {
            Columns.Add(c);
            Zoznam.Columns.Add(c.Caption.ToString(), (int)c.Width * 8);
        }

        public void AddItem(ListViewItem i) =>
            Zoznam.Items.Add(new WF.ListViewItem(Columns.Select(c => i.GetValue(c.NameSym)).Select(v => v.IsNil ? "" : v.ToString().Trim()).ToArray()) { Tag = i });

        public void DeleteAll() => Zoznam.Items.Clear();
        public ListViewItem GetSelectedItem() => Zoznam.SelectedItems.Count == 0 ? null : (ListViewItem)Zoznam.SelectedItems[0].Tag;
    }
}
