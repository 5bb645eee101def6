/*
 * Builds the list of UPVS submissions waiting to be taken over and keeps the e_skratka table for
 * the current year filled. NaplnauData1_Upvs resets the shared auData1 array. It uses Napln_aKod
 * for the allowed lowercase referent codes and filters the type list G_TYP_WS by G_ROZDEL. It then
 * collects submission IDs per type through WS_R1, loads each header into aHeader and appends one
 * classified row per submission. DoplnESkratkaAdresar inserts a missing e_skratka row for a person
 * and ks inside the oShellOkno transaction, rolling it back on failure. All three read year and
 * configuration globals such as G_ROK and G_INDKS.
 */
using System;
using ObvaRo;
using ObvaRo.Internal;
using bTools.bBrowser;
using bTools.bServer;
using EmailDLL;
using Global;
using Obrazovky1024;
using UtilityFunctions;
using VOGUIClasses;
using VOSQLClasses;
using VOSystemClasses;
using VOWin32APILibrary;
using static ObvaRo.Core.Functions;
using static ObvaRo.RT.Functions;
using static Global.Functions;
using static UtilityFunctions.Functions;
using static EmailDLL.Functions;

namespace Z06_OPBK
{
	public static partial class Functions
	{
		public const string DEF_Adresa = "<Adresa>" ;
		public const string DEF_IdentifikacneUdaje = "<IdentifikacneUdaje>" ;
		public const string DEF_KontaktneUdaje = "<KontaktneUdaje>" ;
		public const string DEF_Osoba = "<Osoba>" ;
		public const string DEF_Zastupca = "<Zastupca>" ;
		public const string DEF_DruhOsoby = "<DruhOsoby>" ;

		public const int DEF_IXVILIX_ZENMENEX = 2 ;
		public const int DEF_ZENMENEX_IXVILIX = 1 ;

		public const string DEF_DruhPriznania_riadne = "priznanie" ;
		public const string DEF_DruhPriznania_opravne = "opravné priznanie" ;
		public const string DEF_DruhPriznania_dodatocne = "dodatočné priznanie" ;

		public static ObvaRo.__Array aBankaValues;

		public static ObvaRo.__Array aFormularContactValues;

		public static ObvaRo.__Array aPrilohy;

		public static ObvaRo.__Array aFormularAdresa;

		public static ObvaRo.__Array aSamoneurAdresarAdresa;

		public static ObvaRo.__Array aFormularFaktAdresa;

		public static ObvaRo.__Array aUserPrechAdresa;

		public static ObvaRo.__Array aSamoneurAdresar;

		public static ObvaRo.__Array aZastupcaValues;

