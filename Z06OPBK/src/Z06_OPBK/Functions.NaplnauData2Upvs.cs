/*
 * Rebuilds the global list auData2 with one row per pending ÚPVS submission, meaning a record with
 * a non-empty id_upvs and an empty DatumNotifikacie, across every table listed in G_FORMAT. A wait
 * window stays open while the tables are scanned and is closed at the end. Property tables (BYT,
 * STAVBY, POZEMKY) are read together in one pass. The PES and vehicle tables use their own table
 * names. Every other format is read from the table named in G_FORMAT, with its constant symbol
 * looked up per year. G_ROZDEL limits which special groups are read.
 */
using ObvaRo;
using VO;
using global::Global;
using global::Obrazovky1024;
using global::UtilityFunctions;

namespace Z06_OPBK
{
	public static partial class Functions
	{
		[ObvaRo.Internal.ClipperCallingConvention(new string[] { })]
		public static __Usual NaplnauData2Upvs_RB_TEAM(params __Usual[] an)
		{
			string sql = "";
			string ks = "";
			string idUpvs = "";
			string popisWs = "";
			// Clearing the list first means that even the early return below leaves auData2 empty
			// rather than holding rows from an earlier call.
			Global.Functions.auData2 = new __Array(new __Usual[0]);
			if (ObvaRo.RT.Functions.Empty(Global.Functions.G_OPBK))
			{
				return true;
			}

			HodinyOkno waitWindow = new HodinyOkno(Global.Functions.oShellOkno);
			// This dialog must be closed by the EndDialog send at the end of the method.
			ObvaRo.RT.Functions.__InternalSend(waitWindow, "Info", new __Usual[] { "Nespracované podania ÚPVS", "Čakaj" });
			UtilityFunctions.Functions.debugwrite(__Usual._NIL, "DEBUG_GET_FORMULAR", "NaplnauData2Upvs_RB_TEAM", string.Concat("Call from ", Global.Functions.G_TLAC_MIESTO), "Tlačítko ÚPVS alebo refresh zoznamu prevzatých podaní");
			__Array attachments = new __Array(new __Usual[0]);
			uint attachmentCount;
			int rodcis;
			// Zero lets every group through. A value such as 24 admits only the AUTNEVYH group
			// among the special ones. Generic formats have no such check, so they are read
			// whatever the value.
			int rozdel = Global.Functions.G_ROZDEL;
			bool propertyRead = false;

			// The index is 1-based and bounded by the length of G_FORMAT. It is also used to read
			// G_FORMAT_BEZ_ROK, so that array needs at least as many entries.
			for (uint formatIndex = 1u; formatIndex <= ObvaRo.RT.Functions.Len((__Usual)Global.Functions.G_FORMAT); formatIndex = checked(formatIndex + 1u))
			{
				// The name without the year is used for matching. G_FORMAT supplies the
				// year-suffixed table name for generic formats.
				__Usual format = Global.Functions.G_FORMAT_BEZ_ROK[checked((int)formatIndex) - 1];
				if (__Usual.__InexactEquals(format, "BYT") || __Usual.__InexactEquals(format, "STAVBY") || __Usual.__InexactEquals(format, "POZEMKY"))
				{
					// The three property tables are all read the first time any one of them
					// appears in the list, and only when rozdel is 0 or 2.
					if (propertyRead || (rozdel != 0 && rozdel != 2))
					{
						continue;
					}
					ks = "02";
					__Array tables = new __Array(new __Usual[] { "BYT", "STAVBY", "POZEMKY" });
					for (int tableIndex = 1; tableIndex <= 3; tableIndex = checked(tableIndex + 1))
					{
						// Table names are the base name followed by G_ROK, for example STAVBY with
						// the year appended.
						sql = (string)((__Usual)"select rodcis,pov_rodcis,ks,id_upvs,priezvisko,typ_ws,popis_ws  from " + tables[tableIndex - 1] + (__Usual)Global.Functions.G_ROK);
						// A table without a typ_ws column is skipped. The query text built above
						// is then never used.
						if (!(bool)UtilityFunctions.Functions.ExistujeVTabulke(tables[tableIndex - 1] + (__Usual)Global.Functions.G_ROK, "typ_ws"))
						{
							continue;
						}
						sql = string.Concat(sql, " where len(id_upvs)>0 and len(DatumNotifikacie)=0");
						SQLSelect sQLSelect = new SQLSelect(sql, Global.Functions.oSpojenie1);
						sQLSelect.Execute();
						// A false result means the select failed. The query text is logged and the
						// next table is tried.
						if (!(bool)UtilityFunctions.Functions.ShowSelError_xide(false, false, sQLSelect))
						{
							UtilityFunctions.Functions.OZT("Chyba ", sql);
						}
						else if ((bool)sQLSelect.EoF && (bool)sQLSelect.BoF)
						{
							sQLSelect.Close();
						}
						else
						{
							while (!(bool)sQLSelect.EoF)
							{
								// Property rows take the person number from pov_rodcis. Their row
								// has nine entries, ending with the attachment count, because
								// there is no popis_ws entry.
								rodcis = (int)sQLSelect.FIELDGET(ControlSymbols._pov_rodcis);
								idUpvs = ObvaRo.Core.Functions.AllTrim((string)sQLSelect.FIELDGET(ControlSymbols.IdUpvsSymbol));
								// The attachment list is built only to get its length, which is
								// stored in the row.
								attachments = (__Array)UtilityFunctions.Functions.NaplnPrilohy(idUpvs);
								attachmentCount = ObvaRo.RT.Functions.Len((__Usual)attachments);
								ObvaRo.RT.Functions.AAdd(Global.Functions.auData2, new __Array(new __Usual[]
								{
									formatIndex,
									idUpvs,
									sQLSelect.FIELDGET(ControlSymbols._rodcis),
									rodcis,
									ObvaRo.Core.Functions.AllTrim((string)sQLSelect.FIELDGET(ControlSymbols._priezvisko)),
									ks,
									tables[tableIndex - 1],
									ObvaRo.Core.Functions.AllTrim((string)sQLSelect.FIELDGET(ControlSymbols.TypeWsSymbol)),
									attachmentCount
								}));
								sQLSelect.Skip();
							}
							sQLSelect.Close();
						}
					}
					// The property group is marked as read, so later property formats in the list
					// are skipped while other formats are still read.
					propertyRead = true;
					continue;
				}

				if (__Usual.__InexactEquals(format, "PES"))
				{
					if (rozdel != 0 && rozdel != 31)
					{
						continue;
					}
					sql = string.Concat("select * from sub_", Global.Functions.G_DBPES);
					if (!(bool)UtilityFunctions.Functions.ExistujeVTabulke(string.Concat("sub_", Global.Functions.G_DBPES), "typ_ws"))
					{
						continue;
					}
					sql = string.Concat(sql, " where len(id_upvs)>0 and len(DatumNotifikacie)=0");
					ks = "02";
				}
				else if (__Usual.__InexactEquals(format, "AUTNEVYH"))
				{
					if (rozdel != 0 && rozdel != 24)
					{
						continue;
					}
					sql = string.Concat("select * from sub_", Global.Functions.G_DBAUTNEVYH);
					if (!(bool)UtilityFunctions.Functions.ExistujeVTabulke(string.Concat("sub_", Global.Functions.G_DBAUTNEVYH), "typ_ws"))
					{
						continue;
					}
					sql = string.Concat(sql, " where len(id_upvs)>0 and len(DatumNotifikacie)=0");
					ks = "02";
				}
				else if (__Usual.__InexactEquals(format, "AUTPRED"))
				{
					if (rozdel != 0 && rozdel != 23)
					{
						continue;
					}
					sql = string.Concat("select * from sub_", Global.Functions.G_DBAUTPRED);
					if (!(bool)UtilityFunctions.Functions.ExistujeVTabulke(string.Concat("sub_", Global.Functions.G_DBAUTPRED), "typ_ws"))
					{
						continue;
					}
					sql = string.Concat(sql, " where len(id_upvs)>0 and len(DatumNotifikacie)=0");
					ks = "02";
				}
				else
				{
					sql = (string)((__Usual)"select * from " + Global.Functions.G_FORMAT[checked((int)formatIndex) - 1]);
					// The constant symbol comes from GCISPRISTUP for this year and format. If it
					// is empty, it is filled from the first row read below.
					ks = ObvaRo.Core.Functions.AllTrim((string)UtilityFunctions.Functions.SelectValueString(Global.Functions.GCISPRISTUP, "KSymbol", (__Usual)string.Concat("A_ROK='", Global.Functions.G_ROK, "' and format='") + format + (__Usual)"'"));
					if (!(bool)UtilityFunctions.Functions.ExistujeVTabulke(Global.Functions.G_FORMAT[checked((int)formatIndex) - 1], "typ_ws"))
					{
						continue;
					}
					sql = string.Concat(sql, " where len(id_upvs)>0 and len(DatumNotifikacie)=0");
				}

				SQLSelect formatSelect = new SQLSelect(sql, Global.Functions.oSpojenie1);
				formatSelect.Execute();
				// After a failed select the error is logged and the loop moves on to the next
				// format.
				if (!(bool)UtilityFunctions.Functions.ShowSelError_xide(false, false, formatSelect))
				{
					UtilityFunctions.Functions.OZT("Chyba ", sql);
					continue;
				}
				if ((bool)formatSelect.EoF && (bool)formatSelect.BoF)
				{
					formatSelect.Close();
					continue;
				}
				while (!(bool)formatSelect.EoF)
				{
					// For PES, vehicle and generic formats the number comes from rodcis1.
					if (__Usual.__InexactEquals(format, "STAVBY") || __Usual.__InexactEquals(format, "POZEMKY") || __Usual.__InexactEquals(format, "BYT"))
					{
						rodcis = (int)formatSelect.FIELDGET(ControlSymbols._pov_rodcis);
					}
					else
					{
						rodcis = (int)formatSelect.FIELDGET(ControlSymbols._rodcis1);
					}
					// Once filled from a row, ks keeps that value for the remaining rows of the
					// same format.
					if (ObvaRo.RT.Functions.Empty(ks))
					{
						ks = ObvaRo.Core.Functions.AllTrim((string)formatSelect.FIELDGET(ControlSymbols.KsSymbol));
					}
					// The test checks whether the query text contains id_upvs. When it does, the
					// row carries the submission id, its type and description, and the attachment
					// count.
					if (ObvaRo.Core.Functions.At("id_upvs", sql) != 0u)
					{
						idUpvs = ObvaRo.Core.Functions.AllTrim((string)formatSelect.FIELDGET(ControlSymbols.IdUpvsSymbol));
						popisWs = ObvaRo.Core.Functions.AllTrim((string)formatSelect.FIELDGET(ControlSymbols._popis_ws));
						attachments = (__Array)UtilityFunctions.Functions.NaplnPrilohy(idUpvs);
						attachmentCount = ObvaRo.RT.Functions.Len((__Usual)attachments);
						// Each row holds the format index, the id, rodcis, the chosen person
						// number, the trimmed surname, the constant symbol, the format name, the
						// type, the description and the attachment count, in that order.
						ObvaRo.RT.Functions.AAdd(Global.Functions.auData2, new __Array(new __Usual[]
						{
							formatIndex,
							idUpvs,
							formatSelect.FIELDGET(ControlSymbols._rodcis),
							rodcis,
							ObvaRo.Core.Functions.AllTrim((string)formatSelect.FIELDGET(ControlSymbols._priezvisko)),
							ks,
							format,
							ObvaRo.Core.Functions.AllTrim((string)formatSelect.FIELDGET(ControlSymbols.TypeWsSymbol)),
							popisWs,
							attachmentCount
						}));
					}
					else
					{
						// Without id_upvs in the query, the row keeps the same ten-entry shape,
						// with empty id, type and description and zero attachments.
						idUpvs = "";
						popisWs = "";
						attachments = new __Array(new __Usual[0]);
						attachmentCount = 0u;
						ObvaRo.RT.Functions.AAdd(Global.Functions.auData2, new __Array(new __Usual[]
						{
							formatIndex,
							idUpvs,
							formatSelect.FIELDGET(ControlSymbols._rodcis),
							rodcis,
							ObvaRo.Core.Functions.AllTrim((string)formatSelect.FIELDGET(ControlSymbols._priezvisko)),
							ks,
							format,
							"",
							popisWs,
							attachmentCount
						}));
					}
					formatSelect.Skip();
				}
				formatSelect.Close();
			}

			UtilityFunctions.Functions.debugwrite(__Usual._NIL, "DEBUG_GET_FORMULAR", "NaplnauData2Upvs_RB_TEAM", string.Concat("Call from ", Global.Functions.G_TLAC_MIESTO), "Koniec");
			// This closes the wait window opened at the start, after all formats have been
			// scanned.
			ObvaRo.RT.Functions.__InternalSend(waitWindow, "EndDialog", new __Usual[0]);
			return true;
		}
	}
}
