/*
 * A window class that shows fee records in a list and edits one record in a form, depending on how
 * it was opened. PostInit builds the list columns, then either keeps list mode or, when given an
 * owning browser, switches to form view and loads that browser's record. PrepocetDane works out
 * the fee from lookup tables, the day count and quantities, applies relief or a penalty
 * percentage, and writes the results back to the controls. PreValidate calls it in edit mode and
 * refills the list otherwise. Rôzne_Nová_veta inserts a record inside the owner's transaction, and
 * Rôzne_Oprava opens an edit window on top of this one.
 */
#pragma warning disable 1591
#region DEFINES
#endregion

using ObvaRo;
using VO;
using RT = ObvaRo.RT.Functions;

namespace RalviLor
{
	public partial class W_OdpadyJalvizo : DataWindow
	{
		public override __Usual PostInit(params __Usual[] args)
		{
			// The fourth argument picks the mode. Rôzne_Oprava passes this window as the fourth
			// argument, so windows opened from there always take the edit branch below.
			__Usual uExtra = args != null && args.Length >= 4 ? args[3] : __Usual._NIL;

			PridajColumn(new __Usual(RecordList), FormSymbols._rc, 8, "RČ");
			PridajColumn(new __Usual(RecordList), FormSymbols._priezv, 13, "Priezvisko");
			PridajColumn(new __Usual(RecordList), FormSymbols._meno, 8, "Meno");
			PridajColumn(new __Usual(RecordList), FormSymbols._datnar, 8, "Dát. nar.");
			PridajColumn(new __Usual(RecordList), FormSymbols._ulica, 20, "Ulica");
			PridajColumn(new __Usual(RecordList), FormSymbols._datumod1, 8, "Dátum od");
			PridajColumn(new __Usual(RecordList), FormSymbols._datumdo1, 8, "Dátum do");
			PridajColumn(new __Usual(RecordList), FormSymbols._zapocitaj, 4, "Zap.");
			PridajColumn(new __Usual(RecordList), FormSymbols._poznamka, 40, "Poznámka");
			// The id column is registered with zero width and an empty heading.
			PridajColumn(new __Usual(RecordList), FormSymbols._idzoznam, 0, "");

			RecordList.TextBackgroundColor = new __Usual(new Color(235, 234, 203));
			RecordList.BackgroundColor = new __Usual(new Color(235, 234, 203));
			if (RT.IsNil(uExtra))
			{
				RT.Send(Browser, "SetStandardStyle", 0);
				Menu = new __Usual(new Z_UPDATEMENU());
			}
			else
			{
				Background = new __Usual(new Brush(new __Usual(new Color(190, 190, 190))));
				// The stored browser is read again at the end of this branch: the list is filled
				// from the tmst field of its server.
				oAktBrowser = __Usual.ToObject(uExtra);
				ViewAs(FormSymbols._formview);
				Menu = new __Usual(new PaymentMenu());
				Caption = "[Odpady-oprava]";

				NaplnOdpady();
				HideShow();

				// The relief and penalty controls are shown only when either value is nonzero.
				// Otherwise they are hidden and the storno button is offered instead.
				if (__Usual.__InexactNotEquals(oDCulava.Value, 0) || __Usual.__InexactNotEquals(oDCpokuty.Value, 0))
				{
					oDCpovpopl.Show();
					oDCulava.Show();
					oDCpokuty.Show();
					oDCtxtperc.Show();
					oDCdatstorno.Show();
					oDCFixedText21.Show();
					oDCFixedText22.Show();
					oDCFixedText24.Show();
					TaxAmount.ReadOnly = true;
					oDCulava.ReadOnly = false;
					oDCpokuty.ReadOnly = false;
					oDCdatstorno.ReadOnly = false;
					oCCbtnstorno.Hide();
				}
				else
				{
					oDCpovpopl.Hide();
					oDCulava.Hide();
					oDCtxtperc.Hide();
					oDCpokuty.Hide();
					oDCdatstorno.Hide();
					oDCFixedText21.Hide();
					oDCFixedText22.Hide();
					oDCFixedText24.Hide();
					oCCbtnstorno.Show();
				}
				// When the correction box is checked, the fee can be typed in by hand, matching
				// the branch in PrepocetDane that keeps the typed fee.
				if (oDCkorekcia.Value)
				{
					oDCpoplatok.ReadOnly = false;
				}
				oDCFixedTextpriezv.Show();
				oDCFixedTextmeno.Show();
				oDCFixedTextdatnar.Show();
				oDCtxtRC.Show();
				oDCtxtPoznamka.Show();
				Surname.Show();
				// The entry fields are emptied each time the form opens, and zapocitaj defaults to
				// "A".
				Surname.Value = "";
				oDCmeno1.Show();
				oDCmeno1.Value = "";
				oDCdatnar1.Show();
				oDCdatnar1.Value = "";
				oDCulica1.Show();
				oDCulica1.Value = "";
				PersonId.Show();
				PersonId.Value = "";

				oDCFixedTextDatumOd1.Show();
				oDCFixedTextDatumDo1.Show();
				oDCFixedTextZap1.Show();
				oDCdatumod1.Show();
				oDCdatumod1.Value = "";
				oDCdatumdo1.Show();
				oDCdatumdo1.Value = "";
				oDCzapocitaj.Show();
				oDCzapocitaj.Value = "A";
				Remark.Show();
				Remark.Value = "";

				oCCbtnPridat.Show();
				oCCbtnUpravit.Show();
				oCCbtnVymazat.Show();
				oCCbtnNuluj.Show();

				oCCbtnAktualizuj.Hide();
				NaplnZoznam(RT.Send(RT.IVarGet(oAktBrowser, "server"), "FIELDGET", FormSymbols._tmst));
			}
			return __Usual._NIL;
		}