		/// <summary>
		/// Returns true when a row for the rodcis and ks pair already exists or the insert
		/// succeeds. Returns false after a Rollback when ks is "02" with an unmapped type, or when
		/// the statement fails. Types 018, 032 and 135 replace ks with the first G_INDKS entry, and
		/// the finally block writes that value back into the caller's second argument.
		/// </summary>
		[ClipperCallingConvention(new string[] { "prodcis", "pKs", "ptyppodania" })]
		public static __Usual DoplnESkratkaAdresar(params __Usual[] _args)
		{
			// Purpose: Post-processing funkcia pre plnenie e_skratka tabuliek  
			// Parameters: rodcis, ks, typpodania  
			var argCount = _args == null ? 0 : _args.Length;
			var rodcis = argCount <= 0 ? __Usual._NIL : _args[0]; // Named param decl
			var ks = argCount <= 1 ? __Usual._NIL : _args[1]; // Named param decl
			var typpodania = argCount <= 2 ? __Usual._NIL : _args[2]; // Named param decl
			String sqt;
			try
			{
				sqt = "";
				if ((__Usual.__InexactEquals(typpodania, "018") || __Usual.__InexactEquals(typpodania, "032")))
				{
					ks = G_INDKS[0];
				}
				else
				{
					if (__Usual.__InexactEquals(typpodania, "135"))
					{
						ks = G_INDKS[0];
					}
				}

				// Only a missing pair is inserted, so calling this again for the same person and
				// ks leaves the table unchanged and still returns true.
				if (SelectPocet(String.Concat("e_skratka", G_ROK), "ks='" + SqlText(ks) + "' and rodcis=" + AllTrim(Str(rodcis))) == 0)
				{
					// Example: G_ROK "2024", rodcis 123, ks "02" and type "014" give "insert into
					// e_skratka2024 values(123,'02',24)". AllTrim strips the padding that Str adds
					// to the number.
					sqt = String.Concat("insert into e_skratka", G_ROK, " values(");
					// For ks "02" the third value comes from the type: 016 or 036 give 31, 014
					// gives 24, 015 gives 23 and 024 gives 2. These are the same numbers
					// NaplnauData1_Upvs compares with G_ROZDEL for these types.
					if (__Usual.__InexactEquals(ks, "02"))
					{
						if (__Usual.__InexactEquals(typpodania, "016") || __Usual.__InexactEquals(typpodania, "036"))
						{
							sqt = (String) ((__Usual) sqt + (AllTrim(Str(rodcis)) + ",'" + SqlText(ks) + "',31)"));
						}
						else
						{
							if (__Usual.__InexactEquals(typpodania, "014"))
							{
								sqt = (String) ((__Usual) sqt + (AllTrim(Str(rodcis)) + ",'" + SqlText(ks) + "',24)"));
							}
							else
							{
								if (__Usual.__InexactEquals(typpodania, "015"))
								{
									sqt = (String) ((__Usual) sqt + (AllTrim(Str(rodcis)) + ",'" + SqlText(ks) + "',23)"));
								}
								else
								{
									if (__Usual.__InexactEquals(typpodania, "024"))
									{
										sqt = (String) ((__Usual) sqt + (AllTrim(Str(rodcis)) + ",'" + SqlText(ks) + "',2)"));
									}
									else
									{
										// Neocakavane, tato situacia by nemala nastat. Chyba pouzivatela.  
										OZT("Typ:" + typpodania, "Neexistujúci typ podania pre ks=02");
										// The unknown type aborts the caller's open transaction
										// before anything is executed, so no partial e_skratka row
										// is written.
										__InternalSend(oShellOkno, "Rollback");
										return false;
									}
								}
							}
						}
					}
					else
					{
						// The 3, 1 and 2 codes are written only for type 008 under version
						// "Velrifen" with an ODPADY format; every other case records 0.
						if (__Usual.__InexactEquals(typpodania, "008") && __StringEquals(G_VERSION, "Velrifen"))
						{
							if (__Usual.__InexactEquals(G_FORMAT_BEZ_ROK[0], "ODPADY") && __StringEquals(Upper(CCODE), "ODPADY"))
							{
								sqt = (String) ((__Usual) sqt + (AllTrim(Str(rodcis)) + ",'" + SqlText(ks) + "',3)"));
							}
							else
							{
								if (__Usual.__InexactEquals(G_FORMAT_BEZ_ROK[0], "ODPADY") && __StringEquals(Upper(CCODE), "SPRAVCA"))
								{
									sqt = (String) ((__Usual) sqt + (AllTrim(Str(rodcis)) + ",'" + SqlText(ks) + "',1)"));
								}
								else
								{
									if (__Usual.__InexactEquals(G_FORMAT_BEZ_ROK[0], "ODPADY") && __StringEquals(Upper(CCODE), "CHATARI"))
									{
										sqt = (String) ((__Usual) sqt + (AllTrim(Str(rodcis)) + ",'" + SqlText(ks) + "',2)"));
									}
									else
									{
										sqt = (String) ((__Usual) sqt + (AllTrim(Str(rodcis)) + ",'" + SqlText(ks) + "',0)"));
									}
								}
							}
						}
						else
						{
							sqt = (String) ((__Usual) sqt + (AllTrim(Str(rodcis)) + ",'" + SqlText(ks) + "',0)"));
						}
					}

					// A failed insert also rolls back the whole transaction, not just this
					// statement, and the false result tells the caller to stop.
					if ((bool) !__InternalSend(oShellOkno, "StmtExec", sqt))
					{
						__InternalSend(oShellOkno, "Rollback");
						return false;
					}
				}

				return true;
			}
			finally
			{
				// Runs on every return path, including the rollback ones, so a caller that passes
				// an argument array always sees the ks that was actually used.
				if (argCount >= 2) _args[1] = ks;
			}
		}

