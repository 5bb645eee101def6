/*
 * Recalculates a tax from the window's controls. Each Prepocet variant runs the same steps. Unless
 * korekcia is set, it loads SADZBA from G_A_PARAM1 at the 1-based position poz and derives DNI
 * from DATUMOD and DATUMDO. It then computes the base MA_DAT, subtracts the ulava relief derived
 * from perc, and fills P_DAN, zvysp_dan, zvyspok and spolu. The Jakubov and Sylanix variants also
 * load FYZ_SADZBA from G_A_PARAM2 and pick the base formula by the first letter of druh; Sylanix
 * also runs a select on pokuty. EnableVerej unlocks the entry controls.
 */
using ObvaRo;
using ObvaRo.Internal;
using VO;
using static ObvaRo.RT.Functions;
using static ObvaRo.Core.Functions;
using static Global.Functions;
using static UtilityFunctions.Functions;

public partial class W_Verej : DataWindow
{
	/// <summary>
	/// Computes MA_DAT as VYMERA × DNI × SADZBA without looking at druh and returns P_DAN.
	/// </summary>
	[ClipperCallingConvention(new string[] { "poz" })]
	public virtual __Usual DSPrepocetDane(params __Usual[] x)
	{
		__Usual poz = x != null && x.Length >= 1 ? x[0] : __Usual._NIL;

		// Without korekcia, poz 1 reads element 0 of G_A_PARAM1. With korekcia, the typed rate and
		// DNI stay as entered and SADZBA is unlocked for editing.
		if (!oDCkorekcia.Value)
		{
			oDCSADZBA.Value = G_A_PARAM1[(int)poz - 1];
			if (__Usual.__InexactEquals(oDCDATUMDO.Value, CToD("")) && __Usual.__InexactEquals(oDCDATUMOD.Value, CToD("")))
			{
				oDCDNI.Value = 0;
			}
			else
			{
				// Days are counted inclusively: 1.3. to 31.3. gives 30 + 1 = 31.
				oDCDNI.Value = oDCDATUMDO.Value - oDCDATUMOD.Value + 1;
			}
		}
		else
		{
			oDCSADZBA.ReadOnly = false;
		}

		oDCMA_DAT.Value = EuroOdsekni(oDCVYMERA.Value * oDCDNI.Value * oDCSADZBA.Value);
		// Relief is only recalculated for a positive percentage; at zero the previous ulava value
		// stays and is still deducted. Example: 200 at 10 % gives 20.
		if (oDCperc.Value > 0)
		{
			oDCulava.Value = oDCMA_DAT.Value / 100 * oDCperc.Value;
		}
		oDCP_DAN.Value = EuroOdsekni(oDCMA_DAT.Value - oDCulava.Value);

		// The tax minus uhrp_dan and Pokuty minus uhrpok are summed into spolu, but only P_DAN is
		// returned.
		oDCzvysp_dan.Value = oDCP_DAN.Value - oDCuhrp_dan.Value;
		oDCzvyspok.Value = oDCPokuty.Value - oDCuhrpok.Value;
		oDCspolu.Value = EuroOdsekni(oDCzvysp_dan.Value + oDCzvyspok.Value);

		return oDCP_DAN.Value;
	}

	/// <summary>
	/// Unlocks the data-entry controls and enables druh and popis; it recalculates nothing.
	/// </summary>
	[ClipperCallingConvention(new string[] { })]
	public virtual __Usual EnableVerej(params __Usual[] x)
	{
		oDCrodcis1.ReadOnly = false;
		oDCciskon.ReadOnly = false;
		oDCR_Z.ReadOnly = false;
		oDCDAT_ROZ.ReadOnly = false;
		oDCziadost.ReadOnly = false;
		oDCsplatnost.ReadOnly = false;
		oDCVYUZITIE.ReadOnly = false;
		oDCUMIESTNENIE.ReadOnly = false;
		oDCSPZ.ReadOnly = false;
		oDCDNI.ReadOnly = false;
		oDCDATUMOD.ReadOnly = false;
		oDCDATUMDO.ReadOnly = false;
		oDCVYMERA.ReadOnly = false;
		oDCvymera1.ReadOnly = false;
		oDCperc.ReadOnly = false;
		oDCulava.ReadOnly = false;
		oDCPOZN.ReadOnly = false;
		oDCdruh.Enable();
		oDCpopis.Enable();
		return __Usual._NIL;
	}

