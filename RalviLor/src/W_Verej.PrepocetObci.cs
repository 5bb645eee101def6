/*
 * Recomputes a charge in the form's controls from the area (VYMERA), an inclusive day count and a
 * rate picked from global parameter arrays by the 1-based index poz. It then subtracts a
 * percentage relief and derives the outstanding and total balances. Each of the three
 * recalculation variants writes its results straight into the controls and returns P_DAN, or -1
 * when it rejects the druh code. When korekcia is set, the rates already in the controls are kept
 * and some fields are unlocked for editing instead of being reloaded. NaplnVerej fills the
 * controls from a record server, supplying the values the recalculations read. NaplnCiskon writes
 * one value back with an SQL UPDATE through oShellOkno, committing on success and rolling back on
 * failure.
 */
using VO;
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using ObvaRo;

public partial class W_Verej : DataWindow
{
    /// <summary>
    /// Recomputes the charge from the controls and returns the new P_DAN. poz is a 1-based index
    /// into G_A_PARAM1 and G_A_PARAM2, so poz 1 reads element 0. Outside korekcia mode only a druh
    /// whose first character is a to g is accepted.
    /// </summary>
    [ObvaRo.Internal.ClipperCallingConventionAttribute(new string[] { "poz" })]
    public virtual __Usual ObrerenPrepocetDane(params __Usual[] x)
    {
        var poz = x != null && x.Length >= 1 ? x[0] : __Usual._NIL;

        // Number of days in year G_ROK: 31.12 minus 01.01 plus 1 gives 366 in a leap year and 365
        // otherwise, before the clamp below.
        __Usual l_pocdni = (ObvaRo.RT.Functions.CToD("31.12." + Global.Functions.G_ROK)
                - ObvaRo.RT.Functions.CToD("01.01." + Global.Functions.G_ROK))
                + 1;

        // Outside korekcia mode the rates come from the global tables and the day count from the
        // date range, overwriting whatever the controls held.
        if (!oDCkorekcia.Value)
        {
            oDCSADZBA.Value = Global.Functions.G_A_PARAM1[(int)poz - 1];
            oDCFYZ_SADZBA.Value = Global.Functions.G_A_PARAM2[(int)poz - 1];

            // Both dates empty means no period, so zero days; if only one is empty the subtraction
            // below still runs.
            if (__Usual.__InexactEquals(oDCDATUMDO.Value, (__Usual)__Date.NullDate()) && __Usual.__InexactEquals(oDCDATUMOD.Value, (__Usual)__Date.NullDate()))
            {
                oDCDNI.Value = (__Usual)(0);
            }
            else
            {
                // Inclusive count, so a range that starts and ends on the same day gives 0 + 1 = 1
                // day.
                oDCDNI.Value = (oDCDATUMDO.Value - oDCDATUMOD.Value) + 1;
            }
        }
        else
        {
            // In korekcia mode nothing is reloaded from the tables; rates and both amounts are
            // unlocked, so the user's own values feed the totals below.
            oDCSADZBA.ReadOnly = false;
            oDCFYZ_SADZBA.ReadOnly = false;
            oDCMA_DAT.ReadOnly = false;
            oDCFYZ_MA_DAT.ReadOnly = false;
        }

        // A full leap-year period of 366 days is charged as 365.
        if (__Usual.__InexactEquals(oDCDNI.Value, (__Usual)(366)))
        {
            oDCDNI.Value = (__Usual)(365);
        }

        if (__Usual.__InexactEquals(l_pocdni, (__Usual)(366)))
        {
            l_pocdni = (__Usual)(365);
        }

        if (!oDCkorekcia.Value)
        {
            // True when the first character of druh is one of a to g; any other code goes to the
            // else branch.
            if (!(!ObvaRo.RT.Functions.__StringEquals(ObvaRo.RT.Functions.SubStr((__Usual)(oDCdruh.Value), (__Usual)(1), (__Usual)(1)), "a") 
                && !ObvaRo.RT.Functions.__StringEquals(ObvaRo.RT.Functions.SubStr((__Usual)(oDCdruh.Value), (__Usual)(1), (__Usual)(1)), "b")
                && !ObvaRo.RT.Functions.__StringEquals(ObvaRo.RT.Functions.SubStr((__Usual)(oDCdruh.Value), (__Usual)(1), (__Usual)(1)), "c")
                && !ObvaRo.RT.Functions.__StringEquals(ObvaRo.RT.Functions.SubStr((__Usual)(oDCdruh.Value), (__Usual)(1), (__Usual)(1)), "d")
                && !ObvaRo.RT.Functions.__StringEquals(ObvaRo.RT.Functions.SubStr((__Usual)(oDCdruh.Value), (__Usual)(1), (__Usual)(1)), "e")
                && !ObvaRo.RT.Functions.__StringEquals(ObvaRo.RT.Functions.SubStr((__Usual)(oDCdruh.Value), (__Usual)(1), (__Usual)(1)), "f"))
                || ObvaRo.RT.Functions.__StringEquals(ObvaRo.RT.Functions.SubStr((__Usual)(oDCdruh.Value), (__Usual)(1), (__Usual)(1)), "g"))
            {
                // Amount is area × days × rate, e.g. 2 × 365 × 0.05 = 36.5, passed through
                // EuroOdsekni; the FYZ_ fields and vymera1 are zeroed so they add nothing to the
                // totals.
                oDCMA_DAT.Value = UtilityFunctions.Functions.EuroOdsekni((oDCVYMERA.Value * oDCDNI.Value) * oDCSADZBA.Value);
                oDCFYZ_MA_DAT.Value = (__Usual)(0);
                oDCvymera1.Value = (__Usual)(0);
                oDCFYZ_SADZBA.Value = (__Usual)(0);
            }
            else
            {
                // Reports the unknown code and returns -1 before any totals are touched, so P_DAN,
                // ulava and the balances keep their previous values.
                UtilityFunctions.Functions.OZT((__Usual)("Druh=") + oDCdruh.Value, (__Usual)("Neznámy druh"));
                return (__Usual)(-1);
            }
        }

        // Relief is perc percent of both amounts, e.g. 36.5 at perc 50 gives 18.25; with perc 0 or
        // less, ulava keeps whatever it already held, as loaded by NaplnVerej or set by an earlier
        // run.
        if (oDCperc.Value > 0)
        {
            oDCulava.Value = (__Usual)(((oDCMA_DAT.Value + oDCFYZ_MA_DAT.Value) / (__Usual)(100)) * oDCperc.Value);
        }

        // P_DAN is the sum of both amounts less relief, passed through EuroOdsekni only after the
        // subtraction.
        oDCP_DAN.Value = oDCMA_DAT.Value + oDCFYZ_MA_DAT.Value;
        oDCP_DAN.Value = UtilityFunctions.Functions.EuroOdsekni(oDCP_DAN.Value - oDCulava.Value);

        // Outstanding charge and outstanding fines are each the due value minus the paid value, so
        // an overpayment shows as a negative number that spolu then sums.
        oDCzvysp_dan.Value = oDCP_DAN.Value - oDCuhrp_dan.Value;
        oDCzvyspok.Value = oDCPokuty.Value - oDCuhrpok.Value;

        oDCspolu.Value = UtilityFunctions.Functions.EuroOdsekni(oDCzvysp_dan.Value + oDCzvyspok.Value);

        return oDCP_DAN.Value;
    }


