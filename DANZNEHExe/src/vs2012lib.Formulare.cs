using System;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;
using ObvaRo;

namespace vs2012lib.nases.upvs.forms
{
    /// <summary>The forms manager of the e-filings (made by its ProgId): a form's metadata by the form's id, by which a filing's XML is read as objects.</summary>
    public class FormsManager
    {
        /// <summary>The forms it knows: the id and the element that each of the form's items stands in.</summary>
        private static readonly string[,] aFormy = { { "EISSAMO.Form.002", "Pes" } };

        public bool fInit = true;

        /// <summary>The form's metadata; null when the form is not known.</summary>
        public Formular get_metadata(string cId, string cVerzia) =>
            Enumerable.Range(0, aFormy.GetLength(0)).Where(i => aFormy[i, 0] == cId).Select(i => new Formular(aFormy[i, 1])).FirstOrDefault();
    }

    public class Formular
    {
        private readonly string _p;

        public Formular(string cPolozka) { _p = cPolozka; }

        /// <summary>A filing of the form read: Podanie.Data is its root element.</summary>
        public Prvok deserialize(string cXml) => new Prvok(new XElement("x", new XElement("Podanie", new XElement("Data", XElement.Parse(cXml)))), _p);
    }

    /// <summary>An element of a filing read: a child by its name (NoIVarGet: a value's text, a date as a date, "" when absent), and the form's items within it (Count, Get).</summary>
    public class Prvok
    {
        private readonly XElement _e;
        private readonly string _p;

        public Prvok(XElement e, string p) { _e = e; _p = p; }

        public __Usual NoIVarGet(string cMeno)
        {
            XElement e = _e.Elements().FirstOrDefault(x => x.Name.LocalName == cMeno);
            if (e == null) return "";
            if (e.HasElements) return new __Usual(new Prvok(e, _p));
            return DateTime.TryParseExact(e.Value.Trim(), "yyyy-MM-dd", CultureInfo.InvariantCulture, DateTimeStyles.None, out DateTime d) ? new __Date(d) : (__Usual)e.Value.Trim();
        }

        private XElement[] Polozky() => _e.Descendants().Where(x => x.Name.LocalName == _p).ToArray();

        public int Count() => Polozky().Length;

        public Prvok Get(int i) => new Prvok(Polozky()[i], _p);
    }
}
