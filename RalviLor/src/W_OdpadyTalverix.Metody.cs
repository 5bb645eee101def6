using System.Linq;
using ObvaRo;
using VO;
using static Global.Functions;
using RT = ObvaRo.RT.Functions;
using Core = ObvaRo.Core.Functions;
using Util = UtilityFunctions.Functions;

public partial class W_OdpadyTalverix : DataWindow
{
    /// <summary>
    /// Saves the form into the row of pServer (default: the browse window's server) found by its tmst; when the form was
    /// changed and the tax differs, journals "U" with the new and the old tax. Commits; false (rolled back) on an error.
    /// </summary>
    public virtual __Usual UpdOdpady(params __Usual[] x)
    {
        object oServer = __Usual.ToObject(x.Length > 0 && !x[0].IsNil ? x[0] : RT.IVarGet(oAktBrowser, "server"));
        var aPolia = new (string, Control)[] { ("rodcis", oDCRODCIS), ("priezvisko", oDCPRIEZVISKO), ("ks", oDCKS), ("prav", oDCPrav), ("ulica", oDCulica),
            ("supcis", oDCsupcis), ("cbytu", oDCcbytu), ("rodcis1", oDCrodcis1), ("datvyst", oDCDATVYST), ("od1", oDCod1), ("do1", oDCdo1), ("typ_odpad", oDCtyp_odpad),
            ("druh", oDCdruh), ("pocet", oDCpocet), ("lozkokap", oDClozkokap), ("mnozstvo", oDCmnozstvo), ("stolicky", oDCstolicky), ("sadzba", oDCsadzba),
            ("p_dan", oDCP_DAN), ("uhrp_dan", oDCuhrp_dan), ("zvysp_dan", oDCzvysp_dan), ("pokuty", oDCpokuty), ("uhrpok", oDCuhrpok), ("zvyspok", oDCzvyspok),
            ("spolu", oDCspolu), ("sadzba1", oDCsadzba1), ("poceta", oDCpoceta), ("pocetb", oDCpocetb), ("povpopl", oDCpovpopl), ("ulava", oDCulava),
            ("poplnadoba", oDCpoplnadoba), ("popluloz", oDCpopluloz), ("poplatok", oDCpoplatok), ("datstorno", oDCdatstorno), ("pozn", oDCPOZN),
            ("druhnadoby", oDCdruhnadoby), ("korekcia", oDCkorekcia) };
        // Flags as .T./.F., the text columns as typed, the others as numbers.
        string[] aText = { "priezvisko", "ks", "ulica", "supcis", "cbytu", "datvyst", "od1", "do1", "typ_odpad", "druh", "datstorno", "pozn", "druhnadoby" };
        object Hodnota(string cPole, Control oCtl) => oCtl is CheckBox ? ((bool)oCtl.Value ? ".T." : ".F.")
            : aText.Contains(cPole) ? Core.AllTrim(((TextControl)oCtl).CurrentText) : (object)(double)RT.Val(((TextControl)oCtl).CurrentText);
        __Usual cTmst = RT.IVarGet(oServer, "tmst"), nStara = RT.IVarGet(oServer, "p_dan");
        bool lDanChg = !(nStara == oDCP_DAN.Value);
        if (!RalviLor.Functions.VykonajSQL("update " + G_FORMAT[0] + " set " + string.Join(",", aPolia.Select((p, i) => p.Item1 + "=@p" + (i + 1))) + " where tmst=@p0",
            new object[] { Core.AllTrim(cTmst) }.Concat(aPolia.Select(p => Hodnota(p.Item1, p.Item2))).ToArray()))
        {
            RT.Send(Owner, "Rollback");
            return false;
        }
        if (BolaZmena)
        {
            if (lDanChg) RT.Send(Owner, "P_Zurnal", cTmst, CCODE, oDCRODCIS.Value, "U", "M", "odpady", oDCP_DAN.Value, __Usual._NIL, nStara);
            BolaZmena = false;
        }
        RT.Send(Owner, "Commit");
        return true;
    }

    /// <summary>Opens the current record in the edit form.</summary>
    public virtual __Usual Rôzne_Oprava(params __Usual[] x)
    {
        if ((bool)RT.IVarGet(__Usual.ToObject(Server), "EOF"))
        {
            Util.OZT("Oznam", "Prázdny výber");
            return __Usual._NIL;
        }
        var oOkno = new W_OdpadyTalverix(Owner, __Usual._NIL, __Usual._NIL, this);
        RT.IVarPut(oOkno, "Size", G_POPL_SIZE);
        RT.IVarPut(oOkno, "Origin", new Point(1, 1));
        oOkno.EnableOdpady();
        oOkno.Show();
        oOkno.StavRiadok(this);
        return __Usual._NIL;
    }

    /// <summary>Recalculates the selection's fees and saves them (CelkPrepocet), then shows the selection again.</summary>
    public virtual __Usual Užívateľ__1(params __Usual[] x)
    {
        CelkPrepocet(RT.IVarGet(__Usual.ToObject(Server), "SQLString"));
        Util.SP4_ReOpenPoplatokOkno(__Usual._NIL, __Usual._NIL, __Usual._NIL, __Usual._NIL, __Usual._NIL, this);
        return __Usual._NIL;
    }

    /// <summary>As Užívateľ__1, checking only.</summary>
    public virtual __Usual Užívateľ__2(params __Usual[] x)
    {
        CelkPrepocet(RT.IVarGet(__Usual.ToObject(Server), "SQLString"), true);
        Util.SP4_ReOpenPoplatokOkno(__Usual._NIL, __Usual._NIL, __Usual._NIL, __Usual._NIL, __Usual._NIL, this);
        return __Usual._NIL;
    }
}