    /// <summary>
    /// This variant takes only SADZBA from the tables, skips the druh check and the 366-day clamp,
    /// and always rebuilds MA_DAT from VYMERA, DNI and SADZBA, even in korekcia mode.
    /// </summary>
    [ObvaRo.Internal.ClipperCallingConventionAttribute(new string[] { "poz" })]
    public virtual __Usual TalverixPrepocetDane(params __Usual[] x)
    {
        var poz = x != null && x.Length >= 1 ? x[0] : __Usual._NIL;

        __Usual l_pocdni = (ObvaRo.RT.Functions.CToD(("31.12." + Global.Functions.G_ROK))
            - ObvaRo.RT.Functions.CToD(("01.01." + Global.Functions.G_ROK)))
            + 1;

        if (!oDCkorekcia.Value)
        {
            oDCSADZBA.Value = Global.Functions.G_A_PARAM1[(int)poz - 1];
            if (__Usual.__InexactEquals(oDCDATUMDO.Value, (__Usual)__Date.NullDate()) && __Usual.__InexactEquals(oDCDATUMOD.Value, (__Usual)__Date.NullDate()))
            {
                oDCDNI.Value = (__Usual)(0);
            }
            else
            {
                oDCDNI.Value = (oDCDATUMDO.Value - oDCDATUMOD.Value) + 1;
            }
        }
        else
        {
            // MA_DAT is not unlocked here because it is recomputed below whether or not korekcia
            // is set.
            oDCSADZBA.ReadOnly = false;
            oDCFYZ_SADZBA.ReadOnly = false;
            oDCFYZ_MA_DAT.ReadOnly = false;
        }

        // The FYZ_ values are cleared only outside korekcia, so a corrected FYZ_MA_DAT still adds
        // into P_DAN.
        if (!oDCkorekcia.Value)
        {
            oDCFYZ_MA_DAT.Value = (__Usual)(0);
            oDCvymera1.Value = (__Usual)(0);
            oDCFYZ_SADZBA.Value = (__Usual)(0);
        }

        oDCMA_DAT.Value = UtilityFunctions.Functions.EuroOdsekni((oDCVYMERA.Value * oDCDNI.Value) * oDCSADZBA.Value);
        // Unlike the other variants, perc 0 passes this test and resets ulava to 0.
        if (oDCperc.Value >= 0)
        {
            oDCulava.Value = (__Usual)(((oDCMA_DAT.Value + oDCFYZ_MA_DAT.Value) / (__Usual)(100)) * oDCperc.Value);
        }
        oDCP_DAN.Value = oDCMA_DAT.Value + oDCFYZ_MA_DAT.Value;
        oDCP_DAN.Value = UtilityFunctions.Functions.EuroOdsekni(oDCP_DAN.Value - oDCulava.Value);

        oDCzvysp_dan.Value = oDCP_DAN.Value - oDCuhrp_dan.Value;
        oDCzvyspok.Value = oDCPokuty.Value - oDCuhrpok.Value;

        oDCspolu.Value = UtilityFunctions.Functions.EuroOdsekni(oDCzvysp_dan.Value + oDCzvyspok.Value);

        return oDCP_DAN.Value;
    }