		/// <summary>
		/// With no argument, the results are written into the controls and TaxAmount is returned.
		/// With any argument, only the rounded total is returned and no control changes.
		/// </summary>
		public virtual __Usual PrepocetDane(params __Usual[] args)
		{
			__Usual BezZapisu = args != null && args.Length >= 1 ? args[0] : __Usual._NIL;
			__Usual xAD = 0;
			uint elems;
			__Usual xPZapoc = 0;
			__Usual xSadzba = oDCsadzba.Value;
			__Usual xPocet = oDCpocet.Value;
			__Usual xPauplna = oDCpovpopl.Value;
			__Usual xULava = oDCulava.Value;
			__Usual xUhrpok = oDCzvysp_dan.Value;
			__Usual xZvyspok = oDCzvyspok.Value;
			__Usual xPokuta = oDCpokuty.Value;
			__Usual xUhrpokuty = oDCuhrpok.Value;
			__Usual xUhrDane = oDCuhrp_dan.Value;
			__Usual xPk = oDCspolu.Value;
			__Usual xPoplnadoba = oDCpoplnadoba.Value;
			__Usual xPoplatok = oDCpoplatok.Value;
			// Days in year G_ROK, from 31.12 minus 01.01 plus one: 365, or 366 in a leap year.
			__Usual DOKONCE_ROK = RT.CToD("31.12." + Global.Functions.G_ROK) - RT.CToD("01.01." + Global.Functions.G_ROK) + 1;
			__Usual pocetdni = 0;
			__Float amount;
			string xcharOdpad = "";

			HideShow();
			// An empty date gives 0 days. The span 01.01 to 31.12 counts as a full year, checked
			// on day and month only. Any other span counts both ends, so 01.03 to 31.03 gives 31.
			if (__Usual.__InexactEquals(ToDate.Value, default(__Date)) || __Usual.__InexactEquals(FromDate.Value, default(__Date)))
			{
				pocetdni = 0;
			}
			else if (RT.SubStr(RT.DToC((__Date)FromDate.Value), 1, 6) == "01.01." && RT.SubStr(RT.DToC((__Date)ToDate.Value), 1, 6) == "31.12.")
			{
				pocetdni = DOKONCE_ROK;
			}
			else
			{
				pocetdni = ToDate.Value - FromDate.Value + 1;
			}

			// AScan returns a 1-based position, or 0 when the value is not found. An empty or
			// unknown type is reported and replaced by the first table entry, so elems is at least
			// 1 before the elems-1 indexing.
			elems = RT.AScan(Global.Functions.G_A_POPIS, oDCtyp_odpad.Value);
			if (RT.Empty(oDCtyp_odpad.Value) || elems == 0)
			{
				UtilityFunctions.Functions.OZT(oDCtyp_odpad.Value, "Nenašiel sa v číselníku");
				elems = 1;
				oDCtyp_odpad.Value = Global.Functions.G_A_POPIS[0];
			}

			xAD = Global.Functions.G_A_PARAM1[(int)elems - 1];
			// The first character of the type description chooses the formula below.
			xcharOdpad = RT.SubStr(oDCtyp_odpad.Value, 1, 1);

			amount = (__Float)Global.Functions.G_A_PODN[(int)elems - 1];
			if (oDCkorekcia.Value)
			{
				oDCpoplatok.ReadOnly = false;
				xPoplatok = oDCpoplatok.Value;
			}
			else
			{
				// Výpočet má smysel iba ak nemam zaškrnutú
				oDCpoplatok.ReadOnly = true;
				xSadzba = xAD;
				if (xcharOdpad == "1") // drobny
				{
					// Type 1: a full year uses the annual amount from G_A_PODN times the count. A
					// partial year uses count × rate × days, for example 2 × 0.1 × 90 = 18.
					if (__Usual.__InexactEquals(pocetdni, DOKONCE_ROK))
					{
						xPoplatok = (__Float)xPocet * amount;
					}
					else
					{
						xPoplatok = xPocet * xSadzba * pocetdni;
					}
				}
				else if (xcharOdpad == "2" || xcharOdpad == "3") // Obyvatelstvo
				{
					// Types 2 and 3 ignore the count: rate × days.
					xPoplatok = xSadzba * pocetdni;
				}
				else
				{
					int nA1, nA2;
					if (xcharOdpad == "4" || xcharOdpad == "6" || xcharOdpad == "8") // veľkoobjemový
					{
						// Both container branches use count × rate × the numeric value of
						// ContainerType × stolicky. An empty ContainerType gives a fee of 0.
						nA1 = RT.Empty(ContainerType.Value) ? 0 : (int)RT.Val((string)ContainerType.Value);
						nA2 = (int)oDCstolicky.Value;
						xPoplatok = xPocet * xSadzba * nA1 * nA2;
					}
					else if (xcharOdpad == "5" || xcharOdpad == "7")
					{
						nA1 = RT.Empty(ContainerType.Value) ? 0 : (int)RT.Val((string)ContainerType.Value);
						nA2 = (int)oDCstolicky.Value;
						xPoplatok = xPocet * xSadzba * nA1 * nA2;
					}
					else
					{
						// podniky mimo odpadov
					}
				}
			}
			xPoplatok = UtilityFunctions.Functions.EuroOdsekni(xPoplatok);
			xPauplna = xPoplatok;
			// A positive penalty percentage becomes the relief amount: a fee of 200 with pokuty 10
			// gives a relief of 20 and a fee of 180. If the relief is larger than the fee in
			// absolute value, it is reported and set to 0, and the full fee stays.
			if (xPokuta > 0)
			{
				xULava = xPoplatok / 100 * xPokuta;
			}
			if (__Usual.__InexactNotEquals(xULava, 0))
			{
				if (RT.Abs(xULava) > RT.Abs(xPauplna))
				{
					UtilityFunctions.Functions.OZT("Chyba", "Zadaná úľava nesmie byť väčšia ako vyrubený poplatok");
					xULava = 0;
				}
				else
				{
					xPoplatok = xPauplna - xULava;
				}
			}

			// Total is the fee plus poplnadoba. Subtracting the amount already paid gives the
			// outstanding amount, shown in both zvysp_dan and spolu.
			xPZapoc = xPoplatok + xPoplnadoba;

			xUhrpok = xPZapoc - xUhrDane;
			// spolu
			xPk = xUhrpok;
			xPk = UtilityFunctions.Functions.EuroOdsekni(xPk);
			if (RT.IsNil(BezZapisu))
			{
				oDCsadzba.Value = xSadzba;
				oDCpocet.Value = xPocet;
				oDCpoplatok.Value = xPoplatok;
				oDCpoplnadoba.Value = xPoplnadoba;
				oDCpovpopl.Value = xPauplna;
				oDCulava.Value = xULava;
				oDCpokuty.Value = xPokuta;
				oDCzvysp_dan.Value = UtilityFunctions.Functions.EuroOdsekni(xUhrpok);
				// zvyspok and uhrpok are written back unchanged.
				oDCzvyspok.Value = xZvyspok;
				oDCuhrpok.Value = xUhrpokuty;
				oDCuhrp_dan.Value = xUhrDane;
				oDCspolu.Value = xPk;

				TaxAmount.Value = UtilityFunctions.Functions.EuroOdsekni(xPZapoc);
				return TaxAmount.Value;
			}
			else
			{
				return UtilityFunctions.Functions.EuroOdsekni(xPZapoc);
			}
		}

