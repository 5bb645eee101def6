/*
 * Event handlers for a data window bound to a record server. They open a payments dialog,
 * recompute a tax line from the form's controls, switch between form and browse views, move the
 * record pointer and open info and journal windows. The two recalculation methods read and write
 * the same controls. They pick a rate from the first letter of the "druh" control and the day
 * count, then chain amount, discount, tax and outstanding balances. The navigation methods call
 * StavRiadok after each pointer move. Most methods return the window itself.
 */
using ObvaRo;
using ObvaRo.Internal;
using ObvaRo.RT;
using VO;

public partial class W_Verej : DataWindow
{
    [ClipperCallingConvention(new string[] { })]
    public virtual __Usual Užívateľ__6([System.Runtime.CompilerServices.CompilerGenerated] params __Usual[] x)
    {
        // The dialog is given this window as its argument. It is filled with both "rodcis" fields
        // of the current server record before it is shown, so that NaplnView runs before show.
        __Usual oDlgUhrady = new DlgUhrady(new __Usual[] { this });
        __Usual[] naplnArgs = new __Usual[] { ObvaRo.RT.Functions.IVarGet(__Usual.ToObject(Server), "rodcis"), ObvaRo.RT.Functions.IVarGet(__Usual.ToObject(Server), "rodcis1") };
        ObvaRo.RT.Functions.__InternalSend(oDlgUhrady, "NaplnView", naplnArgs);
        ObvaRo.RT.Functions.__InternalSend(oDlgUhrady, "show", new __Usual[] { });
        __Usual result;
        result = default(__Usual);
        return result;
    }

    [ClipperCallingConvention(new string[] { })]
    public virtual __Usual Užívateľ__7([System.Runtime.CompilerServices.CompilerGenerated] params __Usual[] x)
    {
        // Passes the current value of the RODCIS control, not a server field, so an unsaved edit
        // in the control is what gets used.
        PoplZmenaVlastnika(new __Usual[] { oDCRODCIS.Value });

        return __Usual._NIL;
    }

