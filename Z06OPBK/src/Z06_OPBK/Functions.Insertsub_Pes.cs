/*
 * Takes a submitted form as XML, parses it with EmailDLL's WS_Pars and writes dog rows for one
 * person (pRodCis) into the year tables pes<G_ROK> and sub_pes<G_ROK> through oShellOkno. The last
 * three characters of the type argument pick the branch. "016" walks every record in
 * PriznanieKDaniZaPsa, inserts one pes row per record, then inserts or updates one sub_pes row per
 * dog and commits after each dog. "036" builds a single sub_pes insert or update from
 * EvidenciaPsa, asks the user to confirm, then executes and commits. Any other type shows a
 * message and returns false; failures return "" or false, and the finally block writes the trimmed
 * type back into args[1].
 */
using System.Globalization;
using ObvaRo;
using static Global.Functions;
using CoreFn = ObvaRo.Core.Functions;
using RtFn = ObvaRo.RT.Functions;

namespace Z06_OPBK
{
	public static partial class Functions
	{
		/// <summary>
		/// Arguments are positional in the order listed here and are read from the args array
		/// below, not bound by name.
		/// </summary>
		[ObvaRo.Internal.ClipperCallingConvention(new string[] { "pxml", "ptyp", "pID_upvs", "pMaintmst", "prodcis", "pPriezv", "pks", "pprav" })]
		public static __Usual Insertsub_Pes(params __Usual[] args)
		{
			// A null args array counts as zero arguments, and any position past the end reads as
			// NIL, so a short call still runs but casts NIL values later.
			int nArgs = args == null ? 0 : args.Length;
			__Usual pxml = nArgs > 0 ? args[0] : __Usual._NIL;
			__Usual pTyp = nArgs > 1 ? args[1] : __Usual._NIL;
			__Usual pID_upvs = nArgs > 2 ? args[2] : __Usual._NIL;
			__Usual pMaintmst = nArgs > 3 ? args[3] : __Usual._NIL;
			__Usual pRodCis = nArgs > 4 ? args[4] : __Usual._NIL;
			__Usual pPriezv = nArgs > 5 ? args[5] : __Usual._NIL;
			__Usual pprav = nArgs > 7 ? args[7] : __Usual._NIL;

			// These are declared outside the loops and reassigned for each dog. nID only matters
			// in the update path, where the count check has just set it.
			string cEvidencneCislo = "", cUlicaACisloDomu = "", cMiestoDrzania = "", cVek = "", cPlemeno = "";
			string cdatumdo = "", cdatumod = "", cUcelDrzania = "", cmenopsa = "", cfarba = "";
			string ccip = "", cdrzanieod = "", cpohlavie = "", cDatumUkoncChoviUPVS = "";
			string cqry = "";
			int nID = 0;
			int nID_UPVSzihs;
			int nPorCis;

			try
			{
				// Base key for inserted rows; the "016" branch later cuts it to 23 characters and
				// appends the record number.
				string cTimeStamp = (string)UtilityFunctions.Functions.ZistiTimeStamp();
				// Keeps the last three characters, so a value like "X016" becomes "016"; branch
				// selection and every typ_ws value use this trimmed code.
				string cTyp = CoreFn.Right((string)pTyp, 3);
				pTyp = cTyp;

				// The first three aHeader entries each hold their value at index 1. They are later
				// stored as DatumPodania, CasPodania and FormaVystupu.
				string cbasewsURI = (string)((IIndexer)aHeader[0])[1];
				string cwsURI = (string)((IIndexer)aHeader[1])[1];
				string ctypranew = (string)((IIndexer)aHeader[2])[1];

				// Today's date as text, formatted by the runtime's date settings, written to
				// DatumPrevzatia.
				string cdnes = RtFn.DToC(RtFn.Today());
				string cfalsetrue = "";

				string cXml = (string)pxml;
				// The parsed object is navigated with IVarObject and IVarGet by member name, so
				// these names must match the form's structure.
				object oJson = __Usual.ToObject(EmailDLL.Functions.WS_Pars(cXml));

				// These fixed values fill sub_pes columns that neither form type supplies; they
				// are never changed in this method.
				string cmiestoza = cbasewsURI;
				string ctypistrba = ".F.";
				string cPisTyp = "";
				string cposlmes = "";
				string cposlrok = "";
				string cposl = "";

				UtilityFunctions.Functions.debugwrite(__Usual._NIL, "DEBUG_GET_FORMULAR", "InsertSub_Pes", "Call from " + G_TLAC_MIESTO, "pTyp=" + pTyp + "  Priezvisko=" + pPriezv);

				if (cTyp == "016")
				{
					// Zero-based loop up to Count - 1. With an empty collection nothing is written
					// and the method still returns true.
					for (int nPes = 0; nPes <= (int)RtFn.IVarGet(IVarObject(IVarObject(oJson, "body"), "PriznanieKDaniZaPsa"), "Count") - 1; nPes++)
					{
						object oPriznanie = __Usual.ToObject(RtFn.Send(RtFn.IVarGet(IVarObject(oJson, "body"), "PriznanieKDaniZaPsa"), "Get", nPes));
						string cZakladDane = (string)RtFn.IVarGet(oPriznanie, "ZakladDane");
						// A missing tax base defaults to "1" before parsing.
						if (RtFn.Empty(cZakladDane))
						{
							cZakladDane = "1";
						}
						decimal nZakladDane;
						// Parses with the invariant culture, so "12.5" works but "12,5" fails; a
						// failure rolls back and returns an empty string rather than false.
						// Earlier records were already committed at the Commit below, so Rollback
						// only undoes work since that Commit.
						if (!decimal.TryParse(CoreFn.AllTrim(cZakladDane), NumberStyles.Float, CultureInfo.InvariantCulture, out nZakladDane))
						{
							RtFn.Send(oShellOkno, "Rollback");
							return "";
						}
						string ctypistmajit = (string)RtFn.IVarGet(IVarObject(oPriznanie, "PravnyVztah"), "Name");
						// Only the exact string "true" maps to ".T."; anything else, including
						// empty, maps to ".F.".
						string ctypistdrzit = RtFn.IVarGet(oPriznanie, "DrzitelPreukazuZTP") == "true" ? ".T." : ".F.";
						string cPoznamka = (string)RtFn.IVarGet(oPriznanie, "Poznamka");

						// Each record gets its own key: record index 0 appends "1", index 2
						// appends "3". Every dog in the same record shares that key.
						cTimeStamp = CoreFn.Left(cTimeStamp, 23) + CoreFn.AllTrim(RtFn.Str(nPes + 1));
						// Next sequence number for this person: with two existing pes rows the new
						// one gets 3.
						int nID_UPVSzih = (int)(UtilityFunctions.Functions.SelectPocet("pes" + G_ROK, "rodcis=" + CoreFn.AllTrim(RtFn.Str(pRodCis))) + 1);

						// Values are positional with no column list, 22 in all, so their order and
						// count must match the table.
						cqry = "insert into pes" + G_ROK + " Values (";
						cqry += "'" + cTimeStamp + "'";
						cqry += "," + CoreFn.AllTrim(RtFn.Str(pRodCis)) + "," + CoreFn.AllTrim(RtFn.Str(nID_UPVSzih));
						cqry += ",'" + SqlText(CoreFn.AllTrim((string)pPriezv)) + "'";
						cqry += ",'02'";
						cqry += ",'" + SqlText((string)pprav) + "'";
						cqry += ",'" + ctypistdrzit + "'";
						// At() == 1 means the lower-cased relation name starts with the phrase;
						// the phrase appearing later in the text yields ".F.".
						cqry += ",'" + (CoreFn.At("vlastník psa", CoreFn.Lower(ctypistmajit)) == 1 ? ".T." : ".F.") + "'";
						cqry += ",'" + (CoreFn.At("držiteľ psa", CoreFn.Lower(ctypistmajit)) == 1 ? ".T." : ".F.") + "'";
						// Invariant formatting keeps "." as the decimal separator in the SQL text.
						cqry += "," + nZakladDane.ToString(CultureInfo.InvariantCulture);
						cqry += ",'" + SqlText(cPoznamka) + "'";
						cqry += ",0";
						cqry += ",0";
						cqry += ",0";
						cqry += ",0";
						cqry += ",0";
						cqry += ",0";
						cqry += ",0";
						cqry += ",''";
						cqry += ",''";
						cqry += ",''";
						cqry += ",''";
						cqry += ")";
						// This pes row stays uncommitted until the first dog of the record reaches
						// Commit, so a later Rollback in this record can discard it.
						if (!(bool)RtFn.Send(oShellOkno, "StmtExec", cqry))
						{
							RtFn.Send(oShellOkno, "Rollback");
							return "";
						}

						// Inner zero-based loop over the dogs of the current record; a record with
						// no dogs leaves only its pes row, uncommitted.
						for (int nPsy = 0; nPsy <= (int)RtFn.IVarGet(IVarObject(oPriznanie, "Psy"), "Count") - 1; nPsy++)
						{
							object oPes = __Usual.ToObject(RtFn.Send(RtFn.IVarGet(oPriznanie, "Psy"), "Get", nPsy));

							cEvidencneCislo = (string)RtFn.IVarGet(oPes, "EvidencneCislo");
							cUlicaACisloDomu = (string)RtFn.IVarGet(oPes, "UlicaACisloDomu");
							cVek = (string)RtFn.IVarGet(IVarObject(oPes, "Vek"), "Hodnota");
							cPlemeno = (string)RtFn.IVarGet(IVarObject(oPes, "Plemeno"), "Name");

							cdatumdo = CoreFn.Left((string)RtFn.IVarGet(oPes, "DatumZanikuDanovejPovinnosti"), 10);
							// Reorders a "yyyy-mm-dd..." value to "dd.mm.yyyy". An empty input
							// becomes "..", length 2, which triggers the fallback below.
							cdatumdo = RtFn.SubStr(cdatumdo, 9, 2) + "." + RtFn.SubStr(cdatumdo, 6, 2) + "." + CoreFn.Left(cdatumdo, 4);

							cdatumod = CoreFn.Left((string)RtFn.IVarGet(oPes, "DatumVznikuDanovejPovinnosti"), 10);
							cdatumod = RtFn.SubStr(cdatumod, 9, 2) + "." + RtFn.SubStr(cdatumod, 6, 2) + "." + CoreFn.Left(cdatumod, 4);

							// Missing or short dates fall back to the whole of year G_ROK, from
							// 01.01 to 31.12.
							if (RtFn.Len(cdatumod) < 8)
							{
								cdatumod = "01.01." + G_ROK;
							}
							if (RtFn.Len(cdatumdo) < 8)
							{
								cdatumdo = "31.12." + G_ROK;
							}
							cMiestoDrzania = (string)RtFn.IVarGet(IVarObject(oPes, "MiestoDrzania"), "Name");
							cUcelDrzania = (string)RtFn.IVarGet(IVarObject(oPes, "UcelDrzania"), "Name");
							// These columns are not supplied by this form type and are written as
							// empty values.
							cdrzanieod = "";
							cpohlavie = "";
							cmenopsa = "";
							cfarba = "";
							ccip = "";
							cDatumUkoncChoviUPVS = "";

							// Looks for existing rows with the same person and tag: 0 inserts, 1
							// updates that row, more than 1 aborts.
							nID_UPVSzihs = (int)UtilityFunctions.Functions.SelectPocet("sub_pes" + G_ROK, "rodcis=" + CoreFn.AllTrim(RtFn.Str(pRodCis)) + " and znamka='" + SqlText(cEvidencneCislo) + "'");
							if (nID_UPVSzihs > 1)
							{
								// Shows the tag and the duplicate count, then rolls back the
								// current dog's uncommitted work and returns false.
								UtilityFunctions.Functions.OZT("Chyba", "Známka " + cEvidencneCislo + " existuje v PES " + CoreFn.AllTrim(RtFn.Str(nID_UPVSzihs)) + "x");
								RtFn.Send(oShellOkno, "Rollback");
								return false;
							}
							if (nID_UPVSzihs == 1)
							{
								nID = (int)UtilityFunctions.Functions.SelectValueNumeric("sub_pes" + G_ROK, "id", "rodcis=" + CoreFn.AllTrim(RtFn.Str(pRodCis)) + " and znamka='" + SqlText(cEvidencneCislo) + "'");
							}

							if (nID_UPVSzihs == 0)
							{
								// New porcis is the person's current maximum plus one, e.g. 4
								// becomes 5.
								nPorCis = (int)(UtilityFunctions.Functions.SelectValueNumeric("sub_PES" + G_ROK, "max(porcis) as maxporcis", "rodcis=" + CoreFn.AllTrim(RtFn.Str(pRodCis))) + 1);
								// Positional insert with no column list; the value count must
								// match sub_pes<G_ROK> columns, which is why the extra trailing
								// value below is conditional.
								cqry = "insert into sub_PES" + G_ROK + " values(";
								cqry += "'" + cTimeStamp + "'";
								cqry += "," + CoreFn.AllTrim(RtFn.Str(nPorCis));
								cqry += "," + CoreFn.AllTrim(RtFn.Str(pRodCis));
								cqry += ",0";
								cqry += ",'" + SqlText((string)pPriezv) + "'";
								cqry += ",'" + SqlText(CoreFn.AllTrim(cEvidencneCislo)) + "'";
								cqry += ",'" + SqlText(CoreFn.AllTrim(cUlicaACisloDomu)) + "'";
								cqry += ",'" + SqlText(CoreFn.AllTrim(cPlemeno)) + "'";
								cqry += ",'" + SqlText(cMiestoDrzania) + "'";
								cqry += ",'" + SqlText(CoreFn.AllTrim(cmenopsa)) + "'";
								cqry += ",'" + SqlText(CoreFn.AllTrim(cfarba)) + "'";
								// An empty value is written as ten spaces rather than an empty
								// string; the same rule applies to cdrzanieod below.
								cqry += ",'" + (!RtFn.Empty(cposlmes) ? cposlmes : CoreFn.Space(10)) + "'";
								cqry += ",'" + SqlText(CoreFn.AllTrim(ccip)) + "'";
								cqry += ",'" + (!RtFn.Empty(cdrzanieod) ? SqlText(cdrzanieod) : CoreFn.Space(10)) + "'";
								cqry += ",'" + SqlText(CoreFn.AllTrim(cpohlavie)) + "'";
								cqry += ",'" + CoreFn.AllTrim(cposlrok) + "'";
								cqry += ",'" + SqlText(cdatumod) + "'";
								cqry += ",'" + SqlText(cdatumdo) + "'";
								cqry += ",0";
								cqry += ",0";
								cqry += ",'.F.'";
								cqry += ",0";
								cqry += ",'.F.'";
								cqry += ",'" + G_ROK + "'";
								cqry += ",0";
								cqry += ",'" + SqlText(cDatumUkoncChoviUPVS) + "'";
								cqry += ",'" + CoreFn.AllTrim(cposl) + "'";
								cqry += ",''";
								cqry += ",''";
								cqry += ",''";
								cqry += ",'" + SqlText(cUcelDrzania) + "'";
								cqry += ",'" + SqlText(cVek) + "'";
								cqry += ",'" + SqlText(cmiestoza) + "'";
								cqry += ",'" + ctypistrba + "'";
								cqry += ",'" + cPisTyp + "'";
								cqry += ",0";
								cqry += ",0";
								cqry += ",''";
								// Adds two values: the service description from PopisSluzby and
								// the type code itself.
								cqry += ",'" + SqlText((string)UtilityFunctions.Functions.PopisSluzby(cTyp)) + "','" + SqlText(cTyp) + "'";
								cqry += ",'" + SqlText((string)pID_upvs) + "'";
								cqry += ",'" + SqlText(cbasewsURI) + "'";
								cqry += ",'" + SqlText(cwsURI) + "'";
								cqry += ",'" + SqlText(ctypranew) + "'";
								cqry += ",'" + cdnes + "'";
								cqry += ",'" + cfalsetrue + "'";
								// When the year is 2018 or later and G_VERSION starts with
								// "Velrifen", one extra trailing column is added. The value count
								// must match the table's columns, so this condition has to stay
								// aligned with the schema.
								if (RtFn.Val(G_ROK) >= 2018 && CoreFn.At("Velrifen", G_VERSION) == 1)
								{
									cqry += ",0";
								}
								cqry += ")";
							}
							else
							{
								// Update path for an existing tag: always refreshes the submission
								// metadata, then may overwrite dog details.
								cqry = "update sub_PES" + G_ROK + " set DatumPodania='" + SqlText(cbasewsURI) + "',CasPodania='" + SqlText(cwsURI) + "'";
								cqry += ",FormaVystupu='" + SqlText(ctypranew) + "'";
								cqry += ",popis_ws='" + SqlText((string)UtilityFunctions.Functions.PopisSluzby(cTyp)) + "'";
								cqry += ",typ_ws='" + SqlText(cTyp) + "'";
								cqry += ",id_upvs='" + SqlText((string)pID_upvs) + "'";
								cqry += ",DatumPrevzatia='" + cdnes + "'";
								cqry += ",DatumNotifikacie='" + cfalsetrue + "'";
								// Only non-empty form values overwrite stored columns, so blank
								// fields keep their old values. Because of the fallback above,
								// both dates are never empty here.
								if (cTyp == "016")
								{
									if (!RtFn.Empty(cUlicaACisloDomu))
									{
										cqry += " ,chovpr='" + SqlText(cUlicaACisloDomu) + "'";
									}
									if (!RtFn.Empty(cVek))
									{
										cqry += " ,vek='" + SqlText(cVek) + "'";
									}
									if (!RtFn.Empty(cPlemeno))
									{
										cqry += " ,druh='" + SqlText(cPlemeno) + "'";
									}
									if (!RtFn.Empty(cMiestoDrzania))
									{
										cqry += " ,typ_majit='" + SqlText(cMiestoDrzania) + "'";
									}
									if (!RtFn.Empty(cdatumdo))
									{
										cqry += " ,datumdo='" + SqlText(cdatumdo) + "'";
									}
									if (!RtFn.Empty(cdatumod))
									{
										cqry += " ,datumod='" + SqlText(cdatumod) + "'";
									}
								}
								// nID comes from the lookup done when exactly one matching row
								// existed.
								cqry += " where id=" + CoreFn.AllTrim(RtFn.Str(nID));
							}

							if (!(bool)RtFn.Send(oShellOkno, "StmtExec", cqry))
							{
								RtFn.Send(oShellOkno, "Rollback");
								return false;
							}
							// Journals the change under this record's key and commits, so each dog
							// is its own transaction.
							RtFn.Send(oShellOkno, "P_Zurnal", cTimeStamp, CCODE, pRodCis, "N", "M", "ÚPVS sub_PES" + G_ROK, 0, __Usual._NIL, 0);
							RtFn.Send(oShellOkno, "Commit");
						}
					}
				}
				else if (cTyp == "036")
				{
					// This type carries a single dog under EvidenciaPsa rather than a list of
					// records.
					cUlicaACisloDomu = (string)RtFn.IVarGet(IVarObject(oJson, "body"), "UmiestnenieChovnehoPriestoru");
					object oEvidencia = IVarObject(IVarObject(oJson, "body"), "EvidenciaPsa");
					cEvidencneCislo = (string)RtFn.IVarGet(oEvidencia, "EvidencnaZnamka");
					cdrzanieod = (string)RtFn.IVarGet(oEvidencia, "DatumZaciatkuChovuPsa");
					// Same ISO to dd.mm.yyyy conversion, with no fallback here. An empty input
					// stays empty.
					if (!RtFn.Empty(cdrzanieod)) cdrzanieod = RtFn.SubStr(cdrzanieod, 9, 2) + "." + RtFn.SubStr(cdrzanieod, 6, 2) + "." + CoreFn.Left(cdrzanieod, 4);
					cPlemeno = (string)RtFn.IVarGet(IVarObject(oEvidencia, "Plemeno"), "Name");
					cpohlavie = (string)RtFn.IVarGet(IVarObject(oEvidencia, "Pohlavie"), "Name");

					// The age is read straight from the raw XML between the given tags, not from
					// the parsed object.
					cVek = (string)XmlData_lomtec(cXml, "<EvidenciaPsa>", "<Vek>");
					cfarba = (string)RtFn.IVarGet(oEvidencia, "Farba");
					cmenopsa = (string)RtFn.IVarGet(oEvidencia, "MenoPsa");
					// Location and the tax-period dates are not part of this form and are stored
					// empty.
					cMiestoDrzania = "";
					ccip = (string)RtFn.IVarGet(oEvidencia, "CisloCipuTetovania");
					cDatumUkoncChoviUPVS = (string)RtFn.IVarGet(oEvidencia, "DatumUkonceniaChovuPsa");
					// Same conversion as the start date; an empty value stays empty.
					if (!RtFn.Empty(cDatumUkoncChoviUPVS)) cDatumUkoncChoviUPVS = RtFn.SubStr(cDatumUkoncChoviUPVS, 9, 2) + "." + RtFn.SubStr(cDatumUkoncChoviUPVS, 6, 2) + "." + CoreFn.Left(cDatumUkoncChoviUPVS, 4);

					cdatumod = "";
					cdatumdo = "";

					nID_UPVSzihs = (int)UtilityFunctions.Functions.SelectPocet("sub_pes" + G_ROK, "rodcis=" + CoreFn.AllTrim(RtFn.Str(pRodCis)) + " and znamka='" + SqlText(cEvidencneCislo) + "'");
					if (nID_UPVSzihs > 1)
					{
						UtilityFunctions.Functions.OZT("Chyba", "Známka " + cEvidencneCislo + " existuje v PES " + CoreFn.AllTrim(RtFn.Str(nID_UPVSzihs)) + "x");
						// No statement has run yet in this branch, so it returns false without
						// calling Rollback.
						return false;
					}
					if (nID_UPVSzihs == 1)
					{
						nID = (int)UtilityFunctions.Functions.SelectValueNumeric("sub_pes" + G_ROK, "id", "rodcis=" + CoreFn.AllTrim(RtFn.Str(pRodCis)) + " and znamka='" + SqlText(cEvidencneCislo) + "'");
					}

					if (nID_UPVSzihs == 0)
					{
						nPorCis = (int)(UtilityFunctions.Functions.SelectValueNumeric("sub_PES" + G_ROK, "max(porcis) as maxporcis", "rodcis=" + CoreFn.AllTrim(RtFn.Str(pRodCis))) + 1);
						cqry = "insert into sub_PES" + G_ROK + " values(";
						// Unlike type "016", the row key is the pMaintmst argument, which is also
						// used for the journal entry below.
						cqry += "'" + SqlText((string)pMaintmst) + "'";
						cqry += "," + CoreFn.AllTrim(RtFn.Str(nPorCis));
						cqry += "," + CoreFn.AllTrim(RtFn.Str(pRodCis));
						cqry += ",0";
						cqry += ",'" + SqlText((string)pPriezv) + "'";
						cqry += ",'" + SqlText(CoreFn.AllTrim(cEvidencneCislo)) + "'";
						cqry += ",'" + SqlText(CoreFn.AllTrim(cUlicaACisloDomu)) + "'";
						cqry += ",'" + SqlText(CoreFn.AllTrim(cPlemeno)) + "'";
						cqry += ",'" + SqlText(cMiestoDrzania) + "'";
						cqry += ",'" + SqlText(CoreFn.AllTrim(cmenopsa)) + "'";
						cqry += ",'" + SqlText(CoreFn.AllTrim(cfarba)) + "'";
						cqry += ",'" + (!RtFn.Empty(cposlmes) ? cposlmes : CoreFn.Space(10)) + "'";
						cqry += ",'" + SqlText(CoreFn.AllTrim(ccip)) + "'";
						cqry += ",'" + (!RtFn.Empty(cdrzanieod) ? SqlText(cdrzanieod) : CoreFn.Space(10)) + "'";
						cqry += ",'" + SqlText(CoreFn.AllTrim(cpohlavie)) + "'";
						cqry += ",'" + CoreFn.AllTrim(cposlrok) + "'";
						cqry += ",'" + SqlText(cdatumod) + "'";
						cqry += ",'" + SqlText(cdatumdo) + "'";
						cqry += ",0";
						cqry += ",0";
						cqry += ",'.F.'";
						cqry += ",0";
						cqry += ",'.F.'";
						cqry += ",'" + G_ROK + "'";
						cqry += ",0";
						cqry += ",'" + SqlText(cDatumUkoncChoviUPVS) + "'";
						cqry += ",'" + CoreFn.AllTrim(cposl) + "'";
						cqry += ",''";
						cqry += ",''";
						cqry += ",''";
						// A fixed literal takes the column that holds the purpose of keeping in
						// type "016".
						cqry += ",'ÚPVS'";
						cqry += ",'" + SqlText(cVek) + "'";
						cqry += ",'" + SqlText(cmiestoza) + "'";
						cqry += ",'" + ctypistrba + "'";
						cqry += ",'" + cPisTyp + "'";
						cqry += ",0";
						cqry += ",0";
						cqry += ",''";
						cqry += ",'" + SqlText((string)UtilityFunctions.Functions.PopisSluzby(cTyp)) + "','" + SqlText(cTyp) + "'";
						cqry += ",'" + SqlText((string)pID_upvs) + "'";
						cqry += ",'" + SqlText(cbasewsURI) + "'";
						cqry += ",'" + SqlText(cwsURI) + "'";
						cqry += ",'" + SqlText(ctypranew) + "'";
						cqry += ",'" + cdnes + "'";
						cqry += ",'" + cfalsetrue + "'";
						if (RtFn.Val(G_ROK) >= 2018 && CoreFn.At("Velrifen", G_VERSION) == 1)
						{
							cqry += ",0";
						}
						cqry += ")";
					}
					else
					{
						// Only the submission metadata is refreshed here; stored dog details are
						// left as they are.
						cqry = "update sub_PES" + G_ROK + " set DatumPodania='" + SqlText(cbasewsURI) + "',CasPodania='" + SqlText(cwsURI) + "'";
						cqry += ",FormaVystupu='" + SqlText(ctypranew) + "'";
						cqry += ",popis_ws='" + SqlText((string)UtilityFunctions.Functions.PopisSluzby(cTyp)) + "'";
						cqry += ",typ_ws='" + SqlText(cTyp) + "'";
						cqry += ",id_upvs='" + SqlText((string)pID_upvs) + "'";
						cqry += ",DatumPrevzatia='" + cdnes + "'";
						cqry += ",DatumNotifikacie='" + cfalsetrue + "'";
						cqry += " where id=" + CoreFn.AllTrim(RtFn.Str(nID));
					}

					// The statement is shown to the user before it runs. If the user declines,
					// nothing is executed or committed, and the function returns false.
					if ((bool)UtilityFunctions.Functions.OznamOtazka("Insertsub_pesEvidPopl - chceš naozaj?", cqry))
					{
						if (!(bool)RtFn.Send(oShellOkno, "StmtExec", cqry))
						{
							RtFn.Send(oShellOkno, "Rollback");
							return false;
						}
						RtFn.Send(oShellOkno, "P_Zurnal", pMaintmst, CCODE, pRodCis, "N", "M", "ÚPVS sub_PES" + G_ROK, 0, __Usual._NIL, 0);
						RtFn.Send(oShellOkno, "Commit");
					}
					else return false;
				}
				else
				{
					// Shows the trimmed type code in the message title.
					UtilityFunctions.Functions.OZT("typ:" + pTyp, "Neexistujúci typ podania");
					return false;
				}
				return true;
			}
			finally
			{
				// Runs on every exit, including exceptions, and writes the trimmed code back to
				// args[1] so the caller sees it. If the code throws before the trim, the original
				// value is written back; the guard avoids indexing past a one-element array.
				if (nArgs >= 2)
				{
					args[1] = pTyp;
				}
			}
		}

		/// <summary>
		/// Reads a member by name and converts it to object, so nested lookups like
		/// IVarObject(IVarObject(o, "a"), "b") can be chained.
		/// </summary>
		private static object IVarObject(object owner, string name)
		{
			return __Usual.ToObject(RtFn.IVarGet(owner, name));
		}
	}
}