    /// <summary>
    /// Stores pCiskon in the control and saves it to the current record with an SQL UPDATE on the
    /// table named by G_FORMAT[0], matched by the server's tmst. Returns true after a commit or
    /// false after a rollback.
    /// </summary>
    [ObvaRo.Internal.ClipperCallingConventionAttribute(new string[] { "pCiskon" })]
    public virtual __Usual NaplnCiskon(params __Usual[] x)
    {
        var l_control = x != null && x.Length >= 1 ? x[0] : __Usual._NIL;

        ObvaRo.__Usual s;

        oDCciskon.Value = l_control;
        // Single quotes in the value are doubled so they stay inside the SQL literal, e.g. 12'A
        // becomes 12''A.
        s = (__Usual)("update ") + Global.Functions.G_FORMAT[0]
            + (__Usual)(" set ciskon='") + ObvaRo.RT.Functions.AsString(l_control).Replace("'", "''")
            + (__Usual)("' where tmst='") + ObvaRo.RT.Functions.IVarGet(__Usual.ToObject(Server), "tmst") + "'";
        // A false result from StmtExec triggers Rollback; success is committed at once, so each
        // call is its own transaction.
        if (!ObvaRo.RT.Functions.__InternalSend(new __Usual((object)Global.Functions.oShellOkno), "StmtExec", (__Usual)s))
        {
            ObvaRo.RT.Functions.__InternalSend(new __Usual(Global.Functions.oShellOkno), "Rollback");
            return (__Usual)(false);
        }
        else
        {
            ObvaRo.RT.Functions.__InternalSend(new __Usual(Global.Functions.oShellOkno), "commit");
            return (__Usual)(true);
        }

    }