		/// <summary>
		/// Returns a new array of lowercase postal codes from the kody table. If the podmienka
		/// column of the row picked by G_CCODE_podmienka holds a list, each item is looked up
		/// separately. Otherwise only that row's own kod_posta is returned.
		/// </summary>
		[ClipperCallingConvention(new string[] { })]
		public static __Usual Napln_aKod(params __Usual[] _args)
		{
			// Purpose: Fills the postal codes array from the kody table  
			String c_PSC;
			String c_CiselniK;
			String c_Rozne;
			String c_sqt;
			c_PSC = "";
			c_CiselniK = "";
			c_Rozne = "";
			c_sqt = "";
			// Filter for kody table  
			c_Rozne = " and (len(rozne)=0 or rozne like '%" + G_ROK + "%' or rozne like '%2013%')";
			c_PSC = AllTrim((String) SelectValueString("kody", "kod_posta", G_CCODE_podmienka));
			c_CiselniK = AllTrim((String) SelectValueString("kody", "podmienka", G_CCODE_podmienka));
			// Brackets are removed so "[A,B]" becomes the comma list "A,B".
			c_CiselniK = StrTran(c_CiselniK, "[", "");
			c_CiselniK = StrTran(c_CiselniK, "]", "");
			var aReturn = new __Array(new __Usual[] {});
			// Parse the list of codes  
			if (Len(c_CiselniK) != 0)
			{
				// Example "A,B": At finds 2, so "A" is taken and "B" remains. Then At finds 0,
				// nPos becomes 2, "B" is taken and SubStr past the end leaves "", which ends the
				// loop.
				while (Len(c_CiselniK) != 0)
				{
					var nPos = At(",", c_CiselniK);
					if (nPos == 0)
					{
						// The last item has no comma after it.
						nPos = Len(c_CiselniK) + 1;
					}

					c_PSC = SubStr(c_CiselniK, 1, nPos - 1);
					// Doubling single quotes keeps an item containing a quote from breaking the
					// SQL literal.
					c_sqt = "kod='" + c_PSC.Replace("'", "''") + "'";
					c_PSC = AllTrim((String) UtilityFunctions.Functions.SelectValueString("kody", "kod_posta", c_sqt + c_Rozne));
					AAdd(aReturn, Lower(c_PSC));
					c_CiselniK = SubStr(c_CiselniK, nPos + 1);
				}
			}
			else
			{
				AAdd(aReturn, Lower(c_PSC));
			}

			return (__Usual) aReturn;
		}

