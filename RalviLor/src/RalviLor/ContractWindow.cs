/*
 * Saves and reassigns records shown in a data window by building SQL UPDATE text from form
 * controls and the current row. Each statement is sent to Owner through StmtExec; on failure Owner
 * gets Rollback, otherwise an optional P_Zurnal call and then Commit. The row to change is found
 * by its tmst value. Two handlers open another ContractWindow that recomputes totals from the
 * server's SQLString, and one handler delegates to the owner-change routine, which asks for a
 * target rodcis in a dialog.
 */
#pragma warning disable 1591

using ObvaRo;
using VO;
using static ObvaRo.Core.Functions;
using static ObvaRo.RT.Functions;
using static Global.Functions;

	public partial class ContractWindow : DataWindow
	{
		/// <summary>
		/// The optional first argument is the browser row to save; when it is NIL, the server of
		/// oAktBrowser is used. Returns false after Rollback when StmtExec fails, and true after
		/// Commit.
		/// </summary>
		public virtual __Usual UpdZmluvy(params __Usual[] args)
		{
			__Usual oAkBrowser = args != null && args.Length >= 1 ? args[0] : __Usual._NIL;
			string cUpd = "";
			if (oAkBrowser.IsNil)
			{
				oAkBrowser = IVarGet(oAktBrowser, "server");
			}
			// lNovy compares the p_dan control with p_dan read from the row object, before any SQL
			// runs. It decides below whether the change is journaled.
			bool lNovy = !(IVarGet(__Usual.ToObject(oAkBrowser), "p_dan") == oDCp_dan.Value);
			// G_FORMAT[0] supplies the table name. Each text fragment ends with an opening quote
			// that the next fragment's leading quote closes, so reordering or removing one
			// fragment needs its neighbour adjusted too.
			cUpd = "update " + (string)G_FORMAT[0] + " set rodcis=" + AllTrim(Str(oDCRODCIS.Value));
			cUpd += ",rodcis1=" + AllTrim(Str(oDCRODCIS1.Value));
			cUpd += ",priezvisko='" + SqlText(AllTrim((string)oDCPRIEZVISKO.Value));
			cUpd += "',ks='" + SqlText(AllTrim((string)oDCKs.Value));
			// Logical controls are stored as the text .T. or .F. inside quotes.
			cUpd += "',prav='" + ((bool)oDCprav.Value ? ".T." : ".F.");
			cUpd += "',evc='" + SqlText(AllTrim((string)oDCEVC.Value));
			cUpd += "',predmet='" + SqlText(AllTrim((string)oDCPREDMET.Value));
			cUpd += "',druh='" + SqlText(AllTrim((string)oDCDruh.Value));
			// Str pads the value to width 13 with 2 decimals, AllTrim drops the padding, and
			// StrTran turns a comma decimal separator into a dot for the SQL literal, so 1234.5
			// becomes 1234.50.
			cUpd += "',vymera=" + StrTran(AllTrim(Str(oDCVymera.Value, 13, 2)), ",", ".");
			// sadzba uses width 8 and 3 decimals, unlike the other amounts.
			cUpd += ",sadzba=" + StrTran(AllTrim(Str(oDCsadzba.Value, 8, 3)), ",", ".");
			cUpd += ",p_dan=" + StrTran(AllTrim(Str(oDCp_dan.Value, 13, 2)), ",", ".");
			cUpd += ",uhrp_dan=" + StrTran(AllTrim(Str(oDCuhrp_dan.Value, 13, 2)), ",", ".");
			cUpd += ",zvysp_dan=" + StrTran(AllTrim(Str(oDCzvysp_dan.Value, 13, 2)), ",", ".");
			cUpd += ",pokuty=" + StrTran(AllTrim(Str(oDCpokuty.Value, 13, 2)), ",", ".");
			cUpd += ",uhrpok=" + StrTran(AllTrim(Str(oDCuhrpok.Value, 13, 2)), ",", ".");
			cUpd += ",zvyspok=" + StrTran(AllTrim(Str(oDCzvyspok.Value, 13, 2)), ",", ".");
			cUpd += ",spolu=" + StrTran(AllTrim(Str(oDCspolu.Value, 13, 2)), ",", ".");

			// A null date is written as ten spaces instead of DToC text; the same pattern repeats
			// for each date column below.
			if ((__Date)oDCPLATNOD.Value == __Date.NullDate())
				cUpd += ",platnod='" + Space(10);
			else
				cUpd += ",platnod='" + DToC((__Date)oDCPLATNOD.Value);
			if ((__Date)oDCPLATNDO.Value == __Date.NullDate())
				cUpd += "',platndo='" + Space(10);
			else
				cUpd += "',platndo='" + DToC((__Date)oDCPLATNDO.Value);
			cUpd += "',pozn='" + SqlText(AllTrim((string)oDCpozn.Value));
			cUpd += "',zpnazov='" + SqlText(AllTrim((string)oDCZPnazov.Value));
			cUpd += "',zpico='" + SqlText(AllTrim((string)oDCZPico.Value));
			cUpd += "',zpulica='" + SqlText(AllTrim((string)oDCZPulica.Value));
			cUpd += "',zpmesto='" + SqlText(AllTrim((string)oDCZPmesto.Value));
			cUpd += "',parccislo='" + SqlText(AllTrim((string)oDCparccislo.Value));
			if ((__Date)oDCplatzml.Value == __Date.NullDate())
				cUpd += "',platzml='" + Space(10);
			else
				cUpd += "',platzml='" + DToC((__Date)oDCplatzml.Value);
			cUpd += "',celk_cena=" + StrTran(AllTrim(Str(oDCcelk_cena.Value, 13, 2)), ",", ".");
			cUpd += ",perc1=" + StrTran(AllTrim(Str(oDCperc1.Value, 13, 2)), ",", ".");
			cUpd += ",perc2=" + StrTran(AllTrim(Str(oDCperc2.Value, 13, 2)), ",", ".");
			cUpd += ",pov_evc='" + SqlText(AllTrim((string)oDCPOV_EVC.Value));
			if ((__Date)oDCpov_dat.Value == __Date.NullDate())
				cUpd += "',pov_dat='" + Space(10);
			else
				cUpd += "',pov_dat='" + DToC((__Date)oDCpov_dat.Value);

			cUpd += "',pov_ucel='" + SqlText(AllTrim((string)oDCPOV_UCEL.Value));
			cUpd += "',zpico1='" + SqlText(AllTrim((string)oDCZPico1.Value));
			cUpd += "',zpmesto1='" + SqlText(AllTrim((string)oDCZPmesto1.Value));
			cUpd += "',zpnazov1='" + SqlText(AllTrim((string)oDCZPnazov1.Value));
			cUpd += "',zpulica1='" + SqlText(AllTrim((string)oDCZPulica1.Value));
			if ((__Date)oDCprev_prav.Value == __Date.NullDate())
				cUpd += "',prev_prav='" + Space(10);
			else
				cUpd += "',prev_prav='" + DToC((__Date)oDCprev_prav.Value);
			cUpd += "',korekcia='" + ((bool)oDCKorekcia.Value ? ".T." : ".F.");
			cUpd += "',cis_druh='" + SqlText(AllTrim((string)oDCCis_druh.Value));
			cUpd += "',popis_druh='" + SqlText(AllTrim((string)oDCPopis_druh.Value));
			cUpd += "',oddelenie='" + SqlText(AllTrim((string)oDCOddelenie.Value));
			if ((__Date)oDCDat_podpis.Value == __Date.NullDate())
				cUpd += "',dat_podpis='" + Space(10);
			else
				cUpd += "',dat_podpis='" + DToC((__Date)oDCDat_podpis.Value);
			cUpd += "',dodatok='" + ((bool)oDCDodatok.Value ? ".T." : ".F.");
			// The where clause closes the quote left open by dodatok and matches the row's tmst.
			cUpd += "' where tmst='" + SqlText((string)IVarGet(__Usual.ToObject(oAkBrowser), "tmst")) + "'";
			bool lOk = (bool)__InternalSend(Owner, "StmtExec", new __Usual[] { cUpd });
			if (!lOk)
			{
				__InternalSend(Owner, "Rollback", new __Usual[0]);
				return false;
			}
			// Journaling happens only when BolaZmena is set and p_dan changed; P_Zurnal receives
			// the new p_dan and the row's old p_dan. BolaZmena is cleared whether or not a journal
			// entry was written.
			if (BolaZmena)
			{
				if (lNovy)
				{
					__InternalSend(Owner, "P_Zurnal", new __Usual[] { IVarGet(__Usual.ToObject(oAkBrowser), "tmst"), CCODE, oDCRODCIS.Value, "U", "M", "zmluvy",
						oDCp_dan.Value, __Usual._NIL, IVarGet(__Usual.ToObject(oAkBrowser), "p_dan") });
				}
				BolaZmena = false;
			}
			// Commit is sent only after the optional journal call.
			__InternalSend(Owner, "Commit", new __Usual[0]);
			return true;
		}

		/// <summary>
		/// Opens a new ContractWindow at 1,1 with size G_POPL_SIZE and runs CelkPrepocet on this
		/// server's SQLString, then calls SP4_ReOpenPoplatokOkno with this window.
		/// </summary>
		public virtual __Usual Užívateľ__1(params __Usual[] args)
		{
			ContractWindow oWindow = new ContractWindow(Owner, __Usual._NIL, __Usual._NIL, this);
			oWindow.Size = G_POPL_SIZE;
			oWindow.Origin = new Point(1, 1);
			oWindow.CelkPrepocet(IVarGet(__Usual.ToObject(Server), "SQLString"));
			UtilityFunctions.Functions.SP4_ReOpenPoplatokOkno(__Usual._NIL, __Usual._NIL, __Usual._NIL, __Usual._NIL, __Usual._NIL, this);
			return __Usual._NIL;
		}

		public virtual __Usual Užívateľ__2(params __Usual[] args)
		{
			ContractWindow oWindow = new ContractWindow(Owner, __Usual._NIL, __Usual._NIL, this);
			oWindow.Size = G_POPL_SIZE;
			oWindow.Origin = new Point(1, 1);
			// Same steps as Užívateľ__1, except CelkPrepocet gets true as its second argument.
			oWindow.CelkPrepocet(IVarGet(__Usual.ToObject(Server), "SQLString"), true);
			UtilityFunctions.Functions.SP4_ReOpenPoplatokOkno(__Usual._NIL, __Usual._NIL, __Usual._NIL, __Usual._NIL, __Usual._NIL, this);
			return __Usual._NIL;
		}

		/// <summary>
		/// Moves the current record to the rodcis chosen in a dialog. The new owner's name and prav
		/// come from evidpopl, and rodcis1 is renumbered. In one configuration the tmst is also
		/// renewed and related tables are updated.
		/// </summary>
		public virtual __Usual PoplZmenaVlastnika(params __Usual[] args)
		{
			Dialog dialog;
			SQLSelect oSelect;
			string cPriezvisko = "";
			string vPrav = "";
			string cSql = "";
			string vTMST = "";
			string vNovy = "";
			int rodcis;
			int vId_ulica = 0;
			int idOdpadovaNadoba = 0;
			// The record count is taken before the change. Below, a count of 1 closes the window,
			// and any other count reopens it.
			int lAlias = (int)IVarGet(__Usual.ToObject(Server), "RecCount");
			dialog = new Dialog(this);
			dialog.Origin = new Point(70, 65);
			dialog.Show();
			// An empty P_RODCIS after the dialog closes ends the method with nothing changed.
			if (Empty(dialog.P_RODCIS)) { return __Usual._NIL; }
			rodcis = dialog.P_RODCIS;
			cSql = "select priezvisko,prav from evidpopl where rodcis=" + Str(rodcis);
			// Only a rodcis that also appears in G_DBESKRATKA with ks equal to G_INDKS[0] is
			// accepted.
			cSql += " and rodcis in (select rodcis from " + G_DBESKRATKA + " where ks='" + (string)G_INDKS[0] + "')";
			oSelect = new SQLSelect(cSql, oSpojenie1);
			oSelect.Execute();
			UtilityFunctions.Functions.ShowSelError_xide(false, false, oSelect);
			// BoF and EoF both true means no row matched, so a warning is shown and the select
			// closed.
			if ((bool)oSelect.BoF && (bool)oSelect.EoF)
			{
				__InternalSend(Owner, "WarningMessage", new __Usual[] { Str(rodcis, 5), "Var.symbol neexistuje v poplatku" + (string)G_FORMAT[0] });
				oSelect.Close();
				return __Usual._NIL;
			}
			cPriezvisko = (string)oSelect.FIELDGET(FormSymbols._priezvisko);
			vPrav = (string)oSelect.FIELDGET(FormSymbols._prav);
			oSelect.Close();
			vTMST = (string)IVarGet(__Usual.ToObject(Server), "tmst");
			// The new tmst keeps the first 21 characters and appends 111. If that equals the old
			// value, 222 is used instead, so the new key always differs from the old one.
			vNovy = Left(vTMST, 21) + "111"; if (vNovy == vTMST) { vNovy = Left(vTMST, 21) + "222"; }

			// For this G_VERSION and an ODPADY table, the container id is read by the old tmst.
			// Declining the confirmation returns before any SQL is sent.
			if (G_VERSION == "Velrifen" && __Usual.__InexactEquals(G_FORMAT_BEZ_ROK[0], "ODPADY"))
			{
				vId_ulica = (int)IVarGet(__Usual.ToObject(Server), "id_ulica");
				idOdpadovaNadoba = (int)UtilityFunctions.Functions.SelectValueNumeric("ODPADY" + G_ROK, "lozkokap", "tmst='" + SqlText(vTMST) + "'");
				if (!(bool)UtilityFunctions.Functions.OznamOtazka("Prevod nádoby",
					"Chceš naozaj preniesť nádobu " + AllTrim(Str(idOdpadovaNadoba)) +
						" na poplatníka " + AllTrim(Str(rodcis)) + "/" + AllTrim(cPriezvisko) + " ? "))
				{
					return __Usual._NIL;
				}
			}

			cSql = "update " + (string)G_FORMAT[0] + " set rodcis=";
			cSql += AllTrim(Str(rodcis));
			cSql += ",priezvisko='" + SqlText(cPriezvisko) + "'";
			cSql += ",prav='" + SqlText(vPrav) + "'";
			// rodcis1 becomes the next number for the new owner: if their rows hold 0 and 1, max
			// is 1 and the value is 2; with no rows it is 0.
			cSql += ",rodcis1=(select case when max(rodcis1) is null then 0 else max(rodcis1)+1 end from " + (string)G_FORMAT[0] + " where rodcis=" + AllTrim(Str(rodcis)) + ")";
			if (G_VERSION == "Velrifen" && __Usual.__InexactEquals(G_FORMAT_BEZ_ROK[0], "ODPADY"))
			{
				cSql += ",tmst='" + SqlText(vNovy) + "'";
			}
			// The where clause uses the tmst still held by Server, which is the old key even when
			// tmst is being replaced.
			cSql += " where tmst='" + SqlText((string)IVarGet(__Usual.ToObject(Server), "tmst")) + "'";
			if (!(bool)__InternalSend(Owner, "StmtExec", new __Usual[] { cSql }))
			{
				__InternalSend(Owner, "Rollback", new __Usual[0]);
				return false;
			}

			// After the main update, the link tables are moved from the old tmst to the new one,
			// and the container and property rows are set to stav Z, all before Commit.
			if (G_VERSION == "Velrifen" && __Usual.__InexactEquals(G_FORMAT_BEZ_ROK[0], "ODPADY"))
			{
				UtilityFunctions.Functions.UpdateTable("ESONA_NADOBY1", "tmstOdpady='" + SqlText(vNovy) + "'", "tmstOdpady='" + SqlText(vTMST) + "'", true);
				UtilityFunctions.Functions.UpdateTable("ESONA_NADOBY", "stav='Z'", "IdOdpadovaNadoba=" + AllTrim(Str(idOdpadovaNadoba)), true);
				UtilityFunctions.Functions.UpdateTable("ESONA_NEHNUTELNOSTI1", "tmstOdpady='" + SqlText(vNovy) + "'", "tmstOdpady='" + SqlText(vTMST) + "'", true);
				UtilityFunctions.Functions.UpdateTable("ESONA_NEHNUTELNOSTI", "stav='Z'", "IdNehnutelnost=" + AllTrim(Str(vId_ulica)), true);
			}
			// The journal entry gets tmst and rodcis as read from Server, plus the chosen rodcis
			// as the last value.
			__InternalSend(Owner, "P_Zurnal", new __Usual[] { IVarGet(__Usual.ToObject(Server), "tmst"), CCODE, IVarGet(__Usual.ToObject(Server), "rodcis"), "U", "Z", G_FORMAT[0], rodcis });
			__InternalSend(Owner, "Commit", new __Usual[0]);
			if (lAlias == 1)
			{
				EndWindow();
			}
			else
			{
				UtilityFunctions.Functions.SP4_ReOpenPoplatokOkno(__Usual._NIL, __Usual._NIL, __Usual._NIL, __Usual._NIL, __Usual._NIL, this);
			}
			return __Usual._NIL;
		}

		/// <summary>
		/// Runs the owner change and discards its result, including the false returned after a
		/// rollback.
		/// </summary>
		public virtual __Usual Užívateľ__7(params __Usual[] args)
		{
			PoplZmenaVlastnika(oDCRODCIS.Value);
			return __Usual._NIL;
		}

		/// <summary>
		/// Reads and writes the cfaktury1 field of the current record by symbol.
		/// </summary>
		public virtual __Usual cfaktury1
		{
			get { return FIELDGET(FormSymbols._cfaktury1); }
			set { FIELDPUT(FormSymbols._cfaktury1, value); }
		}
	}