    /// <summary>
    /// Copies a record's fields into the form's controls; with no argument (NIL) the server of
    /// oAktBrowser is used. Stored computed values such as ma_dat, p_dan and spolu are shown as
    /// saved, not recalculated.
    /// </summary>
    [ObvaRo.Internal.ClipperCallingConventionAttribute(new string[] { "pserver" })]
    public virtual __Usual NaplnVerej(params __Usual[] x)
    {
        var l_server = x != null && x.Length >= 1 ? x[0] : __Usual._NIL;

        if (__Usual.__InexactEquals(l_server, __Usual._NIL))
        {
            l_server = ObvaRo.RT.Functions.IVarGet(oAktBrowser, "server");
        }

        oDCRODCIS.Value = ObvaRo.RT.Functions.IVarGet(__Usual.ToObject(l_server), "rodcis");
        oDCrodcis1.Value = ObvaRo.RT.Functions.IVarGet(__Usual.ToObject(l_server), "rodcis1");
        oDCPRIEZVISKO.Value = ObvaRo.RT.Functions.IVarGet(__Usual.ToObject(l_server), "priezvisko");
        oDCKS.Value = ObvaRo.RT.Functions.IVarGet(__Usual.ToObject(l_server), "ks");
        // Logical controls become true only when the field compares inexactly equal to ".T.".
        oDCprav.Value = __Usual.__InexactEquals(ObvaRo.RT.Functions.IVarGet(__Usual.ToObject(l_server), "prav"), (__Usual)(".T."));
        oDCR_Z.Value = (__Usual)(ObvaRo.Core.Functions.AllTrim((string)ObvaRo.RT.Functions.IVarGet(__Usual.ToObject(l_server), "r_z")));
        oDCDAT_ROZ.Value = ObvaRo.RT.Functions.IVarGet(__Usual.ToObject(l_server), "dat_roz");
        oDCVYUZITIE.Value = (__Usual)(ObvaRo.Core.Functions.AllTrim((string)ObvaRo.RT.Functions.IVarGet(__Usual.ToObject(l_server), "vyuzitie")));
        oDCUMIESTNENIE.Value = (__Usual)(ObvaRo.Core.Functions.AllTrim((string)ObvaRo.RT.Functions.IVarGet(__Usual.ToObject(l_server), "umiestnenie")));
        oDCciskon.Value = (__Usual)(ObvaRo.Core.Functions.AllTrim((string)ObvaRo.RT.Functions.IVarGet(__Usual.ToObject(l_server), "ciskon")));
        oDCztp.Value = __Usual.__InexactEquals(ObvaRo.RT.Functions.IVarGet(__Usual.ToObject(l_server), "ztp"), (__Usual)(".T."));
        oDCkorekcia.Value = __Usual.__InexactEquals(ObvaRo.RT.Functions.IVarGet(__Usual.ToObject(l_server), "korekcia"), (__Usual)(".T."));
        oDCdruh.Value = ObvaRo.RT.Functions.IVarGet(__Usual.ToObject(l_server), "druh");
        // P_DRUH and P_POPIS keep trimmed copies, while the druh and popis controls get the raw
        // field values.
        P_DRUH = ObvaRo.Core.Functions.AllTrim((string)ObvaRo.RT.Functions.IVarGet(__Usual.ToObject(l_server), "druh"));
        oDCpopis.Value = ObvaRo.RT.Functions.IVarGet(__Usual.ToObject(l_server), "popis");
        P_POPIS = ObvaRo.Core.Functions.AllTrim((string)ObvaRo.RT.Functions.IVarGet(__Usual.ToObject(l_server), "popis"));
        oDCziadost.Value = ObvaRo.RT.Functions.IVarGet(__Usual.ToObject(l_server), "ziadost");
        oDCsplatnost.Value = ObvaRo.RT.Functions.IVarGet(__Usual.ToObject(l_server), "splatnost");
        oDCZrusenie.Value = __Usual.__InexactEquals(ObvaRo.RT.Functions.IVarGet(__Usual.ToObject(l_server), "zrusenie"), (__Usual)(".T."));
        oDCVYMERA.Value = ObvaRo.RT.Functions.IVarGet(__Usual.ToObject(l_server), "vymera");
        oDCvymera1.Value = ObvaRo.RT.Functions.IVarGet(__Usual.ToObject(l_server), "vymera1");
        oDCDATUMOD.Value = ObvaRo.RT.Functions.IVarGet(__Usual.ToObject(l_server), "datumod");
        oDCDATUMDO.Value = ObvaRo.RT.Functions.IVarGet(__Usual.ToObject(l_server), "datumdo");
        oDCDNI.Value = ObvaRo.RT.Functions.IVarGet(__Usual.ToObject(l_server), "dni");
        oDCSADZBA.Value = ObvaRo.RT.Functions.IVarGet(__Usual.ToObject(l_server), "sadzba");
        oDCMA_DAT.Value = ObvaRo.RT.Functions.IVarGet(__Usual.ToObject(l_server), "ma_dat");
        oDCFYZ_SADZBA.Value = ObvaRo.RT.Functions.IVarGet(__Usual.ToObject(l_server), "fyz_sadzba");
        oDCFYZ_MA_DAT.Value = ObvaRo.RT.Functions.IVarGet(__Usual.ToObject(l_server), "fyz_ma_dat");
        oDCperc.Value = ObvaRo.RT.Functions.IVarGet(__Usual.ToObject(l_server), "perc");
        oDCulava.Value = ObvaRo.RT.Functions.IVarGet(__Usual.ToObject(l_server), "ulava");
        oDCP_DAN.Value = ObvaRo.RT.Functions.IVarGet(__Usual.ToObject(l_server), "p_dan");
        oDCPokuty.Value = ObvaRo.RT.Functions.IVarGet(__Usual.ToObject(l_server), "pokuty");
        oDCuhrp_dan.Value = ObvaRo.RT.Functions.IVarGet(__Usual.ToObject(l_server), "uhrp_dan");
        oDCuhrpok.Value = ObvaRo.RT.Functions.IVarGet(__Usual.ToObject(l_server), "uhrpok");
        oDCzvysp_dan.Value = ObvaRo.RT.Functions.IVarGet(__Usual.ToObject(l_server), "zvysp_dan");
        oDCzvyspok.Value = ObvaRo.RT.Functions.IVarGet(__Usual.ToObject(l_server), "zvyspok");
        oDCspolu.Value = ObvaRo.RT.Functions.IVarGet(__Usual.ToObject(l_server), "spolu");
        oDCPOZN.Value = (__Usual)(ObvaRo.Core.Functions.AllTrim((string)ObvaRo.RT.Functions.IVarGet(__Usual.ToObject(l_server), "pozn")));
        oDCSPZ.Value = (__Usual)(ObvaRo.Core.Functions.AllTrim((string)ObvaRo.RT.Functions.IVarGet(__Usual.ToObject(l_server), "SPZ")));
        
        return __Usual._NIL;
    }