    [ClipperCallingConvention(new [] {"poz"})]
    public virtual __Usual ObrovelPrepocetDane(params __Usual[] x)
    {
        int argCount = x != null ? x.Length : 0;
        // The "poz" argument is read, or NIL when none is passed, but the calculation below never
        // reads it.
        __Usual poz = (argCount >= 1 ? x[0] : __Usual._NIL);

        // Without manual correction the rate is reset to G_PARAM1 and the day count is derived,
        // which overwrites whatever was typed into those controls.
        if ((bool)oDCkorekcia.Value == false)
        {
            oDCSADZBA.Value = Global.Functions.G_PARAM1;
            if (__Usual.__InexactEquals(oDCDATUMDO.Value, __Date.NullDate()) && __Usual.__InexactEquals(oDCDATUMOD.Value, __Date.NullDate()))
            {
                oDCDNI.Value = 0;
            }
            else
            {
                // The day count includes both ends. For example, a period from the 1st to the 10th
                // of a month gives 10 - 1 + 1 = 10 days.
                oDCDNI.Value = oDCDATUMDO.Value - oDCDATUMOD.Value + 1;
            }
        }

        // In correction mode the user may edit rate and days by hand. Otherwise both fields are
        // locked so the derived values cannot be changed.
        if ((bool)oDCkorekcia.Value == false)
        {
            oDCSADZBA.ReadOnly = true;
            oDCDNI.ReadOnly = true;
        }
        else
        {
            oDCSADZBA.ReadOnly = false;
            oDCDNI.ReadOnly = false;
        }

        // Only the first character of "druh" selects the rate rule. A value that matches none of
        // the branches keeps the rate already set.
        if (ObvaRo.RT.Functions.SubStr(oDCdruh.Value, 1, 1) == "a")
        {
            if ((bool)oDCkorekcia.Value == false && (bool)oDCprav.Value == true)
            {
                oDCSADZBA.Value = Global.Functions.G_PARAM2;
            }

        }
        else if (ObvaRo.RT.Functions.SubStr(oDCdruh.Value, 1, 1) == "b")
        {
            if ((bool)oDCkorekcia.Value == false)
            {
                // The thresholds are checked in order. For example, 89 days gives G_PARAM1, 90 to
                // 179 days give G_PARAM2, and 180 or more give G_OBYV.
                if (oDCDNI.Value < 90)
                {
                    oDCSADZBA.Value = Global.Functions.G_PARAM1;
                }
                else if (oDCDNI.Value >= 90 && oDCDNI.Value < 180)
                {
                    oDCSADZBA.Value = Global.Functions.G_PARAM2;
                }
                else if (oDCDNI.Value >= 180)
                {
                    oDCSADZBA.Value = Global.Functions.G_OBYV;
                }
            }

        }
        else if (__Usual.__InexactEquals(oDCdruh.Value, "c"))
        {
            if (oDCDNI.Value > 3)
            {
                UtilityFunctions.Functions.OZT(new __Usual[] { "Oznam", "Poeet dní nie je menší ako 3" });
                // Returns -1 before any amounts are computed, so every total control keeps its
                // previous value.
                return (-1);
            }

        }
        else if (ObvaRo.RT.Functions.SubStr(oDCdruh.Value, 1, 1) == "g")
        {
            // Here the rate override applies even in correction mode, because only the "prav" flag
            // is tested.
            if ((bool)oDCprav.Value == true)
            {
                oDCSADZBA.Value = Global.Functions.G_PARAM2;
            }
        }

        // Amount = area × days × rate, passed through EuroOdsekni. For example, 100 × 10 × 0.2
        // gives 200 before rounding.
        oDCMA_DAT.Value = UtilityFunctions.Functions.EuroOdsekni(oDCVYMERA.Value * oDCDNI.Value * oDCSADZBA.Value);

        // If the percentage is zero or less, the discount control is not cleared, and the value it
        // already holds is still subtracted below.
        if (oDCperc.Value > 0)
        {
            // For example, an amount of 200 with 10 percent gives 200 / 100 × 10 = 20.
            oDCulava.Value = oDCMA_DAT.Value / 100 * oDCperc.Value;
        }

        oDCP_DAN.Value = UtilityFunctions.Functions.EuroOdsekni(oDCMA_DAT.Value - oDCulava.Value);
        // The outstanding tax and the outstanding penalties are each the assessed value minus what
        // has already been paid. Their rounded sum goes to "spolu".
        oDCzvysp_dan.Value = oDCP_DAN.Value - oDCuhrp_dan.Value;
        oDCzvyspok.Value = oDCPokuty.Value - oDCuhrpok.Value;
        oDCspolu.Value = UtilityFunctions.Functions.EuroOdsekni(oDCzvysp_dan.Value + oDCzvyspok.Value);

        // Returns the tax after the discount, or -1 from the "c" branch.
        return oDCP_DAN.Value;
    }