	/// <summary>
	/// Like DSPrepocetDane, but it also loads FYZ_SADZBA and chooses the MA_DAT formula by the
	/// first letter of druh. FYZ_MA_DAT is added to the taxed amount, and -1 is returned for an
	/// unrecognised druh.
	/// </summary>
	[ClipperCallingConvention(new string[] { "poz" })]
	public virtual __Usual JakubovPrepocetDane(params __Usual[] x)
	{
		__Usual poz = x != null && x.Length >= 1 ? x[0] : __Usual._NIL;
		// Day count of year G_ROK, 365 or 366.
		__Usual nDNa = CToD("31.12." + G_ROK) - CToD("01.01." + G_ROK) + 1;

		if (!oDCkorekcia.Value)
		{
			oDCSADZBA.Value = G_A_PARAM1[(int)poz - 1];
			oDCFYZ_SADZBA.Value = G_A_PARAM2[(int)poz - 1];
			if (__Usual.__InexactEquals(oDCDATUMDO.Value, CToD("")) && __Usual.__InexactEquals(oDCDATUMOD.Value, CToD("")))
			{
				oDCDNI.Value = 0;
			}
			else
			{
				oDCDNI.Value = oDCDATUMDO.Value - oDCDATUMOD.Value + 1;
			}
		}
		else
		{
			// In korekcia mode the druh branch below is skipped, so MA_DAT and FYZ_MA_DAT are
			// unlocked and their typed values are used as they are.
			oDCSADZBA.ReadOnly = false;
			oDCFYZ_SADZBA.ReadOnly = false;
			oDCMA_DAT.ReadOnly = false;
			oDCFYZ_MA_DAT.ReadOnly = false;
		}

		// A full leap year of 366 days is charged as 365, so a whole-year period matches the 365
		// used by druh d.
		if (oDCDNI.Value == 366)
		{
			oDCDNI.Value = 365;
		}

		if (nDNa == 366)
		{
			nDNa = 365;
		}

		if (!oDCkorekcia.Value)
		{
			// Letters a, c and f use area × days × rate, while b drops VYMERA and charges per day.
			// Every branch zeroes FYZ_MA_DAT, vymera1 and FYZ_SADZBA.
			if (SubStr(oDCdruh.Value, 1, 1) == "a" || SubStr(oDCdruh.Value, 1, 1) == "c")
			{
				oDCMA_DAT.Value = EuroOdsekni(oDCVYMERA.Value * oDCDNI.Value * oDCSADZBA.Value);
				oDCFYZ_MA_DAT.Value = 0;
				oDCvymera1.Value = 0;
				oDCFYZ_SADZBA.Value = 0;
			}
			else if (SubStr(oDCdruh.Value, 1, 1) == "b")
			{
				oDCMA_DAT.Value = EuroOdsekni(oDCDNI.Value * oDCSADZBA.Value);
				oDCVYMERA.Value = 0;
				oDCFYZ_MA_DAT.Value = 0;
				oDCvymera1.Value = 0;
				oDCFYZ_SADZBA.Value = 0;
			}
			else if (SubStr(oDCdruh.Value, 1, 1) == "d")
			{
				// SADZBA is a yearly amount prorated by days: rate 365 over 73 days gives 365 /
				// 365 × 73 = 73. With DNI 0 or 365 the full rate is kept.
				oDCMA_DAT.Value = EuroOdsekni(oDCSADZBA.Value);
				if (oDCDNI.Value > 0)
				{
					if (oDCDNI.Value != 365)
					{
						oDCMA_DAT.Value = EuroOdsekni(oDCMA_DAT.Value / 365 * oDCDNI.Value);
					}
				}
				oDCFYZ_MA_DAT.Value = 0;
				oDCvymera1.Value = 0;
				oDCFYZ_SADZBA.Value = 0;
			}
			else if (SubStr(oDCdruh.Value, 1, 1) == "f")
			{
				oDCMA_DAT.Value = EuroOdsekni(oDCVYMERA.Value * oDCDNI.Value * oDCSADZBA.Value);
				oDCFYZ_MA_DAT.Value = 0;
				oDCvymera1.Value = 0;
				oDCFYZ_SADZBA.Value = 0;
			}
			else
			{
				// Returns before relief and totals, so those fields keep their previous values.
				OZT("Druh=" + oDCdruh.Value, "Neznámy druh");
				return -1;
			}
		}

		if (oDCperc.Value > 0)
		{
			// Relief is taken from the sum of both amounts: 150 + 50 at 10 % gives 20.
			oDCulava.Value = (oDCMA_DAT.Value + oDCFYZ_MA_DAT.Value) / 100 * oDCperc.Value;
		}
		oDCP_DAN.Value = oDCMA_DAT.Value + oDCFYZ_MA_DAT.Value;
		oDCP_DAN.Value = EuroOdsekni(oDCP_DAN.Value - oDCulava.Value);

		oDCzvysp_dan.Value = oDCP_DAN.Value - oDCuhrp_dan.Value;
		oDCzvyspok.Value = oDCPokuty.Value - oDCuhrpok.Value;
		oDCspolu.Value = EuroOdsekni(oDCzvysp_dan.Value + oDCzvyspok.Value);

		return oDCP_DAN.Value;
	}

