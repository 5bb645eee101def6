/*
 * Recalculates a twelve-row allowance form on a data window. For each month of the year G_ROK it
 * settles a day count and a lump sum, then prices the row as lump sum plus a flat daily rate times
 * the days. It fills the row totals, the grand total, and what remains after the prepaid amount.
 * Each row reads its own day-count, lump-sum and from/to date controls, and the results are
 * written back into those same controls, so the next call starts from what this one stored. A
 * logically false first argument recomputes only the month named by the second argument from its
 * dates.
 */
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using ObvaRo;
using ObvaRo.Internal;
using ObvaRo.RDD;
using static ObvaRo.Functions;
using static Global.Functions;
using static UtilityFunctions.Functions;
using static ObvaRo.RT.Functions;

public partial class W_JasleDS : VO.DataWindow
{
	/// <summary>
	/// Takes up to two late-bound arguments, a mode flag and a month number compared against 1 to
	/// 12. It returns the grand total, not the remaining amount. The attribute names the parameters
	/// for callers using the Clipper convention.
	/// </summary>
	[ClipperCallingConvention(new string[] { "BezZapisu", "pMesiac" })]
	public virtual __Usual xxxPrepocetDane(params __Usual[] args)
	{
		// Missing arguments become NIL, so a call with no arguments takes the recalculating branch
		// for every month.
		int nArgs = args != null ? args.Length : 0;
		__Usual BezZapisu = nArgs >= 1 ? args[0] : __Usual._NIL;
		__Usual pMesiac = nArgs >= 2 ? args[1] : __Usual._NIL;
		__Float nDenny; __Float nPauschalPrvyDen; __Float nPauschalDalsieDni;
		__Float nPauschalPrichod; __Float nPauschalOdchod; __Float nPauschalSpat; __Float nPauschalBezSpat;
		__Float nStravaKonDni; __Float nStravaDalsieDni;
		__Float nStravaPrichod; __Float nStravaOdchod; __Float nStravaSpat; __Float nStravaBezSpat;
		int nPauschalPocDni;
		int pc1, pc2, pc3, pc4, pc5, pc6, pc7, pc8, pc9, pc10, pc11, pc12;
		__Float pauschal = default, pauschal1 = default, pauschal2 = default, pauschal3 = default, pauschal4 = default, pauschal5 = default;
		__Float pauschal6 = default, pauschal7 = default, pauschal8 = default, pauschal9 = default, pauschal10 = default, pauschal11 = default;
		__Usual pd1; __Usual pd2; __Usual pd3; __Usual pd4; __Usual pd5; __Usual pd6; __Usual pd7; __Usual pd8; __Usual pd9; __Usual pd10; __Usual pd11; __Usual pd12;
		__Usual kd1; __Usual kd2; __Usual kd3; __Usual kd4; __Usual kd5; __Usual kd6; __Usual kd7; __Usual kd8; __Usual kd9; __Usual kd10; __Usual kd11; __Usual kd12;
		bool lBezZapisu = false;
		// The flag is set only when the first argument is supplied and its logical negation is
		// true; NIL or a true value leaves it false.
		if (__Usual.__InexactNotEquals(BezZapisu, __Usual._NIL) && (bool)!BezZapisu)
		{
			lBezZapisu = true;
		}
		bool lZmenaDatumu = false;
		// Outside that mode, a focus name equal to "DATUM" marks a date edit, which forces every
		// month's day count to be recounted from its dates instead of reusing the stored count.
		if (!lBezZapisu && __StringEquals(pFokusMenoDBFPrem, "DATUM"))
		{
			lZmenaDatumu = true;
		}
		// Lump sum substituted for a row that covers its whole month with no lump sum entered.
		nDenny = (__Float)250;
		// Every daily rate is 1.50 with two decimals; all twelve variables share this value, so
		// which rate feeds which row below does not change the results.
		nPauschalPrvyDen = new __Float(1.50, 0, 2);
		nPauschalDalsieDni = nPauschalPrvyDen;
		nPauschalPrichod = nPauschalPrvyDen;
		nPauschalOdchod = nPauschalPrvyDen;
		nPauschalSpat = nPauschalPrvyDen;
		nPauschalBezSpat = nPauschalPrvyDen;
		nStravaKonDni = nPauschalPrvyDen;
		nStravaDalsieDni = nPauschalPrvyDen;
		nStravaPrichod = nPauschalPrvyDen;
		nStravaOdchod = nPauschalPrvyDen;
		nStravaSpat = nPauschalPrvyDen;
		nStravaBezSpat = nPauschalPrvyDen;
		// The first and last day of each month of G_ROK bound the full-month day count that each
		// row is compared against.
		pd1 = CToD("01.01." + G_ROK); kd1 = CToD("31.01." + G_ROK);
		// February's end is taken as the day before 1 March, so leap years need no special case.
		pd2 = CToD("01.02." + G_ROK); kd2 = CToD("01.03." + G_ROK) - 1;
		pd3 = CToD("01.03." + G_ROK); kd3 = CToD("31.03." + G_ROK);
		pd4 = CToD("01.04." + G_ROK); kd4 = CToD("30.04." + G_ROK);
		pd5 = CToD("01.05." + G_ROK); kd5 = CToD("31.05." + G_ROK);
		pd6 = CToD("01.06." + G_ROK); kd6 = CToD("30.06." + G_ROK);
		pd7 = CToD("01.07." + G_ROK); kd7 = CToD("31.07." + G_ROK);
		pd8 = CToD("01.08." + G_ROK); kd8 = CToD("31.08." + G_ROK);
		pd9 = CToD("01.09." + G_ROK); kd9 = CToD("30.09." + G_ROK);
		pd10 = CToD("01.10." + G_ROK); kd10 = CToD("31.10." + G_ROK);
		pd11 = CToD("01.11." + G_ROK); kd11 = CToD("30.11." + G_ROK);
		pd12 = CToD("01.12." + G_ROK); kd12 = CToD("31.12." + G_ROK);
		// In the single-month mode, every month other than pMesiac keeps its stored day count and
		// lump sum unchanged; they are still written back at the end.
		if (lBezZapisu && __Usual.__InexactNotEquals(pMesiac, 1))
		{
			pc1 = (int)DayCount1.Value; pauschal = (__Float)oDCPausal1.Value;
		}
		else
		{
			// Day count of the whole month, used only to detect a row that spans the full month.
			nPauschalPocDni = (int)VypocetPoctuDni(pd1, kd1);
			// A zero stored count, the single-month mode, or a date edit makes the row count its
			// days from its own from/to date controls. Otherwise the stored count is kept, so
			// later changes to those dates are not picked up.
			if (__Usual.__InexactEquals(DayCount1.Value, 0) || lBezZapisu || lZmenaDatumu)
				pc1 = (int)VypocetPoctuDni(oDCdatumod1.Value, oDCdatumdo1.Value);
			else
				pc1 = (int)DayCount1.Value;
			// With zero days the lump sum stays zero, and that zero is written back to the
			// lump-sum control, replacing any value entered there.
			if (pc1 != 0)
			{
				// The 250 default applies only when the row spans exactly the whole month and no
				// lump sum is entered; a partial month keeps whatever the control holds, including
				// zero.
				if (nPauschalPocDni == pc1 && __Usual.__InexactEquals(oDCPausal1.Value, 0))
					pauschal = nDenny;
				else
					pauschal = (__Float)oDCPausal1.Value;
			}
		}
		// The same steps repeat for February through December, each block reading the controls
		// with its own number and filling the matching pc and pauschal variables.
		if (lBezZapisu && __Usual.__InexactNotEquals(pMesiac, 2))
		{
			pc2 = (int)DayCount2.Value; pauschal1 = (__Float)oDCPausal2.Value;
		}
		else
		{
			nPauschalPocDni = (int)VypocetPoctuDni(pd2, kd2);
			if (__Usual.__InexactEquals(DayCount2.Value, 0) || lBezZapisu || lZmenaDatumu)
				pc2 = (int)VypocetPoctuDni(oDCdatumod2.Value, oDCdatumdo2.Value);
			else
				pc2 = (int)DayCount2.Value;
			if (pc2 != 0)
			{
				if (nPauschalPocDni == pc2 && __Usual.__InexactEquals(oDCPausal2.Value, 0))
					pauschal1 = nDenny;
				else
					pauschal1 = (__Float)oDCPausal2.Value;
			}
		}
		if (lBezZapisu && __Usual.__InexactNotEquals(pMesiac, 3))
		{
			pc3 = (int)DayCount3.Value; pauschal2 = (__Float)oDCPausal3.Value;
		}
		else
		{
			nPauschalPocDni = (int)VypocetPoctuDni(pd3, kd3);
			if (__Usual.__InexactEquals(DayCount3.Value, 0) || lBezZapisu || lZmenaDatumu)
				pc3 = (int)VypocetPoctuDni(oDCdatumod3.Value, oDCdatumdo3.Value);
			else
				pc3 = (int)DayCount3.Value;
			if (pc3 != 0)
			{
				if (nPauschalPocDni == pc3 && __Usual.__InexactEquals(oDCPausal3.Value, 0))
					pauschal2 = nDenny;
				else
					pauschal2 = (__Float)oDCPausal3.Value;
			}
		}
		if (lBezZapisu && __Usual.__InexactNotEquals(pMesiac, 4))
		{
			pc4 = (int)DayCount4.Value; pauschal3 = (__Float)oDCPausal4.Value;
		}
		else
		{
			nPauschalPocDni = (int)VypocetPoctuDni(pd4, kd4);
			if (__Usual.__InexactEquals(DayCount4.Value, 0) || lBezZapisu || lZmenaDatumu)
				pc4 = (int)VypocetPoctuDni(oDCdatumod4.Value, oDCdatumdo4.Value);
			else
				pc4 = (int)DayCount4.Value;
			if (pc4 != 0)
			{
				if (nPauschalPocDni == pc4 && __Usual.__InexactEquals(oDCPausal4.Value, 0))
					pauschal3 = nDenny;
				else
					pauschal3 = (__Float)oDCPausal4.Value;
			}
		}
		if (lBezZapisu && __Usual.__InexactNotEquals(pMesiac, 5))
		{
			pc5 = (int)DayCount5.Value; pauschal4 = (__Float)oDCPausal5.Value;
		}
		else
		{
			nPauschalPocDni = (int)VypocetPoctuDni(pd5, kd5);
			if (__Usual.__InexactEquals(DayCount5.Value, 0) || lBezZapisu || lZmenaDatumu)
				pc5 = (int)VypocetPoctuDni(oDCdatumod5.Value, oDCdatumdo5.Value);
			else
				pc5 = (int)DayCount5.Value;
			if (pc5 != 0)
			{
				if (nPauschalPocDni == pc5 && __Usual.__InexactEquals(oDCPausal5.Value, 0))
					pauschal4 = nDenny;
				else
					pauschal4 = (__Float)oDCPausal5.Value;
			}
		}
		if (lBezZapisu && __Usual.__InexactNotEquals(pMesiac, 6))
		{
			pc6 = (int)DayCount6.Value; pauschal5 = (__Float)oDCPausal6.Value;
		}
		else
		{
			nPauschalPocDni = (int)VypocetPoctuDni(pd6, kd6);
			if (__Usual.__InexactEquals(DayCount6.Value, 0) || lBezZapisu || lZmenaDatumu)
				pc6 = (int)VypocetPoctuDni(oDCdatumod6.Value, oDCdatumdo6.Value);
			else
				pc6 = (int)DayCount6.Value;
			if (pc6 != 0)
			{
				if (nPauschalPocDni == pc6 && __Usual.__InexactEquals(oDCPausal6.Value, 0))
					pauschal5 = nDenny;
				else
					pauschal5 = (__Float)oDCPausal6.Value;
			}
		}
		if (lBezZapisu && __Usual.__InexactNotEquals(pMesiac, 7))
		{
			pc7 = (int)DayCount7.Value; pauschal6 = (__Float)oDCPausal7.Value;
		}
		else
		{
			nPauschalPocDni = (int)VypocetPoctuDni(pd7, kd7);
			if (__Usual.__InexactEquals(DayCount7.Value, 0) || lBezZapisu || lZmenaDatumu)
				pc7 = (int)VypocetPoctuDni(oDCdatumod7.Value, oDCdatumdo7.Value);
			else
				pc7 = (int)DayCount7.Value;
			if (pc7 != 0)
			{
				if (nPauschalPocDni == pc7 && __Usual.__InexactEquals(oDCPausal7.Value, 0))
					pauschal6 = nDenny;
				else
					pauschal6 = (__Float)oDCPausal7.Value;
			}
		}
		if (lBezZapisu && __Usual.__InexactNotEquals(pMesiac, 8))
		{
			pc8 = (int)DayCount8.Value; pauschal7 = (__Float)oDCPausal8.Value;
		}
		else
		{
			nPauschalPocDni = (int)VypocetPoctuDni(pd8, kd8);
			if (__Usual.__InexactEquals(DayCount8.Value, 0) || lBezZapisu || lZmenaDatumu)
				pc8 = (int)VypocetPoctuDni(oDCdatumod8.Value, oDCdatumdo8.Value);
			else
				pc8 = (int)DayCount8.Value;
			if (pc8 != 0)
			{
				if (nPauschalPocDni == pc8 && __Usual.__InexactEquals(oDCPausal8.Value, 0))
					pauschal7 = nDenny;
				else
					pauschal7 = (__Float)oDCPausal8.Value;
			}
		}
		if (lBezZapisu && __Usual.__InexactNotEquals(pMesiac, 9))
		{
			pc9 = (int)DayCount9.Value; pauschal8 = (__Float)oDCPausal9.Value;
		}
		else
		{
			nPauschalPocDni = (int)VypocetPoctuDni(pd9, kd9);
			if (__Usual.__InexactEquals(DayCount9.Value, 0) || lBezZapisu || lZmenaDatumu)
				pc9 = (int)VypocetPoctuDni(oDCdatumod9.Value, oDCdatumdo9.Value);
			else
				pc9 = (int)DayCount9.Value;
			if (pc9 != 0)
			{
				if (nPauschalPocDni == pc9 && __Usual.__InexactEquals(oDCPausal9.Value, 0))
					pauschal8 = nDenny;
				else
					pauschal8 = (__Float)oDCPausal9.Value;
			}
		}
		if (lBezZapisu && __Usual.__InexactNotEquals(pMesiac, 10))
		{
			pc10 = (int)DayCount10.Value; pauschal9 = (__Float)oDCPausal10.Value;
		}
		else
		{
			nPauschalPocDni = (int)VypocetPoctuDni(pd10, kd10);
			if (__Usual.__InexactEquals(DayCount10.Value, 0) || lBezZapisu || lZmenaDatumu)
				pc10 = (int)VypocetPoctuDni(oDCdatumod10.Value, oDCdatumdo10.Value);
			else
				pc10 = (int)DayCount10.Value;
			if (pc10 != 0)
			{
				if (nPauschalPocDni == pc10 && __Usual.__InexactEquals(oDCPausal10.Value, 0))
					pauschal9 = nDenny;
				else
					pauschal9 = (__Float)oDCPausal10.Value;
			}
		}
		if (lBezZapisu && __Usual.__InexactNotEquals(pMesiac, 11))
		{
			pc11 = (int)DayCount11.Value; pauschal10 = (__Float)oDCPausal11.Value;
		}
		else
		{
			nPauschalPocDni = (int)VypocetPoctuDni(pd11, kd11);
			if (__Usual.__InexactEquals(DayCount11.Value, 0) || lBezZapisu || lZmenaDatumu)
				pc11 = (int)VypocetPoctuDni(oDCdatumod11.Value, oDCdatumdo11.Value);
			else
				pc11 = (int)DayCount11.Value;
			if (pc11 != 0)
			{
				if (nPauschalPocDni == pc11 && __Usual.__InexactEquals(oDCPausal11.Value, 0))
					pauschal10 = nDenny;
				else
					pauschal10 = (__Float)oDCPausal11.Value;
			}
		}
		if (lBezZapisu && __Usual.__InexactNotEquals(pMesiac, 12))
		{
			pc12 = (int)DayCount12.Value; pauschal11 = (__Float)oDCPausal12.Value;
		}
		else
		{
			nPauschalPocDni = (int)VypocetPoctuDni(pd12, kd12);
			if (__Usual.__InexactEquals(DayCount12.Value, 0) || lBezZapisu || lZmenaDatumu)
				pc12 = (int)VypocetPoctuDni(oDCdatumod12.Value, oDCdatumdo12.Value);
			else
				pc12 = (int)DayCount12.Value;
			if (pc12 != 0)
			{
				if (nPauschalPocDni == pc12 && __Usual.__InexactEquals(oDCPausal12.Value, 0))
					pauschal11 = nDenny;
				else
					pauschal11 = (__Float)oDCPausal12.Value;
			}
		}
		// Each row total is lump sum plus rate times days, passed through EuroOdsekni. For
		// example, a January row matching a 31-day full-month count with no lump sum entered gives
		// 250 + 1.50 × 31 = 296.50 before EuroOdsekni.
		oDCcelkom1.Value = EuroOdsekni(pauschal + nPauschalPrvyDen * (__Float)pc1);
		oDCcelkom2.Value = EuroOdsekni(pauschal1 + nPauschalDalsieDni * (__Float)pc2);
		oDCcelkom3.Value = EuroOdsekni(pauschal2 + nPauschalPrichod * (__Float)pc3);
		oDCcelkom4.Value = EuroOdsekni(pauschal3 + nPauschalOdchod * (__Float)pc4);
		oDCcelkom5.Value = EuroOdsekni(pauschal4 + nPauschalSpat * (__Float)pc5);
		oDCcelkom6.Value = EuroOdsekni(pauschal5 + nPauschalBezSpat * (__Float)pc6);
		// From row 7 the rate variables are taken in reverse declaration order; since all hold
		// 1.50, these rows are priced the same way as the first six.
		oDCcelkom7.Value = EuroOdsekni(pauschal6 + nStravaBezSpat * (__Float)pc7);
		oDCcelkom8.Value = EuroOdsekni(pauschal7 + nStravaSpat * (__Float)pc8);
		oDCcelkom9.Value = EuroOdsekni(pauschal8 + nStravaOdchod * (__Float)pc9);
		oDCcelkom10.Value = EuroOdsekni(pauschal9 + nStravaPrichod * (__Float)pc10);
		oDCcelkom11.Value = EuroOdsekni(pauschal10 + nStravaDalsieDni * (__Float)pc11);
		oDCcelkom12.Value = EuroOdsekni(pauschal11 + nStravaKonDni * (__Float)pc12);
		// The grand total adds the twelve row totals as read back from the controls after
		// EuroOdsekni, so it sums the values shown in the rows.
		TotalTax.Value = oDCcelkom1.Value + oDCcelkom2.Value + oDCcelkom3.Value + oDCcelkom4.Value + oDCcelkom5.Value + oDCcelkom6.Value;
		TotalTax.Value += oDCcelkom7.Value + oDCcelkom8.Value + oDCcelkom9.Value + oDCcelkom10.Value + oDCcelkom11.Value + oDCcelkom12.Value;
		// The remaining amount subtracts whatever the prepaid control holds, and is mirrored into
		// oDCspolu.
		RemainingTax.Value = TotalTax.Value - PrepaidTax.Value;
		oDCspolu.Value = RemainingTax.Value;
		// Writing back the chosen lump sum, rate and day count makes the next call reuse them: a
		// stored nonzero count skips the date recount, and a filled-in 250 is no longer zero, so
		// it then counts as an entered lump sum.
		oDCPausal1.Value = pauschal; oDCStrava1.Value = nPauschalPrvyDen; DayCount1.Value = pc1;
		oDCPausal2.Value = pauschal1; oDCStrava2.Value = nPauschalDalsieDni; DayCount2.Value = pc2;
		oDCPausal3.Value = pauschal2; oDCStrava3.Value = nPauschalPrichod; DayCount3.Value = pc3;
		oDCPausal4.Value = pauschal3; oDCStrava4.Value = nPauschalOdchod; DayCount4.Value = pc4;
		oDCPausal5.Value = pauschal4; oDCStrava5.Value = nPauschalSpat; DayCount5.Value = pc5;
		oDCPausal6.Value = pauschal5; oDCStrava6.Value = nPauschalBezSpat; DayCount6.Value = pc6;
		oDCPausal7.Value = pauschal6; oDCStrava7.Value = nStravaBezSpat; DayCount7.Value = pc7;
		oDCPausal8.Value = pauschal7; oDCStrava8.Value = nStravaSpat; DayCount8.Value = pc8;
		oDCPausal9.Value = pauschal8; oDCStrava9.Value = nStravaOdchod; DayCount9.Value = pc9;
		oDCPausal10.Value = pauschal9; oDCStrava10.Value = nStravaPrichod; DayCount10.Value = pc10;
		oDCPausal11.Value = pauschal10; oDCStrava11.Value = nStravaDalsieDni; DayCount11.Value = pc11;
		oDCPausal12.Value = pauschal11; oDCStrava12.Value = nStravaKonDni; DayCount12.Value = pc12;

		// The caller receives the grand total before the prepaid amount is subtracted.
		return TotalTax.Value;
	}
}
