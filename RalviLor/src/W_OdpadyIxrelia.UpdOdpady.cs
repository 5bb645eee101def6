/*
 * Saves the form's edited waste-fee record by building one SQL UPDATE from every control's current
 * value and running it through the owner window. The target row is the one whose tmst matches the
 * given server, or the active browser's server when none is passed. A failed statement triggers
 * Rollback and returns false. On success, a journal entry is written if the form was changed and
 * the tax amount differs from the server's, then Commit is sent.
 */
using System;
using ObvaRo;
using ObvaRo.Internal;
using VO;

using Global;

using static ObvaRo.Core.Functions;
using static ObvaRo.RT.Functions;
using static Global.Functions;

public partial class W_OdpadyIxrelia : VO.DataWindow
{
	[ClipperCallingConvention(new string[] { "ppointer", "pnotifikacia" })]
	public virtual __Usual UpdOdpady(params __Usual[] x)
	{
		// Arguments arrive Clipper-style as an optional array; missing positions become NIL.
		int an = x == null ? 0 : x.Length;
		__Usual ppointer = an < 1 ? __Usual._NIL : x[0];
		__Usual pnotifikacia = an < 2 ? __Usual._NIL : x[1];
		try
		{
			string cStm = "";
			bool lRes;

			if (IsNil(ppointer))
			{
				// With no server argument, the row comes from the browser that is currently
				// active.
				ppointer = IVarGet(oAktBrowser, "server");
			}

			// Taken before the update: true when the server's stored p_dan differs from the tax
			// box, and it later decides whether a journal entry is written.
			bool lDan = !(IVarGet(__Usual.ToObject(ppointer), "p_dan") == TaxBox.Value);

			cStm = "update " + (string)G_FORMAT[0] + " set rodcis=" + AllTrim(Str(oDCRODCIS.Value));
			// Text values go through EscapeSqlText so that embedded apostrophes do not end the SQL
			// literal.
			cStm += ",priezvisko='" + EscapeSqlText(AllTrim((string)SurnameBox.Value)) + "'";
			cStm += ",ks='" + EscapeSqlText(AllTrim((string)CodeBox.Value)) + "'";
			// Logical columns hold the text '.T.' or '.F.', not a native boolean.
			cStm += ",prav='" + ((bool)oDCPrav.Value ? ".T." : ".F.") + "'";
			cStm += ",ulica='" + EscapeSqlText(AllTrim((string)oDCulica.Value)) + "'";
			cStm += ",supcis='" + EscapeSqlText(AllTrim((string)oDCsupcis.Value)) + "'";
			cStm += ",cbytu='" + EscapeSqlText(AllTrim((string)ApartmentNumberBox.Value)) + "'";
			// Numbers are formatted to a fixed width and decimals, trimmed, and any comma becomes
			// a dot, so 12,50 is written as 12.50.
			cStm += ",rodcis1=" + StrTran(AllTrim(Str(oDCrodcis1.Value, 13, 2)), ",", ".");
			// A first character that sorts below "0", such as a space, means no date was entered,
			// and ten spaces are stored instead.
			if (__StringCompare(SubStr(IssueDateBox.CurrentText, 1, 1), "0") < 0)
			{
				// The date literal is opened here but not closed; the next field's "'," prefix
				// closes it.
				cStm += ",datvyst='" + Space(10);
			}
			else
			{
				cStm += ",datvyst='" + EscapeSqlText(AllTrim((string)IssueDateBox.CurrentText));
			}
			if (__StringCompare(SubStr(ValidFromBox.CurrentText, 1, 1), "0") < 0)
			{
				cStm += "',od1='" + Space(10);
			}
			else
			{
				cStm += "',od1='" + EscapeSqlText(AllTrim((string)ValidFromBox.CurrentText));
			}
			if (__StringCompare(SubStr(ValidToBox.CurrentText, 1, 1), "0") < 0)
			{
				cStm += "',do1='" + Space(10);
			}
			else
			{
				cStm += "',do1='" + EscapeSqlText(AllTrim((string)ValidToBox.CurrentText));
			}
			cStm += "',typ_odpad='" + EscapeSqlText(AllTrim((string)oDCtyp_odpad.CurrentText));
			cStm += "',druh='" + EscapeSqlText(AllTrim((string)KindBox.CurrentText));
			cStm += "',pocet=" + StrTran(AllTrim(Str(oDCpocet.Value, 13, 2)), ",", ".");
			cStm += ",lozkokap=" + StrTran(AllTrim(Str(BedCapacityBox.Value, 13, 2)), ",", ".");
			cStm += ",mnozstvo=" + StrTran(AllTrim(Str(QuantityBox.Value, 13, 2)), ",", ".");
			cStm += ",stolicky=" + StrTran(AllTrim(Str(oDCstolicky.Value, 13, 2)), ",", ".");
			cStm += ",sadzba=" + StrTran(AllTrim(Str(RateBox.Value, 11, 4)), ",", ".");
			cStm += ",p_dan=" + StrTran(AllTrim(Str(TaxBox.Value, 13, 2)), ",", ".");
			cStm += ",uhrp_dan=" + StrTran(AllTrim(Str(TaxPaymentBox.Value, 13, 2)), ",", ".");
			cStm += ",zvysp_dan=" + StrTran(AllTrim(Str(TaxSurchargeBox.Value, 13, 2)), ",", ".");
			cStm += ",pokuty=" + StrTran(AllTrim(Str(oDCpokuty.Value, 14, 2)), ",", ".");
			cStm += ",uhrpok=" + StrTran(AllTrim(Str(PenaltyPaymentBox.Value, 13, 2)), ",", ".");
			cStm += ",zvyspok=" + StrTran(AllTrim(Str(PenaltySurchargeBox.Value, 13, 2)), ",", ".");
			cStm += ",spolu=" + StrTran(AllTrim(Str(oDCspolu.Value, 14, 2)), ",", ".");
			cStm += ",sadzba1=" + StrTran(AllTrim(Str(AltRateBox.Value, 8, 3)), ",", ".");
			cStm += ",poceta=" + StrTran(AllTrim(Str(oDCpoceta.Value, 14, 2)), ",", ".");
			cStm += ",pocetb=" + StrTran(AllTrim(Str(oDCpocetb.Value, 14, 2)), ",", ".");
			cStm += ",povpopl=" + StrTran(AllTrim(Str(oDCpovpopl.Value, 14, 2)), ",", ".");
			cStm += ",ulava=" + StrTran(AllTrim(Str(oDCulava.Value, 14, 2)), ",", ".");
			cStm += ",poplnadoba=" + StrTran(AllTrim(Str(oDCpoplnadoba.Value, 14, 2)), ",", ".");
			cStm += ",popluloz=" + StrTran(AllTrim(Str(oDCpopluloz.Value, 14, 2)), ",", ".");
			cStm += ",poplatok=" + StrTran(AllTrim(Str(oDCpoplatok.Value, 14, 2)), ",", ".");
			if (__StringCompare(SubStr(oDCdatstorno.CurrentText, 1, 1), "0") < 0)
			{
				cStm += ",datstorno='" + Space(10);
			}
			else
			{
				cStm += ",datstorno='" + EscapeSqlText(AllTrim((string)oDCdatstorno.CurrentText));
			}
			cStm += "',pozn='" + EscapeSqlText(AllTrim((string)NoteBox.Value)) + "'";
			cStm += ",druhnadoby='" + EscapeSqlText(AllTrim((string)ContainerTypeBox.Value)) + "'";
			cStm += ",korekcia='" + (oDCkorekcia.Value == true ? ".T." : ".F.") + "'";

			if (Val(G_ROK) >= 2016)
			{
				if (!Empty(G_OPBK))
				{
					// From 2016 on, and only when G_OPBK is set, the shell window appends extra
					// SET clauses built from the notification and the two ws controls.
					cStm += (string)Send(oShellOkno, "UpdUpvs", pnotifikacia, oDCtyp_ws, oDCpopis_ws);
				}
			}

			// The row is matched by its tmst value.
			cStm += " where tmst='" + EscapeSqlText((string)IVarGet(__Usual.ToObject(ppointer), "tmst")) + "'";

			lRes = (bool)Send(this.Owner, "StmtExec", cStm);
			if (!lRes)
			{
				// On failure the transaction is rolled back and no journal entry or commit
				// follows.
				Send(this.Owner, "Rollback");
				return false;
			}
			if (BolaZmena)
			{
				if (lDan == true)
				{
					Send(this.Owner, "P_Zurnal", IVarGet(__Usual.ToObject(ppointer), "tmst"), CCODE, oDCRODCIS.Value, "U", "M", "odpady", TaxBox.Value, __Usual._NIL, IVarGet(__Usual.ToObject(ppointer), "p_dan"));
				}
				// The change flag is cleared even when no journal entry was needed, so the next
				// save does not journal again.
				BolaZmena = false;
			}
			Send(this.Owner, "Commit");

			return true;
		}
		finally
		{
			if (an >= 1)
			{
				// The resolved server is written back into the argument array so the caller can
				// see it.
				x[0] = ppointer;
			}
		}
	}

	private static string EscapeSqlText(string value)
	{
		// A null value becomes an empty string, and each apostrophe is doubled: O'Neil becomes
		// O''Neil.
		return value == null ? "" : value.Replace("'", "''");
	}
}
