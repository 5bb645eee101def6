/*
 * Handles the edit form for a public-space fee record. PostInit puts the window into edit mode
 * when a browser is passed as the fourth argument. PreValidate then recalculates the tax through
 * PrepocetDane on every validation and sets BolaZmena. PrepocetDane keeps the druh and popis
 * fields in step using the global lookup arrays, then runs the calculation chosen by G_VERSION. OK
 * rejects dates before 1900, saves and reopens the fee window on the same record; Opustiť asks
 * before discarding edits. The routines share oAktBrowser, BolaZmena and the last matched
 * P_DRUH/P_POPIS pair.
 */
using System;
using System.Linq;
using ObvaRo;
using ObvaRo.RT;
using VO;
using RT = ObvaRo.RT.Functions;
using Core = ObvaRo.Core.Functions;
#pragma warning disable 1591
#pragma warning disable 8981
#pragma warning disable 9008
#pragma warning disable 9009

public partial class W_Verej : DataWindow
{

    /// <summary>
    /// The record number is read from the browser's server first, because the window is closed
    /// before SP4_ReOpenPoplatokOkno needs it to return to the same row.
    /// </summary>
    [ObvaRo.Internal.ClipperCallingConvention(new string[] { })]
    public override __Usual OK(params __Usual[] args)
    {
        __Usual an = RT.IVarGet(__Usual.ToObject(RT.IVarGet(oAktBrowser, "server")), "RECNO");
        RT.Send(new __Usual(Global.Functions.oHodinyOkno), "Info", "OK", RT.IVarGet(__Usual.ToObject(RT.IVarGet(oAktBrowser, "server")), "Name"));
        // An empty date is allowed, but a filled date before 01.01.1900 hides the busy window,
        // shows the bad date and returns without saving; the four checks below repeat this for the
        // other date fields.
        if (oDCDATUMOD.Value != (__Usual)RT.CToD("") && (__Date)oDCDATUMOD.Value < RT.CToD("01.01.1900"))
        {
            RT.Send(new __Usual(Global.Functions.oHodinyOkno), "hide");
            UtilityFunctions.Functions.OZT(RT.DToC((__Date)oDCDATUMOD.Value), "Nesprávny dátum");
            return __Usual._NIL;
        }
        if (oDCDATUMDO.Value != (__Usual)RT.CToD("") && (__Date)oDCDATUMDO.Value < RT.CToD("01.01.1900"))
        {
            RT.Send(new __Usual(Global.Functions.oHodinyOkno), "hide");
            UtilityFunctions.Functions.OZT(RT.DToC((__Date)oDCDATUMDO.Value), "Nesprávny dátum");
            return __Usual._NIL;
        }
        if (oDCDAT_ROZ.Value != (__Usual)RT.CToD("") && (__Date)oDCDAT_ROZ.Value < RT.CToD("01.01.1900"))
        {
            RT.Send(new __Usual(Global.Functions.oHodinyOkno), "hide");
            UtilityFunctions.Functions.OZT(RT.DToC((__Date)oDCDAT_ROZ.Value), "Nesprávny dátum");
            return __Usual._NIL;
        }
        if (oDCziadost.Value != (__Usual)RT.CToD("") && (__Date)oDCziadost.Value < RT.CToD("01.01.1900"))
        {
            RT.Send(new __Usual(Global.Functions.oHodinyOkno), "hide");
            UtilityFunctions.Functions.OZT(RT.DToC((__Date)oDCziadost.Value), "Nesprávny dátum");
            return __Usual._NIL;
        }
        if (oDCsplatnost.Value != (__Usual)RT.CToD("") && (__Date)oDCsplatnost.Value < RT.CToD("01.01.1900"))
        {
            RT.Send(new __Usual(Global.Functions.oHodinyOkno), "hide");
            UtilityFunctions.Functions.OZT(RT.DToC((__Date)oDCsplatnost.Value), "Nesprávny dátum");
            return __Usual._NIL;
        }
        // Saving comes first, and only then is the busy window hidden, the change flag cleared and
        // the window closed, so an early return above leaves the form open for correction.
        this.UpdVerej();
        RT.Send(new __Usual(Global.Functions.oHodinyOkno), "hide");
        BolaZmena = false;
        this.EndWindow();
        // The reopened fee window also receives the person identifiers and the computed tax from
        // this form.
        UtilityFunctions.Functions.SP4_ReOpenPoplatokOkno(an, __Usual._NIL, oDCRODCIS.Value, oDCrodcis1.Value, oDCP_DAN.Value, new __Usual(oAktBrowser));
        return __Usual._NIL;
    }

