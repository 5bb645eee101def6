using Core = ObvaRo.Core.Functions;
using Float = ObvaRo.__Float;
using RT = ObvaRo.RT.Functions;
using Usual = ObvaRo.__Usual;
using Util = UtilityFunctions.Functions;

public partial class W_Stocne : VO.DataWindow
{
	/// <summary>
	/// Works on one rodcis. It checks the stocne rows against bvs_excel_2024_1 and, unless in
	/// check-only mode, inserts the next period row. Arguments 3 and 4 are returned to the caller
	/// by reference. A true lDovPoc means batch mode, where rows are marked instead of showing
	/// messages.
	/// </summary>
	[ObvaRo.Internal.ClipperCallingConventionAttribute(new string[] { "prodcis", "phromadna", "pozn2", "pIbaKontrola" })]
	public virtual Usual Užívateľ__4_IbaJeden(params Usual[] args)
	{
		int nArgs = args == null ? 0 : args.Length;
		Usual ro = nArgs < 1 ? Usual._NIL : args[0];
		Usual lDovPoc = nArgs < 2 ? Usual._NIL : args[1];
		Usual cUpd = nArgs < 3 ? Usual._NIL : args[2];
		Usual lIbaKontrola = nArgs < 4 ? Usual._NIL : args[3];

		try
		{
			string cPrav = "";
			string cSql = "";
			string cSelect = "";
			string cPriezvisko = "";
			string cOdberneMiesto = "";
			string cOM = "";
			string cFormat = "";
			string cDtsl = "";
			string cDtsn = "";
			string cDtska = "";
			string cDtskd = "";
			string cSt_O = "";
			Usual cTmstampik = Util.ZistiTimeStamp();
			string cDtpoko = "";
			string cDtpodo = "";
			string cVyber = "";
			string cDtsk = "";
			string cErr = "";
			string cDtsn1 = "";
			string cDtsn2 = "";
			Float nSadzba = new Float(1.0719, 0, 4);
			int nMin = 0;
			int nVOd = 0;
			int nPoc;
			int nPocNula;
			int nVyrPOS;
			int nMax;
			int nRodcis1;
			int nStavDo;
			Float nPphodob;
			Float nPphodo;
			Float nCena1;
			Float nCena2;
			Float nCenaSpolu;
			VO.SQLSelect oSel;
			VO.DataServer oServer;

			// NIL becomes false so the negations below work.
			if (lIbaKontrola.IsNil)
			{
				lIbaKontrola = false;
			}

			// Allowed only in the current year and only when G_FORMAT[0] is "STOCNE" plus G_ROK.
			if (!(RT.Val(Global.Functions.G_ROK) == (Usual)RT.Year(RT.Today())))
			{
				Util.OZT("Upozornenie", "Zápis excelu je povolený iba v aktuálnom roku");
				return new Usual(this);
			}
			cFormat = (string)Global.Functions.G_FORMAT[0];
			if (!RT.__StringEquals(cFormat, string.Concat("STOCNE", Global.Functions.G_ROK)))
			{
				Util.OZT("Upozornenie", string.Concat("Zápis excelu je povolený iba pre STOCNE", Global.Functions.G_ROK));
				return new Usual(this);
			}

			cOdberneMiesto = Core.AllTrim((string)Util.SelectValueString("evidpopl", "ico_dph", "rodcis=" + ro));

			// The ExcelRodcis link is written before any validation, so it stays even when a later
			// check rejects this rodcis.
			if (!lIbaKontrola)
			{
				Util.UpdateTable("bvs_excel_2024_1", "ExcelRodcis=" + ro, "OdberneMiesto='" + SqlLiteral(cOdberneMiesto) + "'", true);
			}
			cErr = (string)("pre OdberneMiesto " + cOdberneMiesto + " nastav ExcelRodcis=" + ro);
			cUpd = cUpd + (cErr + "\r\n");
			Util.debugwrite(Usual._NIL, "DEBUG_CELKOVÝ_VÝMER", cErr);

			nPoc = (int)Util.SelectPocet(cFormat, "rodcis=" + ro);
			if (nPoc == 0)
			{
				if (!lDovPoc)
				{
					Util.OZT("Upozornenie", "Počet viet " + cFormat + " pre rodcis:" + ro + " je 0");
				}
				else if (!lIbaKontrola)
				{
					Util.UpdateTable("evidpopl", "datplatztp='pocet=0'", "rodcis=" + ro, true);
					cErr = (string)("Počet viet " + cFormat + " pre rodcis:" + ro + " je 0");
					cUpd = cUpd + (cErr + "\r\n");
				}
				Util.debugwrite(Usual._NIL, "DEBUG_CELKOVÝ_VÝMER", cErr);
				return Usual._NIL;
			}

			nPocNula = (int)Util.SelectPocet(cFormat, "rodcis=" + ro + " and rodcis1=0");
			if (nPocNula > 0)
			{
				if (!lDovPoc)
				{
					Util.OZT("Upozornenie", "rodcis=" + ro + " obsahuje záznam s rodcis1=0");
				}
				else if (!lIbaKontrola)
				{
					Util.UpdateTable(cFormat, "BVS1=' obsahuje záznam s rodcis1=0 -  oprava manuálne '", "rodcis=" + ro, true);
					cErr = (string)("rodcis=" + ro + " obsahuje záznam s rodcis1=0");
					cUpd = cUpd + (cErr + "\r\n");
				}
				Util.debugwrite(Usual._NIL, "DEBUG_CELKOVÝ_VÝMER", cErr);
				return Usual._NIL;
			}

			// More than one row normally means the insert already ran. The rodcis1=2 row then
			// starts on one of the two dates this method writes at the period-start step. In batch
			// mode that case stops silently, and any other second row needs a manual fix.
			// Check-only mode skips this so an inserted rodcis can still be compared.
			if (!lIbaKontrola)
			{
				if (nPoc > 1)
				{
					cDtsl = Core.AllTrim((string)Util.SelectValueString(cFormat, "Obdobie1Od", "rodcis=" + ro + " and rodcis1=2"));
					if (RT.__StringEquals(cDtsl, "01.07.2024") || RT.__StringEquals(cDtsl, "01.05.2024"))
					{
						if (!lDovPoc)
						{
							if (!Util.OznamOtazka("Upozornenie", "Počet viet >1,insert už bol vykonaný\r\nChceš pokračovať ?"))
							{
								return Usual._NIL;
							}
						}
						else return Usual._NIL;
					}
					else
					{
						if (!lDovPoc)
						{
							Util.OZT("Upozornenie", "Počet viet " + cFormat + " pre rodcis:" + ro + " je >1 - oprava manuálne");
						}
						else if (!lIbaKontrola)
						{
							Util.UpdateTable(cFormat, "BVS1='Počet viet >1 - oprava manuálne '", "rodcis=" + ro, true);
						}
						cErr = "pocc_stocne=" + Core.AllTrim(RT.Str(nPoc)) + "  BVS1=Počet viet >1 - oprava manuálne ";
						cUpd = cUpd + (cErr + "\r\n");
						Util.debugwrite(Usual._NIL, "DEBUG_CELKOVÝ_VÝMER", cErr);
						return Usual._NIL;
					}
				}
			}

			cPriezvisko = Core.AllTrim((string)Util.SelectValueString("evidpopl", "priezvisko", "rodcis=" + ro));
			cOM = Core.AllTrim((string)Util.SelectValueString(cFormat, "OM", "rodcis=" + ro));
			cPrav = Core.AllTrim((string)Util.SelectValueString("evidpopl", "prav", "rodcis=" + ro));

			// Either OM starting with "pauš", in any case, marks a flat-rate customer and stops.
			if (RT.__StringEquals(Core.Left(Core.Lower(cOM), 4u), "pauš") || RT.__StringEquals(Core.Left(Core.Lower(cOdberneMiesto), 4u), "pauš"))
			{
				if (!lIbaKontrola)
				{
					Util.UpdateTable(cFormat, "BVS1='paušál'", "rodcis=" + ro, true);
					Util.UpdateTable("Evidpopl", "datplatztp='paušál'", "rodcis=" + ro, true);
				}
				cErr = (string)("rodcis=" + ro + " BVS1=paušál   RETURN NIL");
				cUpd = cUpd + (cErr + "\r\n");
				Util.debugwrite(Usual._NIL, "DEBUG_CELKOVÝ_VÝMER", cErr);
				if (!lDovPoc)
				{
					Util.OZT("Upozornenie", "Paušál ");
				}
				return Usual._NIL;
			}

			// An OM shorter than 6 characters is treated as invalid.
			if (RT.Len(cOdberneMiesto) < 6u)
			{
				if (!lIbaKontrola)
				{
					Util.UpdateTable(cFormat, "BVS1='Odberné miesto " + SqlLiteral(cOdberneMiesto) + " v Evidpopl je nesprávne'", "rodcis=" + ro, true);
					Util.UpdateTable("Evidpopl", "datplatztp='neex. OM'", "rodcis=" + ro, true);
				}
				cErr = (string)("rodcis=" + ro + " Odberné miesto " + cOdberneMiesto + " v Evidpopl je nesprávne  RETURN NIL");
				cUpd = cUpd + (cErr + "\r\n");
				Util.debugwrite(Usual._NIL, "DEBUG_CELKOVÝ_VÝMER", cErr);
				if (!lDovPoc)
				{
					Util.OZT("Upozornenie", "OM:" + cOdberneMiesto + " v Evidpopl je nesprávne");
				}
				return Usual._NIL;
			}

			nVyrPOS = (int)Util.SelectPocet("bvs_excel_2024_1", "OdberneMiesto='" + SqlLiteral(cOdberneMiesto) + "'");
			if (nVyrPOS == 0)
			{
				if (!lIbaKontrola)
				{
					Util.UpdateTable(cFormat, "BVS1='OM:" + SqlLiteral(cOdberneMiesto) + " neexistuje v excel'", "rodcis=" + ro, true);
					Util.UpdateTable("Evidpopl", "datplatztp='neex. OM'", "rodcis=" + ro, true);
				}
				cErr = (string)("rodcis=" + ro + " OM:" + cOdberneMiesto + " neexistuje v excel  RETURN NIL");
				cUpd = cUpd + (cErr + "\r\n");
				Util.debugwrite(Usual._NIL, "DEBUG_CELKOVÝ_VÝMER", cErr);
				if (!lDovPoc)
				{
					Util.OZT("Upozornenie", "OM:" + cOdberneMiesto + " neexistuje v excel");
				}
				return Usual._NIL;
			}

			if (RT.__StringEquals(cOdberneMiesto, cOM))
			{
				cErr = (string)("rodcis=" + ro + " OM_evidpopl=OM_Stocne BVS1=OM Evidpopl= OM stočné  Pokračuj");
				cUpd = cUpd + (cErr + "\r\n");
				Util.debugwrite(Usual._NIL, "DEBUG_CELKOVÝ_VÝMER", cErr);
			}
			else
			{
				if (!lIbaKontrola)
				{
					Util.UpdateTable(cFormat, "BVS1='OM " + SqlLiteral(cOdberneMiesto) + " sa nerovná " + SqlLiteral(cOM) + " v " + cFormat + "'", "rodcis=" + ro, true);
				}
				cErr = (string)("rodcis=" + ro + " BVS1=OM " + cOdberneMiesto + " sa nerovná " + cOM + " v " + cFormat + " RETURN NIL");
				cUpd = cUpd + (cErr + "\r\n");
				Util.debugwrite(Usual._NIL, "DEBUG_CELKOVÝ_VÝMER", cErr);

				cErr = (string)("rodcis=" + ro + " OM:" + cOdberneMiesto + " neexistuje v excel  RETURN NIL");
				cUpd = cUpd + (cErr + "\r\n");
				Util.debugwrite(Usual._NIL, "DEBUG_CELKOVÝ_VÝMER", cErr);

				if (!lDovPoc)
				{
					Util.OZT("Upozornenie", "OM:" + cOdberneMiesto + " <> " + cOM + " v " + cFormat);
				}
				return Usual._NIL;
			}

			// The last period end is Obdobie2do if filled, else Obdobie1do. It must be 30.06.2024
			// or 30.04.2024, which also guarantees that the date branches below always match.
			cDtsn2 = Core.AllTrim((string)Util.SelectValueString(cFormat, "Obdobie2do", "rodcis=" + ro + " and rodcis1=1"));
			cDtsn1 = Core.AllTrim((string)Util.SelectValueString(cFormat, "Obdobie1do", "rodcis=" + ro + " and rodcis1=1"));

			if (RT.Empty(cDtsn2))
			{
				if (!(RT.__StringEquals(cDtsn1, "30.06.2024") || RT.__StringEquals(cDtsn1, "30.04.2024")))
				{
					if (!lIbaKontrola)
					{
						Util.UpdateTable(cFormat, "BVS1='Posl.dátum" + SqlLiteral(cDtsn1) + " nie je 30.06.2024/30.04.2024'", "rodcis=" + ro, true);
					}
					cErr = (string)("rodcis=" + ro + " BVS1=Posl.dátum 1 " + cDtsn1 + " nie je 30.06.2024/30.04.2024 RETURN NIL");
					cUpd = cUpd + (cErr + "\r\n");
					Util.debugwrite(Usual._NIL, "DEBUG_CELKOVÝ_VÝMER", cErr);
					if (!lDovPoc)
					{
						Util.OZT("Upozornenie", "BVS1='Obdobie1 Posledný dátum " + cDtsn1 + " nie je 30.06.2024  .or. 30.04.2024");
					}
					return Usual._NIL;
				}
			}
			else if (!(RT.__StringEquals(cDtsn2, "30.06.2024") || RT.__StringEquals(cDtsn2, "30.04.2024")))
			{
				if (!lIbaKontrola)
				{
					Util.UpdateTable(cFormat, "BVS1='Posl.dátum" + SqlLiteral(cDtsn2) + " nie je 30.06.2024/30.04.2024'", "rodcis=" + ro, true);
				}
				cErr = (string)("rodcis=" + ro + " BVS1=Posl.dátum 2" + cDtsn2 + " nie je 30.06.2024/30.04.2024 RETURN NIL");
				cUpd = cUpd + (cErr + "\r\n");
				Util.debugwrite(Usual._NIL, "DEBUG_CELKOVÝ_VÝMER", cErr);
				if (!lDovPoc)
				{
					Util.OZT("Upozornenie", "BVS1='Posledný dátum " + cDtsn2 + " nie je 30.06.2024  .or. 30.04.2024");
				}
				return Usual._NIL;
			}

			cSelect = "Select * from bvs_excel_2024_1 where OdberneMiesto='" + SqlLiteral(cOdberneMiesto) + "'";
			cSelect = cSelect + " order by idexcel";
			oSel = new VO.SQLSelect(cSelect, new Usual(Global.Functions.oSpojenie1));
			oSel.Execute();
			if (!Util.ShowSelError_xide(false, false, new Usual(oSel)))
			{
				return Usual._NIL;
			}
			oServer = oSel;

			// Any "tech" in either reading description aborts. The first row in idexcel order
			// gives nMin and the starting reading nVOd.
			while (!oServer.EoF)
			{
				cDtpoko = (string)oServer.FIELDGET(FormSymbols._dovododpoctuodpopis);
				cDtpodo = (string)oServer.FIELDGET(FormSymbols._dovododpoctudopopis);

				if (Core.At("tech", cDtpoko) != 0u)
				{
					if (!lIbaKontrola)
					{
						Util.UpdateTable(cFormat, "BVS1='vodomerod'", "rodcis=" + ro, true);
					}
					cVyber = "vodomer";
					cErr = (string)("rodcis=" + ro + " Vodomer od RETURN NIL");
					cUpd = cUpd + (cErr + "\r\n");
					Util.debugwrite(Usual._NIL, "DEBUG_CELKOVÝ_VÝMER", cErr);
					oServer.Close();
					return Usual._NIL;
				}

				if (Core.At("tech", cDtpodo) != 0u)
				{
					if (!lIbaKontrola)
					{
						Util.UpdateTable(cFormat, "BVS1='vodomerdo'", "rodcis=" + ro, true);
					}
					cVyber = "vodomer";
					cErr = (string)("rodcis=" + ro + " Vodomerdo RETURN NIL");
					cUpd = cUpd + (cErr + "\r\n");
					Util.debugwrite(Usual._NIL, "DEBUG_CELKOVÝ_VÝMER", cErr);
					oServer.Close();
					return Usual._NIL;
				}

				if (oServer.RecNo == 1)
				{
					nMin = (int)oServer.FIELDGET(FormSymbols._idexcel);
					nVOd = (int)RT.Val((string)oServer.FIELDGET(FormSymbols._stavod));
				}

				oServer.Skip();
			}
			oServer.Close();

			// The row with the highest idexcel gives the final reading and end date.
			nMax = (int)Util.SelectValueNumeric("bvs_excel_2024_1", "max(idexcel) as idexcel", "OdberneMiesto='" + SqlLiteral(cOdberneMiesto) + "'");

			cSt_O = Core.AllTrim((string)Util.SelectValueString("bvs_excel_2024_1", "stavdo",
				"OdberneMiesto='" + SqlLiteral(cOdberneMiesto) + "' and idexcel=" + Core.AllTrim(RT.Str(nMax))));
			nStavDo = (int)RT.Val(cSt_O);

			cDtsk = Core.AllTrim((string)Util.SelectValueString("bvs_excel_2024_1", "datumodpoctudo",
				"OdberneMiesto='" + SqlLiteral(cOdberneMiesto) + "' and idexcel=" + Core.AllTrim(RT.Str(nMax))));

			// Consumption is the final reading minus konstav (or konstav1 when a second period
			// exists). For 1250 − 1200 = 50, the price is 50 × 1.0719 = 53.595 before EuroOdsekni.
			nPphodob = (Float)Util.SelectValueNumeric(cFormat, RT.Empty(cDtsn2) ? "konstav" : "konstav1", "rodcis=" + ro + " and rodcis1=1");
			if (RT.Empty(cDtsn2)) cDtsn2 = cDtsn1;
			nPphodo = (Float)(RT.Val(cSt_O) - (Usual)nPphodob);
			nCena1 = nPphodo * nSadzba;
			nCena2 = (Float)Util.EuroOdsekni(nCena1);
			nCenaSpolu = nCena2;

			if (RT.__StringEquals(cDtsn2, "30.06.2024"))
			{
				cDtsl = "01.07.2024";
			}
			else if (RT.__StringEquals(cDtsn2, "30.04.2024"))
			{
				cDtsl = "01.05.2024";
			}
			else if (!lDovPoc)
			{
				Util.OZT("Posledný dátum:" + cDtsn2, "BAD posledný dátum - RETURN");
				return Usual._NIL;
			}

			// cDtsk is read as year first, so "2024-09-30" becomes "30.09.2024".
			cDtsn = Core.Right(cDtsk, 2u) + "." + RT.SubStr(cDtsk, 6, 2) + "." + Core.Left(cDtsk, 4u);

			// The next rodcis1 is max + 1, so a max of 1 gives 2. A max of 0 stays 0.
			nRodcis1 = (int)Util.SelectValueNumeric(string.Concat("stocne", Global.Functions.G_ROK), "Max(rodcis1) as maxrodcis1", "Rodcis=" + ro);
			if (nRodcis1 != 0)
			{
				nRodcis1 = nRodcis1 + 1;
			}

			if (!lIbaKontrola)
			{
				// A positional VALUES list, so the value order must follow the table's column
				// order. Each Str() result has any comma turned into a decimal point for SQL.
				cSql = "insert into " + cFormat + " Values (";
				cSql = (string)(cSql + ("'" + cTmstampik + "',"));
				cSql = (string)(cSql + (ro + ",' ','"));
				cSql = cSql + SqlLiteral(Core.AllTrim(cPriezvisko)) + "','";
				cSql = string.Concat(cSql, Global.Functions.G_KSYMBOL, "','");
				cSql = cSql + SqlLiteral(cPrav) + "'," + Core.AllTrim(RT.Str(nRodcis1));
				cSql = cSql + ",'','" + RT.DToC(RT.Today()) + "','01.12.2024'";
				cSql = cSql + "," + RT.StrTran(Core.AllTrim(RT.Str(nPphodo)), ",", ".") + ",";
				cSql = cSql + RT.StrTran(Core.AllTrim(RT.Str(nSadzba)), ",", ".");
				cSql = cSql + "," + RT.StrTran(RT.Str(nCena2, 13, 2), ",", ".") + ",";
				cSql = string.Concat(cSql, "' ','", Global.Functions.A_ROK, "'");
				cSql = cSql + "," + Core.AllTrim(RT.Str(nMax)) + ",0," + RT.StrTran(RT.Str(nCenaSpolu, 13, 2), ",", ".") + ",0,0," + Core.AllTrim(RT.Str(nMin));
				cSql = cSql + ",''";
				cSql = cSql + ",0,";
				cSql = cSql + RT.StrTran(RT.Str(nSadzba), ",", ".");
				cSql = cSql + "," + RT.StrTran(Core.AllTrim(RT.Str(nCena1, 13, 2)), ",", ".") + ",0";
				cSql = cSql + "," + RT.StrTran(Core.AllTrim(RT.Str(nPphodob, 13, 1)), ",", ".") + ",0";
				cSql = cSql + "," + RT.StrTran(Core.AllTrim(RT.Str(RT.Val(cSt_O))), ",", ".") + ",0";
				cSql = cSql + ",'" + SqlLiteral(cDtsl) + "','" + SqlLiteral(cDtsn) + "'";
				cSql = cSql + ",'" + cDtska + "','" + cDtskd + "'";
				cSql = cSql + ",'','',0,0," + RT.StrTran(Core.AllTrim(RT.Str(nSadzba)), ",", ".") + ",0,0";
				cSql = cSql + ",'insert'"; // spôsob vzniku
				cSql = cSql + ",'" + SqlLiteral(cOdberneMiesto) + "'";
				cSql = cSql + ")";

				Usual oShellOkno = new Usual(Global.Functions.oShellOkno);
				if (!RT.Send(oShellOkno, "StmtExec", cSql))
				{
					RT.Send(oShellOkno, "Rollback");
					return Usual._NIL;
				}
				else
				{
					RT.Send(oShellOkno, "Commit");
				}

				cErr = (string)("rodcis=" + ro + "  insert into " + cFormat + " Values IdExcel:" + Core.AllTrim(RT.Str(nMin)) + "-" + Core.AllTrim(RT.Str(nMax)));
				cUpd = cUpd + (cErr + "\r\n");
				Util.debugwrite(Usual._NIL, "DEBUG_CELKOVÝ_VÝMER", cErr);

				Util.UpdateTable(cFormat, "BVS1='bol insert'", "rodcis=" + ro + " and rodcis1=1", true);
			}

			if (lIbaKontrola)
			{
				cErr = (string)("rodcis=" + ro + "  bol insert IdExcel:" + Core.AllTrim(RT.Str(nMin)) + "-" + Core.AllTrim(RT.Str(nMax)));
				cUpd = cUpd + (cErr + "\r\n");

				// Check-only mode compares Excel consumption (last stavdo minus first stavod) with
				// the stocne quantities on rows where p_dan1<>0. Both are formatted with Str(8,1)
				// and the result goes to Obdobie of row rodcis1=2.
				int nSpotrebaExcel = nStavDo - nVOd;
				int nSpotreba = (int)Util.SelectValueNumeric(cFormat, "sum(mnozstvo)+sum(mnozstvo1) as spotreba", "rodcis=" + ro + " and p_dan1<>0");

				if (RT.__StringEquals(RT.Str(nSpotrebaExcel, 8, 1), RT.Str(nSpotreba, 8, 1)))
				{
					cErr = (string)(ro + "/" + cPriezvisko + " - OM " + cOdberneMiesto + "  porovnanie množstvo OK Excel:" + Core.AllTrim(RT.Str(nSpotrebaExcel)) +
						"- Stočné:" + Core.AllTrim(RT.Str(nSpotreba)) + "=" + Core.AllTrim(RT.Str(nSpotrebaExcel - nSpotreba)));
					cUpd = cUpd + (cErr + "\r\n");
					Util.UpdateTable(cFormat, "Obdobie='OK'", "rodcis=" + ro + " and rodcis1=2", true);
				}
				else
				{
					cErr = (string)(ro + "/" + cPriezvisko + " - OM " + cOdberneMiesto + "  porovnanie BAD " + cVyber + " Excel:" + Core.AllTrim(RT.Str(nSpotrebaExcel)) +
						"- Stočné:" + Core.AllTrim(RT.Str(nSpotreba)) + "<>" + Core.AllTrim(RT.Str(nSpotrebaExcel - nSpotreba)));
					cUpd = cUpd + (cErr + "\r\n");
					Util.UpdateTable(cFormat, "Obdobie='BAD'", "rodcis=" + ro + " and rodcis1=2", true);
				}
			}

			cErr = "--------------------------------";
			cUpd = cUpd + (cErr + "\r\n");
			Util.debugwrite(Usual._NIL, "DEBUG_CELKOVÝ_VÝMER", cErr);
			return new Usual(this);
		}
		finally
		{
			if (nArgs >= 3)
			{
				args[2] = cUpd;
				if (nArgs >= 4)
				{
					args[3] = lIbaKontrola;
				}
			}
		}
	}

	/// <summary>
	/// Doubles single quotes for an SQL literal. Null gives "".
	/// </summary>
	private static string SqlLiteral(string cText)
	{
		return cText == null ? "" : cText.Replace("'", "''");
	}
}
