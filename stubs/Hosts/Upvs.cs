// Plain stand-in for the ÚPVS web service (the e-government portal's e-desk of the office) that the
// program's client EmailDLL calls at the address GHttp_OPBK. Here the address is a folder: each
// message is a subfolder <id> holding sprava.xml (the message's header and, in <Formular>, its form)
// and the message's attachments. Its visualisation of a form is a one-page PDF of the form's values.
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml.Linq;

namespace Upvs
{
    public class Sluzba
    {
        private readonly string cAdresa;

        public Sluzba(string cAdresa) { this.cAdresa = cAdresa ?? ""; }

        /// <summary>The ids of the e-desk's messages; IOException when the service is not there.</summary>
        public string[] Spravy()
        {
            if (!Directory.Exists(cAdresa)) throw new IOException("Služba ÚPVS " + cAdresa + " neodpovedá");
            return Directory.GetDirectories(cAdresa).Where(d => File.Exists(Path.Combine(d, "sprava.xml"))).Select(Path.GetFileName).OrderBy(x => x).ToArray();
        }

        /// <summary>A message's XML; null when there is no such message.</summary>
        public string Sprava(string cId)
        {
            string f = Path.Combine(cAdresa, cId, "sprava.xml");
            return File.Exists(f) ? File.ReadAllText(f) : null;
        }

        /// <summary>The files of a message's attachments.</summary>
        public string[] Prilohy(string cId) =>
            Directory.GetFiles(Path.Combine(cAdresa, cId)).Where(f => Path.GetFileName(f) != "sprava.xml").OrderBy(f => f).ToArray();

        /// <summary>A form's visualisation: a PDF page with a line "element: value" for each of its values.</summary>
        public byte[] Vizualizacia(string cXml)
        {
            var t = new StringBuilder("BT /F1 10 Tf 40 800 Td 13 TL");
            foreach (XElement e in XElement.Parse(cXml).DescendantsAndSelf().Where(e => !e.HasElements))
                t.Append(" (" + Text(e.Name.LocalName + ": " + e.Value.Trim()) + ") '");
            t.Append(" ET");
            string[] o = { "<</Type/Catalog/Pages 2 0 R>>", "<</Type/Pages/Kids[3 0 R]/Count 1>>",
                "<</Type/Page/Parent 2 0 R/MediaBox[0 0 595 842]/Resources<</Font<</F1 4 0 R>>>>/Contents 5 0 R>>",
                "<</Type/Font/Subtype/Type1/BaseFont/Helvetica>>", "<</Length " + t.Length + ">>\nstream\n" + t + "\nendstream" };
            var pdf = new StringBuilder("%PDF-1.4\n");
            var aMiesta = new List<int>();
            for (int i = 0; i < o.Length; i++)
            {
                aMiesta.Add(pdf.Length);
                pdf.Append(i + 1 + " 0 obj\n" + o[i] + "\nendobj\n");
            }
            int nXref = pdf.Length;
            pdf.Append("xref\n0 6\n0000000000 65535 f \n" + string.Concat(aMiesta.Select(n => n.ToString("D10") + " 00000 n \n"))
                + "trailer\n<</Size 6/Root 1 0 R>>\nstartxref\n" + nXref + "\n%%EOF\n");
            return Encoding.ASCII.GetBytes(pdf.ToString());
        }

        /// <summary>A PDF string's text: letters without their accents, other non-ASCII characters as ?.</summary>
        private static string Text(string c) => new string(c.Normalize(NormalizationForm.FormD)
            .Where(z => CharUnicodeInfo.GetUnicodeCategory(z) != UnicodeCategory.NonSpacingMark).Select(z => z < 128 ? z : '?').ToArray())
            .Replace("\\", "\\\\").Replace("(", "\\(").Replace(")", "\\)");
    }
}