    /// <summary>
    /// With unsaved edits the user must confirm: Yes rolls back the owner's changes and closes the
    /// window, while No returns at once and keeps the form open.
    /// </summary>
    [ObvaRo.Internal.ClipperCallingConvention(new string[] { })]
    public virtual __Usual Opustiť(params __Usual[] args)
    {
        TextBox oBox;
        __Usual an = RT.IVarGet(__Usual.ToObject(RT.IVarGet(oAktBrowser, "server")), "RECNO");
        if (BolaZmena)
        {
            oBox = new TextBox(this.Owner, "Varovanie", "Chceš skutočne návrat bez zápisu ?");
            oBox.Type = VO.TextBox.BUTTONYESNO + VO.TextBox.BOXICONQUESTIONMARK;
            if (oBox.Show() == VO.TextBox.BOXREPLYYES)
            {
                RT.Send(this.Owner, "Rollback");
            }
            else
            {
                return __Usual._NIL;
            }
        }
        this.EndWindow(true);
        // Unlike OK, only the record number is passed back, so the fee window reopens without
        // values from this form.
        UtilityFunctions.Functions.SP4_ReOpenPoplatokOkno(an, __Usual._NIL, __Usual._NIL, __Usual._NIL, __Usual._NIL, new __Usual(oAktBrowser));
        return __Usual._NIL;
    }

    /// <summary>
    /// A non-NIL uExtra means edit mode, and the browser passed in becomes oAktBrowser, which OK
    /// and Opustiť use later.
    /// </summary>
    [ObvaRo.Internal.ClipperCallingConvention(new string[] { "oWindow", "iCtlID", "oServer", "uExtra" })]
    public override __Usual PostInit(params __Usual[] args)
    {
        __Usual uExtra = args != null && args.Length >= 4 ? args[3] : __Usual._NIL;
        if (!RT.IsNil(uExtra))
        {
            this.Background = new __Usual(new Brush(new __Usual(new Color(190, 190, 190))));
            oAktBrowser = __Usual.ToObject(uExtra);
            this.ViewAs(FormSymbols._formview);
            this.Menu = new __Usual(new PaymentMenu());
            // PreValidate compares against this exact caption, so changing it here would turn off
            // automatic recalculation.
            this.Caption = "[Verejné-oprava]";
            this.NaplnVerej();
            // When the correction flag is set, both rate fields stay editable, so the user's own
            // rates are used instead of the table values.
            if ((bool)oDCkorekcia.Value)
            {
                oDCSADZBA.ReadOnly = false;
                oDCFYZ_SADZBA.ReadOnly = false;
            }
        }
        else
        {
            // Without an extra argument the window is used as a plain browse view with the update
            // menu.
            RT.Send(Browser, "SetStandardStyle", 0);
            this.Menu = new __Usual(new Z_UPDATEMENU());
        }
        return __Usual._NIL;
    }