    /// <summary>
    /// This variant checks druh even in korekcia mode and splits the codes into two groups. Codes
    /// a, b, e, f and g use area × days × rate; codes c, d, h, i, j and k use the same product
    /// after a zero VYMERA is set to 1. Any other code returns -1.
    /// </summary>
    [ObvaRo.Internal.ClipperCallingConventionAttribute(new string[] { "poz" })]
    public virtual __Usual NovaDedinkaPrepocetDane(params __Usual[] x)
    {
        var poz = x != null && x.Length >= 1 ? x[0] : __Usual._NIL;

        __Usual l_pocdni = (ObvaRo.RT.Functions.CToD(("31.12." + Global.Functions.G_ROK))
            - ObvaRo.RT.Functions.CToD(("01.01." + Global.Functions.G_ROK)))
            + 1;

        if (!oDCkorekcia.Value)
        {
            oDCSADZBA.Value = Global.Functions.G_A_PARAM1[(int)poz - 1];
            oDCFYZ_SADZBA.Value = Global.Functions.G_A_PARAM2[(int)poz - 1];

            if (__Usual.__InexactEquals(oDCDATUMDO.Value, (__Usual)__Date.NullDate()) && __Usual.__InexactEquals(oDCDATUMOD.Value, (__Usual)__Date.NullDate()))
            {
                oDCDNI.Value = (__Usual)(0);
            }
            else
            {
                oDCDNI.Value = (oDCDATUMDO.Value - oDCDATUMOD.Value) + 1;
            }
        }
        else
        {
            // Only the rates are unlocked; MA_DAT is rebuilt below from the user's corrected
            // SADZBA.
            oDCSADZBA.ReadOnly = false;
            oDCFYZ_SADZBA.ReadOnly = false;
        }

        if (__Usual.__InexactEquals(oDCDNI.Value, (__Usual)(366)))
        {
            oDCDNI.Value = (__Usual)(365);
        }

        if (__Usual.__InexactEquals(l_pocdni, (__Usual)(366)))
        {
            l_pocdni = (__Usual)(365);
        }

        if (!(!ObvaRo.RT.Functions.__StringEquals(ObvaRo.RT.Functions.SubStr(oDCdruh.Value, (__Usual)(1), (__Usual)(1)), "a") && !ObvaRo.RT.Functions.__StringEquals(ObvaRo.RT.Functions.SubStr(oDCdruh.Value, (__Usual)(1), (__Usual)(1)), "b")
                && !ObvaRo.RT.Functions.__StringEquals(ObvaRo.RT.Functions.SubStr(oDCdruh.Value, (__Usual)(1), (__Usual)(1)), "f") && !ObvaRo.RT.Functions.__StringEquals(ObvaRo.RT.Functions.SubStr(oDCdruh.Value, (__Usual)(1), (__Usual)(1)), "g"))
                || ObvaRo.RT.Functions.__StringEquals(ObvaRo.RT.Functions.SubStr(oDCdruh.Value, (__Usual)(1), (__Usual)(1)), "e"))
        {
            oDCMA_DAT.Value = ((oDCVYMERA.Value * oDCDNI.Value) * oDCSADZBA.Value);
            oDCFYZ_MA_DAT.Value = (__Usual)(0);
            oDCvymera1.Value = (__Usual)(0);
            oDCFYZ_SADZBA.Value = (__Usual)(0);
        }
        else if (!(!ObvaRo.RT.Functions.__StringEquals(ObvaRo.RT.Functions.SubStr(oDCdruh.Value, (__Usual)(1), (__Usual)(1)), "d") && !ObvaRo.RT.Functions.__StringEquals(ObvaRo.RT.Functions.SubStr(oDCdruh.Value, (__Usual)(1), (__Usual)(1)), "h")
            && !ObvaRo.RT.Functions.__StringEquals(ObvaRo.RT.Functions.SubStr(oDCdruh.Value, (__Usual)(1), (__Usual)(1)), "i") && !ObvaRo.RT.Functions.__StringEquals(ObvaRo.RT.Functions.SubStr(oDCdruh.Value, (__Usual)(1), (__Usual)(1)), "j") 
            && !ObvaRo.RT.Functions.__StringEquals(ObvaRo.RT.Functions.SubStr(oDCdruh.Value, (__Usual)(1), (__Usual)(1)), "k")) || ObvaRo.RT.Functions.__StringEquals(ObvaRo.RT.Functions.SubStr(oDCdruh.Value, (__Usual)(1), (__Usual)(1)), "c"))
        {
            // A zero area would zero the amount, so it is replaced by 1 and written back to the
            // control, leaving days × rate, e.g. 365 × 2 = 730.
            if (__Usual.__InexactEquals(oDCVYMERA.Value, (__Usual)(0)))
            {
                oDCVYMERA.Value = (__Usual)(1);
            }
            oDCMA_DAT.Value = ((oDCDNI.Value * oDCSADZBA.Value) * oDCVYMERA.Value);
            oDCFYZ_MA_DAT.Value = (__Usual)(0);
            oDCvymera1.Value = (__Usual)(0);
            oDCFYZ_SADZBA.Value = (__Usual)(0);
        }
        else
        {
            UtilityFunctions.Functions.OZT((__Usual)("Druh=") + oDCdruh.Value, (__Usual)("Neznámy druh"));
            return (__Usual)(-1);
        }
        // EuroOdsekni is applied once here, after either branch and before the relief is taken.
        oDCMA_DAT.Value = UtilityFunctions.Functions.EuroOdsekni(oDCMA_DAT.Value);
        if ((__Usual)(oDCperc.Value > (__Usual)(0)))
        {
            oDCulava.Value = (__Usual)(((oDCMA_DAT.Value + oDCFYZ_MA_DAT.Value) / (__Usual)(100)) * oDCperc.Value);
        }
        oDCP_DAN.Value = oDCMA_DAT.Value + oDCFYZ_MA_DAT.Value;
        oDCP_DAN.Value = UtilityFunctions.Functions.EuroOdsekni(oDCP_DAN.Value - oDCulava.Value);

        // Fines are not included in this variant: spolu is just the outstanding charge, and
        // zvyspok keeps its previous value.
        oDCzvysp_dan.Value = oDCP_DAN.Value - oDCuhrp_dan.Value;

        oDCspolu.Value = oDCzvysp_dan.Value;
        oDCspolu.Value = UtilityFunctions.Functions.EuroOdsekni(oDCspolu.Value);

        return oDCP_DAN.Value;
    }
}