    [ClipperCallingConvention(new [] {"poz"})]
    public virtual __Usual SopornaPrepocetDane(params __Usual[] x)
    {
        int argCount = x != null ? x.Length : 0;
        __Usual poz = (argCount >= 1 ? x[0] : __Usual._NIL);

        if ((bool)oDCkorekcia.Value == false)
        {
            oDCSADZBA.Value = Global.Functions.G_PARAM1;
            if (__Usual.__InexactEquals(oDCDATUMDO.Value, __Date.NullDate()) && __Usual.__InexactEquals(oDCDATUMOD.Value, __Date.NullDate()))
            {
                oDCDNI.Value = 0;
            }
            else
            {
                oDCDNI.Value = oDCDATUMDO.Value - oDCDATUMOD.Value + 1;
            }
        }

        if ((bool)oDCkorekcia.Value == false)
        {
            oDCSADZBA.ReadOnly = true;
            oDCDNI.ReadOnly = true;
        }
        else
        {
            oDCSADZBA.ReadOnly = false;
            oDCDNI.ReadOnly = false;
        }

        if (ObvaRo.RT.Functions.SubStr(oDCdruh.Value, 1, 1) == "a")
        {
            if ((bool)oDCkorekcia.Value == false && (bool)oDCprav.Value == true)
            {
                oDCSADZBA.Value = Global.Functions.G_PARAM2;
            }

        }
        else if (ObvaRo.RT.Functions.SubStr(oDCdruh.Value, 1, 1) == "b")
        {
            if ((bool)oDCkorekcia.Value == false)
            {
                if (oDCDNI.Value < 90)
                {
                    oDCSADZBA.Value = Global.Functions.G_PARAM1;
                }
                else if (oDCDNI.Value >= 90 && oDCDNI.Value < 180)
                {
                    oDCSADZBA.Value = Global.Functions.G_PARAM2;
                }
                else if (oDCDNI.Value >= 180)
                {
                    oDCSADZBA.Value = Global.Functions.G_OBYV;
                }
            }

        }
        else if (__Usual.__InexactEquals(oDCdruh.Value, "c"))
        {
            if (oDCDNI.Value > 3)
            {
                UtilityFunctions.Functions.OZT(new __Usual[] { "Oznam", "Počet dní nie je menší ako 3" });
                return (-1);
            }

        }
        else if (ObvaRo.RT.Functions.SubStr(oDCdruh.Value, 1, 1) == "g")
        {
            if ((bool)oDCprav.Value == true)
            {
                oDCSADZBA.Value = Global.Functions.G_PARAM2;
            }
        }

        oDCMA_DAT.Value = UtilityFunctions.Functions.EuroOdsekni(oDCVYMERA.Value * oDCDNI.Value * oDCSADZBA.Value);

        if (oDCperc.Value > 0)
        {
            oDCulava.Value = oDCMA_DAT.Value / 100 * oDCperc.Value;
        }

        oDCP_DAN.Value = UtilityFunctions.Functions.EuroOdsekni(oDCMA_DAT.Value - oDCulava.Value);
        oDCzvysp_dan.Value = oDCP_DAN.Value - oDCuhrp_dan.Value;
        oDCzvyspok.Value = oDCPokuty.Value - oDCuhrpok.Value;
        oDCspolu.Value = UtilityFunctions.Functions.EuroOdsekni(oDCzvysp_dan.Value + oDCzvyspok.Value);

        return oDCP_DAN.Value;
    }

    [ClipperCallingConvention(new [] {"oMouseEvent"})]
    public override __Usual MouseButtonDoubleClick(params __Usual[] x)
    {
        int pCount = x != null ? x.Length : 0;
        __Usual oMouseEvent = (pCount >= 1 ? x[0] : __Usual._NIL);

        // The current view is captured before any switch, so one double-click toggles the view
        // once.
        bool isBrowseView = (__Symbol)CurrentView == FormSymbols._browseview;

        // Double-click switching is turned off whenever the caption contains "oprava".
        if (ObvaRo.Core.Functions.At("oprava", (string)Caption) < 1)
        {
            // Form view switches to browse, and browse view switches to form.
            if (!isBrowseView)
            {
                Rôzne_Riadok();
            }
            else
            {
                Rôzne_Obraz();
            }
        }

        __Usual result = this;
        return result;
    }

    [ClipperCallingConvention(new string[] { })]
    public virtual __Usual Rôzne_Obraz([System.Runtime.CompilerServices.CompilerGenerated] params __Usual[] x)
    {
        ViewAs(FormSymbols._formview);
        __Usual result = this;
        return result;
    }

    [ClipperCallingConvention(new string[] { })]
    public virtual __Usual Rôzne_Riadok([System.Runtime.CompilerServices.CompilerGenerated] params __Usual[] x)
    {
        // The shared info window is hidden only when the G_DANZNEHN flag is set, before the browse
        // view is shown.
        if (Global.Functions.G_DANZNEHN)
        {
            ObvaRo.RT.Functions.__InternalSend(Global.Functions.oInfoKataster, "hide", new __Usual[] { });
        }

        ViewAs(FormSymbols._browseview);
        __Usual result = this;
        return result;
    }

    [ClipperCallingConvention(new string[] { })]
    public virtual __Usual Rôzne_Späť([System.Runtime.CompilerServices.CompilerGenerated] params __Usual[] x)
    {
        // At record 1 there is no step back, but StavRiadok and the focus handling still run.
        if (!__Usual.__InexactEquals(ObvaRo.RT.Functions.IVarGet(__Usual.ToObject(Server), "RECNO"), 1))
        {
            ObvaRo.RT.Functions.__InternalSend(Server, "Skip", new __Usual[] { -1 });
        }

        StavRiadok();
        // Focus goes back to the browser only in browse view, so keyboard navigation continues
        // there.
        if ((__Symbol)CurrentView == FormSymbols._browseview)
        {
            ObvaRo.RT.Functions.__InternalSend(Browser, "SetFocus", new __Usual[] { });
        }

        __Usual result = this;
        return result;
    }

