using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using ObvaRo;
using static Global.Functions;
using Core = ObvaRo.Core.Functions;

namespace EmailDLL
{
    /// <summary>
    /// The program's client of the ÚPVS web service at GHttp_OPBK: the e-desk's messages of a type, a
    /// message's header (with its form and attachments stored in G_XML_PRILOHA\id on request), a form
    /// read as an object, and a form's visualisation written to G_TlacVzor\vizualizácia.PDF.
    /// </summary>
    public static class Functions
    {
        private static Upvs.Sluzba Sluzba => new Upvs.Sluzba(GHttp_OPBK);

        /// <summary>The ids of the messages whose type ends as cTyp does (last three characters); none, and G_IR_Work off, when the service does not answer.</summary>
        public static __Usual WS_R1(__Usual cTyp)
        {
            string[] a;
            try { a = Sluzba.Spravy(); }
            catch (IOException e)
            {
                G_IR_Work = false;
                UtilityFunctions.Functions.OZT("ÚPVS", e.Message);
                return new __Array();
            }
            string t = Core.Right(Core.AllTrim(cTyp), 3);
            return new __Array(a.Where(id => Core.Right(H(Hlavicka(id), "MessageType"), 3) == t).Select(id => (__Usual)id));
        }

        /// <summary>A message's header; with lUloz its form (formular.xml) and attachments are stored in G_XML_PRILOHA\id. NIL when there is no such message.</summary>
        public static __Usual WS_R2(__Usual cId, __Usual lUloz)
        {
            XElement x = Hlavicka(cId);
            if (x == null) return __Usual._NIL;
            DateTime.TryParse(H(x, "ReceiptDate"), CultureInfo.InvariantCulture, DateTimeStyles.None, out DateTime d);
            var s = new Sprava
            {
                MessageType = H(x, "MessageType"), SenderID = H(x, "SenderID"), Subject = H(x, "Subject"),
                RegistryReferent = H(x, "RegistryReferent"), RegistryRecordNumber = H(x, "RegistryRecordNumber"), ReceiptDate = new Datum(d),
                Xml = x.Element("Formular")?.Elements().FirstOrDefault()?.ToString() ?? ""
            };
            if (!lUloz.IsNil && (bool)lUloz)
            {
                string cCesta = Path.Combine(G_XML_PRILOHA, Core.AllTrim(cId));
                Directory.CreateDirectory(cCesta);
                if (s.Xml.Length > 0) File.WriteAllText(Path.Combine(cCesta, "formular.xml"), s.Xml);
                foreach (string f in Sluzba.Prilohy(Core.AllTrim(cId))) File.Copy(f, Path.Combine(cCesta, Path.GetFileName(f)), true);
            }
            return new __Usual(s);
        }

        /// <summary>A message's header as the registry's connector gives it: HEADER.messageinfo {MessageClass, MessageID}, body.MessageContainer {MessageType, senderID, MessageSubject}.</summary>
        public static __Usual WS_R2_RB_TEAM(__Usual cId, __Usual lUloz)
        {
            XElement x = Hlavicka(cId);
            if (x == null) return __Usual._NIL;
            return new __Usual(new Uzol(new XElement("Sprava",
                new XElement("HEADER", new XElement("messageinfo", new XElement("MessageClass", H(x, "MessageClass")), new XElement("MessageID", Core.AllTrim(cId)))),
                new XElement("body", new XElement("MessageContainer", new XElement("MessageType", H(x, "MessageType")),
                    new XElement("senderID", H(x, "SenderID")), new XElement("MessageSubject", H(x, "Subject")))))));
        }

        public static __Usual WS_R2_IRSP2(__Usual cId, __Usual lUloz) => WS_R2_RB_TEAM(cId, lUloz);

        /// <summary>A form read as an object: its root element is body.</summary>
        public static __Usual WS_Pars(__Usual cXml) => new __Usual(new Uzol(new XElement("Podanie", new XElement(XElement.Parse(cXml)) { Name = "body" })));

        /// <summary>Writes the visualisation of a form (its file or its XML) to G_TlacVzor\vizualizácia.PDF; false when there is no form.</summary>
        public static __Usual Vizualizacia(__Usual uFormular)
        {
            string c = uFormular.IsNil ? "" : uFormular.ToString();
            if (File.Exists(c)) c = File.ReadAllText(c);
            byte[] aPdf;
            try { aPdf = Sluzba.Vizualizacia(c); }
            catch (System.Xml.XmlException) { return false; }
            if (G_TlacVzor.Length > 0) Directory.CreateDirectory(G_TlacVzor);
            File.WriteAllBytes(G_TlacVzor + "\\vizualizácia.PDF", aPdf);
            return true;
        }

        private static XElement Hlavicka(__Usual cId)
        {
            string c = Sluzba.Sprava(Core.AllTrim(cId));
            return c == null ? null : XElement.Parse(c);
        }

        private static string H(XElement x, string cMeno) => ((string)x.Element(cMeno) ?? "").Trim();
    }

    /// <summary>A message of the e-desk.</summary>
    public class Sprava
    {
        public string MessageType, SenderID, Subject, RegistryReferent, RegistryRecordNumber, Xml;
        public Datum ReceiptDate;
    }

    public class Datum
    {
        public readonly DateTime Hodnota;
        public Datum(DateTime d) { Hodnota = d; }
        public string AsString() => Hodnota.ToString("dd.MM.yyyy HH:mm:ss", CultureInfo.InvariantCulture);
    }

    /// <summary>An element of a form read by WS_Pars: a child by its name (NoIVarGet), a run of same-named elements as a list (Count, Get).</summary>
    public class Uzol
    {
        private readonly XElement[] _e;

        public Uzol(params XElement[] e) { _e = e; }

        /// <summary>The children of that name: the text of a single one without children, else them as a Uzol (empty when there is none).</summary>
        public __Usual NoIVarGet(string cMeno)
        {
            XElement[] a = _e.Take(1).SelectMany(e => e.Elements()).Where(e => string.Equals(e.Name.LocalName, cMeno, StringComparison.OrdinalIgnoreCase)).ToArray();
            return a.Length == 1 && !a[0].HasElements ? (__Usual)a[0].Value : new __Usual(new Uzol(a));
        }

        /// <summary>The list's items: the run itself, or the children of a single element when they all share one name.</summary>
        private XElement[] Polozky => _e.Length == 1 && _e[0].HasElements && _e[0].Elements().Select(e => e.Name).Distinct().Count() == 1 ? _e[0].Elements().ToArray() : _e;

        public int Count => Polozky.Length;
        public __Usual Get(int i) => new __Usual(new Uzol(Polozky[i]));
        public override string ToString() => _e.Length == 0 ? "" : _e[0].Value;
    }
}