	/// <summary>
	/// Same flow as JakubovPrepocetDane with its own druh groups. MA_DAT is left unrounded in the
	/// branches and passed through EuroOdsekni once afterwards, in korekcia mode too.
	/// </summary>
	[ClipperCallingConvention(new string[] { "poz" })]
	public virtual __Usual SylanixPrepocetDane(params __Usual[] x)
	{
		__Usual poz = x != null && x.Length >= 1 ? x[0] : __Usual._NIL;
		string pozmend = "";
		SQLSelect aSql;
		__Usual nDNa;
		__Usual nMesiac_Od;
		__Usual nMesiac_Do;

		nDNa = CToD("31.12." + G_ROK) - CToD("01.01." + G_ROK) + 1;
		// Month bounds for druh c: an empty start counts from January and an empty end up to
		// December.
		if (!Empty(oDCDATUMOD.Value))
		{
			nMesiac_Od = Month((__Date)oDCDATUMOD.Value);
		}
		else
		{
			nMesiac_Od = 1;
		}
		if (!Empty(oDCDATUMDO.Value))
		{
			nMesiac_Do = Month((__Date)oDCDATUMDO.Value);
		}
		else
		{
			nMesiac_Do = 12;
		}

		if (!oDCkorekcia.Value)
		{
			oDCSADZBA.Value = G_A_PARAM1[(int)poz - 1];
			oDCFYZ_SADZBA.Value = G_A_PARAM2[(int)poz - 1];
			if (__Usual.__InexactEquals(oDCDATUMDO.Value, CToD("")) && __Usual.__InexactEquals(oDCDATUMOD.Value, CToD("")))
			{
				oDCDNI.Value = 0;
			}
			else
			{
				oDCDNI.Value = oDCDATUMDO.Value - oDCDATUMOD.Value + 1;
			}
		}
		else
		{
			oDCSADZBA.ReadOnly = false;
			oDCFYZ_SADZBA.ReadOnly = false;
		}
		if (oDCDNI.Value == 366)
		{
			oDCDNI.Value = 365;
		}

		if (nDNa == 366)
		{
			nDNa = 365;
		}

		if (!oDCkorekcia.Value)
		{
			if (SubStr(oDCdruh.Value, 1, 1) == "a"
				|| SubStr(oDCdruh.Value, 1, 1) == "d"
				|| SubStr(oDCdruh.Value, 1, 1) == "f"
				|| SubStr(oDCdruh.Value, 1, 1) == "g"
				|| SubStr(oDCdruh.Value, 1, 1) == "i")
			{
				oDCMA_DAT.Value = oDCVYMERA.Value * oDCDNI.Value * oDCSADZBA.Value;
				oDCFYZ_MA_DAT.Value = 0;
				oDCvymera1.Value = 0;
				oDCFYZ_SADZBA.Value = 0;
			}
			else if (SubStr(oDCdruh.Value, 1, 1) == "b"
				|| SubStr(oDCdruh.Value, 1, 1) == "e")
			{
				oDCMA_DAT.Value = oDCDNI.Value * oDCSADZBA.Value;

				oDCVYMERA.Value = 0;
				oDCFYZ_MA_DAT.Value = 0;
				oDCvymera1.Value = 0;
				oDCFYZ_SADZBA.Value = 0;
			}
			else if (SubStr(oDCdruh.Value, 1, 1) == "c")
			{
				// Charged per whole month, inclusive: March to May gives 5 − 3 + 1 = 3 months
				// times VYMERA times SADZBA, and with both dates empty the count is 12.
				oDCMA_DAT.Value = (nMesiac_Do - nMesiac_Od + 1) * oDCVYMERA.Value * oDCSADZBA.Value;

				oDCFYZ_MA_DAT.Value = 0;
				oDCvymera1.Value = 0;
				oDCFYZ_SADZBA.Value = 0;
			}
			else if (SubStr(oDCdruh.Value, 1, 1) == "h")
			{
				// A flat amount, independent of days and area.
				oDCMA_DAT.Value = oDCSADZBA.Value;
				oDCFYZ_MA_DAT.Value = 0;
				oDCvymera1.Value = 0;
				oDCFYZ_SADZBA.Value = 0;
			}
			else
			{
				OZT("Druh=" + oDCdruh.Value, "Neznámy druh");
				return -1;
			}
		}

		oDCMA_DAT.Value = EuroOdsekni(oDCMA_DAT.Value);
		if (oDCperc.Value > 0)
		{
			oDCulava.Value = (oDCMA_DAT.Value + oDCFYZ_MA_DAT.Value) / 100 * oDCperc.Value;
		}
		oDCP_DAN.Value = oDCMA_DAT.Value + oDCFYZ_MA_DAT.Value;
		oDCP_DAN.Value = EuroOdsekni(oDCP_DAN.Value - oDCulava.Value);

		// Quotes in the rodcis and KS texts are doubled so the SQL literals stay intact, and
		// rodcis1 is inserted as a number.
		aSql = new SQLSelect("select * from pokuty where " + G_RokPodmienka + " and rodcis='" + AllTrim((string)oDCRODCIS.CurrentText).Replace("'", "''") + "' and rodcis1=" + AllTrim(Str(oDCrodcis1.Value)) + " and " + G_KSPodmienkaIbaKS + "='" + AllTrim((string)oDCKS.CurrentText).Replace("'", "''") + "'", oSpojenie1);
		aSql.Execute();
		// On a select error the method returns false with MA_DAT, ulava and P_DAN already updated
		// but the totals not.
		if (!ShowSelError_xide(false, false, aSql))
		{
			return false;
		}
		if (!aSql.BoF && !aSql.EoF)
		{
			pozmend = (string)aSql.FIELDGET(FormSymbols._tmst);
		}
		aSql.Close();

		// This repeats the relief and tax step above.
		if (oDCperc.Value > 0)
		{
			oDCulava.Value = (oDCMA_DAT.Value + oDCFYZ_MA_DAT.Value) / 100 * oDCperc.Value;
		}
		oDCP_DAN.Value = oDCMA_DAT.Value + oDCFYZ_MA_DAT.Value;
		oDCP_DAN.Value = EuroOdsekni(oDCP_DAN.Value - oDCulava.Value);
		oDCzvysp_dan.Value = oDCP_DAN.Value - oDCuhrp_dan.Value;
		oDCzvyspok.Value = oDCPokuty.Value - oDCuhrpok.Value;
		oDCspolu.Value = oDCzvysp_dan.Value + oDCzvyspok.Value;
		oDCspolu.Value = EuroOdsekni(oDCspolu.Value);
		return oDCP_DAN.Value;
	}
}