		public override __Usual PreValidate(params __Usual[] args)
		{
			base.PreValidate();

			if (__Usual.__InexactNotEquals(oDCulava.Value, 0) || __Usual.__InexactNotEquals(oDCpokuty.Value, 0))
			{
				oDCpovpopl.Show();
				oDCulava.Show();
				oDCpokuty.Show();
				oDCtxtperc.Show();
				oDCdatstorno.Show();
				oDCFixedText21.Show();
				oDCFixedText22.Show();
				oDCFixedText24.Show();
			}
			else
			{
				oDCpovpopl.Hide();
				oDCulava.Hide();
				oDCpokuty.Hide();
				oDCtxtperc.Hide();
				oDCdatstorno.Hide();
				oDCFixedText21.Hide();
				oDCFixedText22.Hide();
				oDCFixedText24.Hide();

				TaxAmount.Enable();
			}

			// Edit mode is recognised by the caption set in PostInit. Changing that caption text
			// would send edit windows down the list branch.
			if (__Usual.__InexactEquals(Caption, "[Odpady-oprava]"))
			{
				PrepocetDane();
				// Marks that the form data was recalculated.
				BolaZmena = true;
				return __Usual._NIL;
			}
			else
			{
				NaplnZoznam(TimestampEdit.Value);
				HideShow();
				return __Usual._NIL;
			}
		}