		/// <summary>
		/// Always returns true and leaves auData1 holding one row per submission that passed the
		/// checks. The array stays empty when G_IR_Work is off, when a type scan stops because
		/// G_IR_Work turns off, or when no IDs are found.
		/// </summary>
		[ClipperCallingConvention(new string[] { })]
		public static __Usual NaplnauData1_Upvs(params __Usual[] _args)
		{
			// Purpose: Scan UPVS for new submissions and fill the auData1 array  
			__Array aPos;
			String cID;
			HodinyOkno oHod;
			String cTyp;
			String sLog;
			String cKS;
			String cFormat;
			String cUser;
			String cDatumPodania;
			String cPopisSluzby;
			String cStav;
			String cStateUpvs;
			String cChybaVypoctuEddz;
			int nPos;
			int nTemp;
			debugwrite(new ObvaRo.__Usual(ObvaRo.__Usual._NIL), new ObvaRo.__Usual("DEBUG_GET_FORMULAR"), new ObvaRo.__Usual("NaplnauData1Upvs"), new ObvaRo.__Usual("Call from " + G_TLAC_MIESTO), new ObvaRo.__Usual("Tlačítko ÚPVS alebo refresh zoznamu neprevzatých  podaní"));
			auData1 = new __Array();
			if ((bool) !G_IR_Work)
			{
				return true;
			}

			oHod = new HodinyOkno(oShellOkno);
			oHod.Info("Hľadanie podaní ÚPVS", "Čakaj");
			var aKod = (__Array) Napln_aKod();
			var aTyp = new __Array();
			// With G_ROZDEL 0 every non-empty type is kept. Otherwise 024 needs 2, 016 or 036 need
			// 31, 014 needs 24 and 015 needs 23, while other types pass. For example, G_ROZDEL 24
			// drops 024, 016, 036 and 015 but keeps 014 and unrelated types. 024, 016 and 036
			// match anywhere in the string, but 014 and 015 only as a prefix.
			for (int i = 1; i <= Len(G_TYP_WS); i += 1)
			{
				cTyp = AllTrim((String) G_TYP_WS[i - 1]);
				if (Empty(cTyp))
				{
					continue;
				}

				if (At("024", cTyp) != 0)
				{
					if (G_ROZDEL != 0 && G_ROZDEL != 2)
					{
						continue;
					}
				}
				else
				{
					if (At("016", cTyp) > 0 || At("036", cTyp) != 0)
					{
						if (G_ROZDEL != 0 && G_ROZDEL != 31)
						{
							continue;
						}
					}
					else
					{
						if (__StringEquals(Left(cTyp, 3), "014"))
						{
							if (G_ROZDEL != 0 && G_ROZDEL != 24)
							{
								continue;
							}
						}
						else
						{
							if (__StringEquals(Left(cTyp, 3), "015"))
							{
								if (G_ROZDEL != 0 && G_ROZDEL != 23)
								{
									continue;
								}
							}
						}
					}
				}

				AAdd(aTyp, cTyp);
			}

			aPos = new __Array();
			sLog = "";
			for (int i = 1; i <= Len(aTyp); i += 1)
			{
				sLog = (String) (sLog + aTyp[i - 1] + " ");
				// G_IR_Work is checked after every web service call, so a stop during the scan
				// ends before any row is added to auData1.
				var aSubory = (__Array) WS_R1(aTyp[i - 1]);
				if ((bool) !G_IR_Work)
				{
					oHod.EndDialog();
					return true;
				}

				for (int i2 = 1; i2 <= Len(aSubory); i2 += 1)
				{
					cID = (String) aSubory[i2 - 1];
					AAdd(aPos, new __Array(new __Usual[] { cID, aTyp[i - 1] }));
				}
			}

			debugwrite(new ObvaRo.__Usual(ObvaRo.__Usual._NIL), new ObvaRo.__Usual("DEBUG_GET_FORMULAR"), new ObvaRo.__Usual("NaplnauData1Upvs"), new ObvaRo.__Usual("Call from " + G_TLAC_MIESTO), new ObvaRo.__Usual("Typy WS:" + sLog + "   len(aID)=" + AllTrim(Str((__Usual) Len(aPos)))));
			if (Len(aPos) == 0)
			{
				oHod.EndDialog();
				return true;
			}

			for (int j = 1; j <= Len(aPos); j += 1)
			{
				var id = (String) ((__Array) aPos[j - 1])[0];
				var cTypPodania = (String) ((__Array) aPos[j - 1])[1];
				G_TLAC_MIESTO = "NaplnauData1Upvs";
				// Napln_aHeader fills the shared aHeader for this ID. Only submissions whose
				// header loads and whose type is in the filtered list go on.
				if ((bool) Napln_aHeader(id, cTypPodania, false))
				{
					if (Empty(cTypPodania) || AScan(aTyp, cTypPodania) == 0)
					{
						continue;
					}

					cDatumPodania = (String) ((__Array) aHeader[0])[1];
					// The last four characters of the submission date must equal G_ROK; a date
					// ending in 2023 is skipped when G_ROK is "2024".
					if (!__StringEquals(G_ROK, Right(cDatumPodania, 4)))
					{
						oHod.EndDialog();
						continue;
					}

					// With one configured format, the ks and table come from the first
					// configuration entries. Otherwise both are derived from the type, and the
					// table name gets G_ROK appended.
					if (Len(G_FORMAT) == 1)
					{
						cKS = (String) G_INDKS[0];
						cFormat = (String) G_FORMAT[0];
					}
					else
					{
						cKS = (String) PrevodTypNaKS(cTypPodania);
						cFormat = Upper((String) PrevodTypNaFormat(cTypPodania)) + G_ROK;
					}

					if (__StringEquals(cFormat, "PES") || __StringEquals(cFormat, "AUTNEVYH") || __StringEquals(cFormat, "AUTPRED"))
					{
						cFormat = "sub_" + cFormat;
					}

					cUser = Lower((String) ((__Array) aHeader[3])[1]);
					cChybaVypoctuEddz = "";
					// The third slot carries cChybaVypoctuEddz and is read back after the call, so
					// HladajEvidpoplSender can return calculation error text through it.
					var aArgs = new __Usual[] { ((__Array) aHeader[6])[1], ((__Array) aPos[j - 1])[0], new __Usual((__Usual) cChybaVypoctuEddz, true) };
					nPos = (int) HladajEvidpoplSender(aArgs);
					cChybaVypoctuEddz = (String) aArgs[2];
					cPopisSluzby = (String) PopisSluzby(cTypPodania);
					// Later checks overwrite earlier ones, so the order sets precedence: a
					// calculation error (X) beats an existing submission (E), which beats a wrong
					// referent (B), which beats new (N).
					cStav = "N";
					cStateUpvs = "Nové podanie";
					if (Empty(cUser) || AScan(aKod, cUser) == 0)
					{
						cStav = "B";
						cStateUpvs = "Nesprávny referent";
					}

					if (__StringEquals(cTypPodania, "024"))
					{
						// Type 024 counts as existing if its UPVS ID appears in any of the three
						// property tables.
						nTemp = (int) (SelectPocet(G_DBBYT, "id_upvs='" + SqlText(id) + "'") + SelectPocet(G_DBSTAVBY, "id_upvs='" + SqlText(id) + "'") + SelectPocet(G_DBPOZEMKY, "id_upvs='" + SqlText(id) + "'"));
					}
					else
					{
						nTemp = (int) SelectPocet(new ObvaRo.__Usual(cFormat), "id_upvs='" + SqlText(id) + "'");
					}

					if (nTemp > 0)
					{
						cStav = "E";
						cStateUpvs = "Podanie už existuje";
					}

					if ((nPos == 0 && cStav == "O"))
					{
						cStav = "B";
						cStateUpvs = "Pre opravu musí existovať";
					}

					if ((!Empty(cChybaVypoctuEddz)))
					{
						cStav = "X";
						cStateUpvs = cChybaVypoctuEddz;
					}

					// Row layout: sequence number, UPVS ID, sender search result, service
					// description, header sender value, state text, type, ks, user, state code and
					// submission date.
					var aZoznamDocasny3 = new __Array(new __Usual[] { j, ((__Array) aPos[j - 1])[0], nPos, cPopisSluzby, ((__Array) aHeader[6])[1], cStateUpvs, cTypPodania, cKS, cUser, cStav, cDatumPodania });
					AAdd(auData1, aZoznamDocasny3);
				}
			}

			oHod.EndDialog();
			return true;
		}
	}
}