    [ClipperCallingConvention(new string[] { })]
    public virtual __Usual Rôzne_Začiatok_súboru([System.Runtime.CompilerServices.CompilerGenerated] params __Usual[] x)
    {
        ObvaRo.RT.Functions.__InternalSend(Server, "GoTop", new __Usual[] { });
        StavRiadok();
        __Usual result = this;
        return result;
    }

    [ClipperCallingConvention(new string[] { })]
    public virtual __Usual Rôzne_Koniec_súboru([System.Runtime.CompilerServices.CompilerGenerated] params __Usual[] x)
    {
        ObvaRo.RT.Functions.__InternalSend(Server, "GoBottom", new __Usual[] { });
        StavRiadok();
        __Usual result = this;
        return result;
    }

    [ClipperCallingConvention(new string[] { })]
    public virtual __Usual Rôzne_Dopredu([System.Runtime.CompilerServices.CompilerGenerated] params __Usual[] x)
    {
        __Usual result;
        // On the last record, judged by recno equal to RECCOUNT, the method returns without moving
        // and without calling StavRiadok.
        if (__Usual.__InexactEquals(ObvaRo.RT.Functions.IVarGet(__Usual.ToObject(Server), "recno"), ObvaRo.RT.Functions.IVarGet(__Usual.ToObject(Server), "RECCOUNT")))
        {
            result = this;
        }
        else
        {
            ObvaRo.RT.Functions.__InternalSend(Server, "Skip", new __Usual[] { });
            StavRiadok();
            if ((__Symbol)CurrentView == FormSymbols._browseview)
            {
                ObvaRo.RT.Functions.__InternalSend(Browser, "SetFocus", new __Usual[] { });
            }

            result = this;
        }

        return result;
    }

    [ClipperCallingConvention(new string[] { })]
    public virtual __Usual Rôzne_Info([System.Runtime.CompilerServices.CompilerGenerated] params __Usual[] x)
    {
        // The last argument depends on the view: in browse view it is the name of the browser's
        // current column, otherwise the global pFokusMenoDBFPrem.
        UtilityFunctions.Functions.InfoSQL(new __Usual[] { this, Global.Functions.oShellOkno, __Usual._NIL, (__Symbol)CurrentView == FormSymbols._browseview ? ObvaRo.RT.Functions.IVarGet(__Usual.ToObject(ObvaRo.RT.Functions.IVarGet(__Usual.ToObject(Browser), "CurrentColumn")), "Name") : (__Usual)Global.Functions.pFokusMenoDBFPrem });
        __Usual result = this;
        return result;
    }

    [ClipperCallingConvention(new string[] { })]
    public virtual __Usual Rôzne_Žurnál_práce([System.Runtime.CompilerServices.CompilerGenerated] params __Usual[] x)
    {
        // The server name is compared case-insensitively with G_DBUHRADY. That table passes its
        // "id" field to the journal, and any other table passes its "tmst" field.
        if (ObvaRo.RT.Functions.__StringEquals(ObvaRo.Core.Functions.Lower((string)ObvaRo.RT.Functions.IVarGet(__Usual.ToObject(Server), "name")), ObvaRo.Core.Functions.Lower(Global.Functions.G_DBUHRADY)))
        {
            // The journal is opened through the method of the same name on the global oEvidOkno
            // window, not on this window.
            ObvaRo.RT.Functions.__InternalSend(Global.Functions.oEvidOkno, "Rôzne_Žurnál_práce", new __Usual[] { ObvaRo.RT.Functions.IVarGet(__Usual.ToObject(Server), "id") });
        }
        else
        {
            ObvaRo.RT.Functions.__InternalSend(Global.Functions.oEvidOkno, "Rôzne_Žurnál_práce", new __Usual[] { ObvaRo.RT.Functions.IVarGet(__Usual.ToObject(Server), "tmst") });
        }

        __Usual result = __Usual._NIL;
        return result;
    }
}