		public virtual __Usual Rôzne_Nová_veta(params __Usual[] args)
		{
			string cIdOdpad = "";
			__Usual cSelect;
			SQLSelect oSel;
			int nElemId;
			__Usual ret;

			// získam nové poradové číslo
			cSelect = RT.Send(Owner, "ZistiWhere", RT.IVarGet(__Usual.ToObject(Server), "SQLString"));
			// The next number is the maximum rodcis1 plus one, limited by the owner's current
			// where clause. For example, a maximum of 41 gives 42.
			oSel = new SQLSelect("select PocetViet=Max(rodcis1) from " + (string)Global.Functions.G_FORMAT[0] + (RT.Len(cSelect) != 0 ? " where " + (string)cSelect : ""), new __Usual(Global.Functions.oSpojenie1));
			oSel.Execute();
			if ((bool)UtilityFunctions.Functions.ShowSelError_xide(false, false, new __Usual(oSel)))
			{
				nElemId = (int)(oSel.FIELDGET(FormSymbols._pocetviet) + 1);
				oSel.Close();
				RT.Send(new __Usual(Global.Functions.oHodinyOkno), "INFO", "Odpady", "Nová veta");
				RT.Send(Owner, "ZistiIdentUdaje", RT.IVarGet(__Usual.ToObject(Server), "ks"));
				// An empty id from the insert rolls back the owner's transaction. Otherwise it is
				// committed, the fee window is reopened with the new id, and an edit form is
				// opened.
				cIdOdpad = (string)RalviLor.Functions.InsOdpadyJalvizo(nElemId);
				// transakcia
				if (string.IsNullOrEmpty(cIdOdpad))
				{
					RT.Send(Owner, "Rollback");
					ret = __Usual._NIL;
				}
				else
				{
					RT.Send(Owner, "Commit");
					// otvorim znova okno s poplatkami
					UtilityFunctions.Functions.SP4_ReOpenPoplatokOkno(__Usual._NIL, cIdOdpad, __Usual._NIL, __Usual._NIL, __Usual._NIL, new __Usual(this));
					Rôzne_Oprava();

					RT.Send(new __Usual(Global.Functions.oHodinyOkno), "hide");
					ret = __Usual._NIL;
				}
			}
			else
			{
				ret = __Usual._NIL;
			}

			return ret;
		}

		public virtual __Usual Rôzne_Oprava(params __Usual[] args)
		{
			object oOdpadyEvidenciaFormular;
			// Passing this as the fourth argument makes the new window's PostInit take the edit
			// branch.
			oOdpadyEvidenciaFormular = new W_OdpadyJalvizo(Owner, __Usual._NIL, __Usual._NIL, new __Usual(this));
			RT.IVarPut(oOdpadyEvidenciaFormular, "Size", new __Usual(Global.Functions.G_POPL_SIZE));
			RT.IVarPut(oOdpadyEvidenciaFormular, "Origin", new __Usual(new Point(1, 1)));
			// The size and origin are set first. Then EnableOdpady, show, and finally StavRiadok,
			// which receives this window.
			RT.Send(new __Usual(oOdpadyEvidenciaFormular), "EnableOdpady");
			RT.Send(new __Usual(oOdpadyEvidenciaFormular), "show");
			RT.Send(new __Usual(oOdpadyEvidenciaFormular), "StavRiadok", new __Usual(this));
			return __Usual._NIL;
		}
	}
}
