// Replacement for the VO ListView, ListViewColumn and ListViewItem: a WinForms ListView in details
// view whose columns are named by symbols, as the fee windows' member lists use it.
using System.Collections.Generic;
using System.Linq;
using ObvaRo;
using WF = System.Windows.Forms;

namespace VO
{
    public class ListViewColumn
    {
        public __Usual NameSym, Width, Caption;
        public int Alignment;
    }

    /// <summary>A row of a list view: a text for each column symbol.</summary>
    public class ListViewItem
    {
        internal readonly Dictionary<string, string> Texty = new Dictionary<string, string>();
        public void SetText(__Usual text, __Usual sym) => Texty[sym.ToString().ToUpperInvariant()] = text.IsNil ? "" : text.ToString();
        public string GetText(__Usual sym) => Texty.TryGetValue(sym.ToString().ToUpperInvariant(), out string t) ? t : "";
    }

    public class ListView : Control
    {
        private readonly List<ListViewColumn> _stlpce = new List<ListViewColumn>();
        private readonly List<ListViewItem> _polozky = new List<ListViewItem>();

        public ListView(object owner, int id, string name = null)
            : base(owner, id, new WF.ListView { View = WF.View.Details, FullRowSelect = true, HideSelection = false, MultiSelect = false, Width = 760, Height = 140 }, name) { }

        private WF.ListView Zoznam => (WF.ListView)Ctl;

        /// <summary>The selected row.</summary>
        public override __Usual Value { get => new __Usual(GetSelectedItem()); set { } }

        public Color TextBackgroundColor { set => Zoznam.BackColor = value.Value; }
        public Color BackgroundColor { set => Zoznam.BackColor = value.Value; }

        public void AddColumn(ListViewColumn c)
        {
            _stlpce.Add(c);
            Zoznam.Columns.Add(c.Caption.ToString(), (int)c.Width * 8, c.Alignment == 1 ? WF.HorizontalAlignment.Right : WF.HorizontalAlignment.Left);
        }

        public void AddItem(ListViewItem i)
        {
            _polozky.Add(i);
            Zoznam.Items.Add(new WF.ListViewItem(_stlpce.Select(c => i.GetText(c.NameSym)).ToArray()));
        }

        public void DeleteAll()
        {
            _polozky.Clear();
            Zoznam.Items.Clear();
        }

        public ListViewItem GetSelectedItem() => Zoznam.SelectedIndices.Count == 0 ? null : _polozky[Zoznam.SelectedIndices[0]];
    }
}