    /// <summary>
    /// P_DRUH and P_POPIS hold the last matched pair, which shows which field the user changed. A
    /// new druh is looked up in G_A_DRUH and fills popis. A new popis is looked up in G_A_POPIS and
    /// fills druh. AScan is 1-based, so position 3 reads element 2.
    /// </summary>
    [ObvaRo.Internal.ClipperCallingConvention(new string[] { })]
    public virtual __Usual PrepocetDane(params __Usual[] args)
    {
        __Float nDan = default;
        int tnPoz;

        if (P_DRUH != Core.AllTrim((string)oDCdruh.Value))
        {
            tnPoz = (int)RT.AScan(Global.Functions.G_A_DRUH, Core.AllTrim((string)oDCdruh.Value));

            if (tnPoz != 0)
            {
                oDCpopis.Value = Global.Functions.G_A_POPIS[tnPoz - 1];
            }
        }
        else if (P_POPIS != Core.AllTrim((string)oDCpopis.Value))
        {
            tnPoz = (int)RT.AScan(Global.Functions.G_A_POPIS, Core.AllTrim((string)oDCpopis.Value));

            if (tnPoz != 0)
            {
                oDCdruh.Value = Global.Functions.G_A_DRUH[tnPoz - 1];
            }
        }
        else
        {
            tnPoz = (int)RT.AScan(Global.Functions.G_A_POPIS, Core.AllTrim((string)oDCpopis.Value));
        }

        // A lookup that finds nothing reports the pair and returns 0 before any calculation or
        // field update.
        if (tnPoz == 0)
        {
            UtilityFunctions.Functions.OZT("Chyba", oDCdruh.Value + " " + oDCpopis.Value + " sa nenašiel v KOEF");
            return 0;
        }

        // The matched pair is stored trimmed, so the next call compares the fields against the
        // values actually shown.
        P_DRUH = Core.AllTrim((string)Global.Functions.G_A_DRUH[tnPoz - 1]);
        P_POPIS = Core.AllTrim((string)Global.Functions.G_A_POPIS[tnPoz - 1]);

        // G_VERSION picks the calculation; Šoporňa and Váhovce share one routine. An unlisted
        // version only shows a message, and the method returns nDan still at its default value.
        if (RT.__StringEquals(Global.Functions.G_VERSION, "Obreren"))
            nDan = (__Float)this.ObrerenPrepocetDane(tnPoz);
        else if (RT.__StringEquals(Global.Functions.G_VERSION, "Jakubov"))
            nDan = (__Float)this.JakubovPrepocetDane(tnPoz);
        else if (RT.__StringEquals(Global.Functions.G_VERSION, "Stupava"))
            nDan = (__Float)this.StupavaPrepocetDane(tnPoz);
        else if (RT.__StringEquals(Global.Functions.G_VERSION, "Rohožník"))
            nDan = (__Float)this.RohoznikPrepocetDane(tnPoz);
        else if (RT.__StringEquals(Global.Functions.G_VERSION, "Sylanix"))
            nDan = (__Float)this.SylanixPrepocetDane(tnPoz);
        else if (RT.__StringEquals(Global.Functions.G_VERSION, "Senec"))
            nDan = (__Float)this.SenecPrepocetDane(tnPoz);
        else if (RT.__StringEquals(Global.Functions.G_VERSION, "Dunajská Streda"))
            nDan = (__Float)this.DSPrepocetDane(tnPoz);
        else if (RT.__StringEquals(Global.Functions.G_VERSION, "Šoporňa"))
            nDan = (__Float)this.SopornaPrepocetDane(tnPoz);
        else if (RT.__StringEquals(Global.Functions.G_VERSION, "Váhovce"))
            nDan = (__Float)this.SopornaPrepocetDane(tnPoz);
        else if (RT.__StringEquals(Global.Functions.G_VERSION, "Nová Dedinka"))
            nDan = (__Float)this.NovaDedinkaPrepocetDane(tnPoz);
        else if (RT.__StringEquals(Global.Functions.G_VERSION, "Častá"))
            nDan = (__Float)this.TalverixPrepocetDane(tnPoz);
        else
            UtilityFunctions.Functions.OZT(Global.Functions.G_VERSION, "Vezia nebola zaradená do PrepocetDane a Kontrola");

        return nDan;
    }

    /// <summary>
    /// In edit mode every validation recalculates and marks the record as changed, so Opustiť will
    /// then ask for confirmation.
    /// </summary>
    [ObvaRo.Internal.ClipperCallingConvention(new string[] { })]
    public override __Usual PreValidate(params __Usual[] args)
    {
        base.PreValidate();

        if (__Usual.__InexactEquals(this.Caption, "[Verejné-oprava]"))
        {
            this.PrepocetDane();
            BolaZmena = true;
        }
        return __Usual._NIL;
    }

    /// <summary>
    /// poz is the 1-based position from PrepocetDane into the global parameter arrays.
    /// </summary>
    [ObvaRo.Internal.ClipperCallingConvention(new string[] { "poz" })]
    public virtual __Usual RohoznikPrepocetDane(params __Usual[] args)
    {
        __Usual poz = args != null && args.Length >= 1 ? args[0] : __Usual._NIL;
        __Usual pokuta;
        string ocislo = "";
        string cze = "";
        SQLSelect sql2;

        // pokuta is the day count of the year G_ROK, inclusive of both ends: 365, or 366 in a leap
        // year.
        pokuta = (RT.CToD("31.12." + Global.Functions.G_ROK) - RT.CToD("01.01." + Global.Functions.G_ROK)) + 1;
        // Without correction, rates come from the table, and DNI is the inclusive span, so 01.03
        // to 31.03 gives 31; when both dates are empty DNI is 0.
        if ((bool)!this.oDCkorekcia.Value)
        {
            this.oDCSADZBA.Value = Global.Functions.G_A_PARAM1[(int)poz - 1];
            this.oDCFYZ_SADZBA.Value = Global.Functions.G_A_PARAM2[(int)poz - 1];
            if (this.oDCDATUMDO.Value == (__Usual)RT.CToD("") && this.oDCDATUMOD.Value == (__Usual)RT.CToD(""))
            {
                this.oDCDNI.Value = 0;
            }
            else
            {
                this.oDCDNI.Value = this.oDCDATUMDO.Value - this.oDCDATUMOD.Value + 1;
            }
        }
        else
        {
            this.oDCSADZBA.ReadOnly = false;
            this.oDCFYZ_SADZBA.ReadOnly = false;
        }
        // A full leap year of 366 days is charged as 365.
        if (this.oDCDNI.Value == 366) { this.oDCDNI.Value = 365; }
        if (pokuta == 366) { pokuta = 365; }

        // The first letter of druh picks the formula. For a and d it is area × days × rate, for
        // example 10 × 31 × 0.05 = 15.5 before EuroOdsekni. For b and c the rate is a flat amount,
        // for e it is days × rate, and the unused inputs are zeroed.
        if (RT.SubStr(this.oDCdruh.Value, 1, 1) == "a" || RT.SubStr(this.oDCdruh.Value, 1, 1) == "d")
        {
            this.oDCMA_DAT.Value = UtilityFunctions.Functions.EuroOdsekni(this.oDCVYMERA.Value * this.oDCDNI.Value * this.oDCSADZBA.Value);
            this.oDCFYZ_MA_DAT.Value = 0;
            this.oDCvymera1.Value = 0;
            this.oDCFYZ_SADZBA.Value = 0;
        }
        else if (RT.SubStr(this.oDCdruh.Value, 1, 1) == "b" || RT.SubStr(this.oDCdruh.Value, 1, 1) == "c")
        {
            this.oDCMA_DAT.Value = UtilityFunctions.Functions.EuroOdsekni(this.oDCSADZBA.Value);
            this.oDCVYMERA.Value = 0;
            this.oDCFYZ_MA_DAT.Value = 0;
            this.oDCvymera1.Value = 0;
            this.oDCFYZ_SADZBA.Value = 0;
        }
        else if (RT.SubStr(this.oDCdruh.Value, 1, 1) == "e")
        {
            this.oDCMA_DAT.Value = UtilityFunctions.Functions.EuroOdsekni(this.oDCDNI.Value * this.oDCSADZBA.Value);
            this.oDCVYMERA.Value = 0;
            this.oDCFYZ_MA_DAT.Value = 0;
            this.oDCvymera1.Value = 0;
            this.oDCFYZ_SADZBA.Value = 0;
        }
        else
        {
            // An unknown first letter stops the calculation with -1 and leaves the totals
            // unchanged.
            UtilityFunctions.Functions.OZT("Druh=" + this.oDCdruh.Value, "Neznámy druh");
            return -1;
        }

        // rodcis goes into the SQL without quotes, so text that is not all digits is replaced by
        // the literal NULL; the KS value below is quoted with apostrophes doubled.
        string rodcisText = Core.AllTrim((string)this.oDCRODCIS.CurrentText);
        if (rodcisText != null && !rodcisText.All(char.IsDigit))
        {
            rodcisText = "NULL";
        }
        // Looks up penalty rows for the year condition, both person identifiers and the KS value.
        ocislo = "select * from pokuty where " + Global.Functions.G_RokPodmienka + " and rodcis=" + rodcisText;
        ocislo += " and rodcis1=" + Core.AllTrim(RT.Str(this.oDCrodcis1.Value));
        ocislo += " and " + Global.Functions.G_KSPodmienkaIbaKS + "='" + (Core.AllTrim((string)this.oDCKS.CurrentText) ?? "").Replace("'", "''") + "'";
        sql2 = new SQLSelect(ocislo, new __Usual(Global.Functions.oSpojenie1));
        sql2.Execute();
        // When the error check reports a failed select, the method returns false, skipping the
        // totals.
        if (!(bool)UtilityFunctions.Functions.ShowSelError_xide(false, false, new __Usual(sql2)))
        {
            return false;
        }
        else if (!(bool)sql2.BoF && !(bool)sql2.EoF)
        {
            // Only the first matching row's timestamp is taken.
            cze = (string)sql2.FIELDGET(FormSymbols._tmst);
        }
        sql2.Close();
        // When perc is positive, the relief is that percentage of both amounts, for example (100 +
        // 0) / 100 × 10 = 10; otherwise the existing relief value stays.
        if (this.oDCperc.Value > 0)
        {
            this.oDCulava.Value = (this.oDCMA_DAT.Value + this.oDCFYZ_MA_DAT.Value) / 100 * this.oDCperc.Value;
        }
        // The tax due is the total minus relief, and the remaining amounts subtract what has been
        // paid: for tax, for penalties, and their sum in spolu.
        this.oDCP_DAN.Value = UtilityFunctions.Functions.EuroOdsekni(this.oDCMA_DAT.Value + this.oDCFYZ_MA_DAT.Value - this.oDCulava.Value);
        this.oDCzvysp_dan.Value = this.oDCP_DAN.Value - this.oDCuhrp_dan.Value;
        this.oDCzvyspok.Value = this.oDCPokuty.Value - this.oDCuhrpok.Value;
        this.oDCspolu.Value = this.oDCzvysp_dan.Value + this.oDCzvyspok.Value;
        return oDCP_DAN.Value;
    }
}
