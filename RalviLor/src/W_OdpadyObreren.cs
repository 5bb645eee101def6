/*
 * Copies the record currently shown by the window's server into a new row with a fresh timestamp
 * and the next sub-number for the same payer, then reopens the window on the copy. In the
 * Ixtevik/VEREJDK setup, the source is instead the payer's row in the previous year's VEREJDK
 * table, and zero-valued rows with sub-number 0 are deleted first. The copy passes through a
 * scratch table named G_FORMAT[0] plus "_KOPIA" in four steps: select into, update, insert back,
 * drop. All statements run through Owner, and any failed step rolls back and returns NIL.
 * Double-clicks are routed to a row or view handler.
 */
using ObvaRo;
using CoreFunctions = ObvaRo.Core.Functions;
using Globals = Global.Functions;
using RtFunctions = ObvaRo.RT.Functions;
using Utility = UtilityFunctions.Functions;

public partial class W_OdpadyObreren : VO.DataWindow
{
    /// <summary>
    /// Returns NIL when the user declines or a statement fails, and returns this after reopening
    /// the window on the copy or after the missing-record warning.
    /// </summary>
    [ObvaRo.Internal.ClipperCallingConvention(new string[] { })]
    public virtual __Usual KopiaZaznamu(params __Usual[] args)
    {
        int payerNumber, subNumber, maxSubNumber, recordCount;
        string sql, newTimeStamp, sourceTimeStamp, surname, description, previousYear, targetYear;
        previousYear = Globals.G_ROK_PREDCH;
        targetYear = Globals.G_ROK_LAST;
        // When the working year equals the previous year, both years shift back one. The old
        // previous year becomes the target, and the source becomes the year before it: for
        // example, "100" becomes target "100" and source "99". AllTrim removes the padding that
        // Str adds.
        if (Globals.G_ROK == previousYear)
        {
            targetYear = previousYear;
            previousYear = CoreFunctions.AllTrim(RtFunctions.Str(RtFunctions.Val(previousYear) - 1));
        }
        // RODCIS may be stored negative, so its absolute value is used. Every later lookup also
        // compares against abs(rodcis).
        payerNumber = (int)RtFunctions.Abs(RtFunctions.IVarGet(__Usual.ToObject(Server), "RODCIS"));
        subNumber = (int)RtFunctions.IVarGet(__Usual.ToObject(Server), "rodcis1");
        sourceTimeStamp = (string)RtFunctions.IVarGet(__Usual.ToObject(Server), "tmst");
        surname = CoreFunctions.AllTrim((string)RtFunctions.IVarGet(__Usual.ToObject(Server), "priezvisko"));
        description = surname + ",VS=" + CoreFunctions.AllTrim(RtFunctions.Str(payerNumber)) + ",VS1=" + CoreFunctions.AllTrim(RtFunctions.Str(subNumber));
        if (Globals.G_VERSION == "Ixtevik" && __Usual.__InexactEquals(Globals.G_FORMAT_BEZ_ROK[0], "VEREJDK"))
        {
            // In this setup, the source row is found by payer number in the previous year's table
            // rather than taken from the current record. An empty timestamp means the payer has no
            // row there.
            sourceTimeStamp = (string)Utility.SelectValueString("VEREJDK" + previousYear, "tmst", "rodcis=" + CoreFunctions.AllTrim(RtFunctions.Str(payerNumber)));
            if (RtFunctions.Empty(sourceTimeStamp))
            {
                Utility.OZT("Upozornenie", "Daňovník " + CoreFunctions.AllTrim(RtFunctions.Str(payerNumber)) + " nemá záznam v roku " + previousYear);
                return this;
            }
            surname = (string)Utility.SelectValueString("VEREJDK" + previousYear, "priezvisko", "rodcis=" + CoreFunctions.AllTrim(RtFunctions.Str(payerNumber)));
            description = surname + ",VS=" + CoreFunctions.AllTrim(RtFunctions.Str(payerNumber));
            if (!(bool)Utility.OznamOtazka("Kópia záznamu", "Chceš naozaj kópiu záznamu z roku " + previousYear + " - " + description))
            {
                return __Usual._NIL;
            }
            // Deletes only this payer's rows that have sub-number 0 and zero p_dan, spolu and
            // vymera. This deletion is committed on its own, before the copy starts.
            sql = (string)("delete from " + Globals.G_FORMAT[0] + " where rodcis=" + CoreFunctions.AllTrim(RtFunctions.Str(payerNumber)) + " and rodcis1=0 and  p_dan=0 and spolu=0 and vymera=0");
            if (!(bool)RtFunctions.Send(Owner, "StmtExec", sql))
            {
                RtFunctions.Send(Owner, "Rollback");
                return __Usual._NIL;
            }
            RtFunctions.Send(Owner, "commit");
        }
        else
        {
            if (!(bool)Utility.OznamOtazka("Kópia záznamu", "Chceš naozaj kópiu záznamu " + description))
            {
                return __Usual._NIL;
            }
        }
        newTimeStamp = (string)Utility.ZistiTimeStamp();
        // The highest sub-number is read before the insert. For example, if the payer has
        // sub-numbers 0 and 2, the copy gets 3.
        maxSubNumber = (int)Utility.SelectValueNumeric(Globals.G_FORMAT[0], "max(rodcis1) as rodcis1", "abs(rodcis)=" + CoreFunctions.AllTrim(RtFunctions.Str(payerNumber)));
        if (Globals.G_VERSION == "Ixtevik" && __Usual.__InexactEquals(Globals.G_FORMAT_BEZ_ROK[0], "VEREJDK"))
        {
            // SELECT INTO creates the scratch table, so a leftover _KOPIA table from an earlier
            // run would make this fail.
            sql = (string)("select * into dbo." + Globals.G_FORMAT[0] + "_KOPIA from VEREJDK" + previousYear + " where tmst='" + SqlText(sourceTimeStamp) + "'");
            if (!(bool)RtFunctions.Send(Owner, "StmtExec", sql))
            {
                RtFunctions.Send(Owner, "Rollback");
                return __Usual._NIL;
            }
        }
        else
        {
            sql = (string)("select * into dbo." + Globals.G_FORMAT[0] + "_KOPIA from " + Globals.G_FORMAT[0] + " where tmst='" + SqlText(sourceTimeStamp) + "'");
            if (!(bool)RtFunctions.Send(Owner, "StmtExec", sql))
            {
                RtFunctions.Send(Owner, "Rollback");
                return __Usual._NIL;
            }
        }
        // The scratch table holds only the copied row, so this update has no WHERE clause. The new
        // timestamp distinguishes the copy from its source row.
        sql = (string)("update dbo." + Globals.G_FORMAT[0] + "_KOPIA set tmst='" + SqlText(newTimeStamp) + "'");
        sql += ", rodcis=abs(rodcis)";
        if (Globals.G_VERSION == "Ixtevik" && __Usual.__InexactEquals(Globals.G_FORMAT_BEZ_ROK[0], "VEREJDK"))
        {
            recordCount = (int)Utility.SelectPocet(Globals.G_FORMAT[0], "abs(rodcis)=" + CoreFunctions.AllTrim(RtFunctions.Str(payerNumber)));
            // A count of zero means no rows for the payer remain after the delete, so the copy
            // starts at sub-number 0 instead of max + 1.
            if (recordCount == 0)
            {
                sql += ", rodcis1=0";
            }
            else
            {
                sql += ", rodcis1=" + CoreFunctions.AllTrim(RtFunctions.Str(maxSubNumber + 1));
            }
        }
        else
        {
            sql += ", rodcis1=" + CoreFunctions.AllTrim(RtFunctions.Str(maxSubNumber + 1));
        }
        // FIELDInfo returns NIL for a column the server does not have, so optional columns are
        // only set when they exist.
        if (!RtFunctions.IsNil(RtFunctions.Send(Server, "FIELDInfo", 1, "RODCIS_DODV")))
        {
            sql += ", rodcis_dodv=" + CoreFunctions.AllTrim(RtFunctions.Str(subNumber));
        }
        if (!RtFunctions.IsNil(RtFunctions.Send(Server, "FIELDInfo", 1, "POZN")))
        {
            sql += ", pozn=rtrim(ltrim(pozn))+' kópia zaznamu VS1=" + CoreFunctions.AllTrim(RtFunctions.Str(subNumber)) + "'";
        }
        if (!RtFunctions.IsNil(RtFunctions.Send(Server, "FIELDInfo", 1, "POZNAMKA")))
        {
            sql += ", poznamka=rtrim(ltrim(poznamka))+' kópia zaznamu VS1=" + CoreFunctions.AllTrim(RtFunctions.Str(subNumber)) + "'";
        }
        if (Globals.G_VERSION == "Ixtevik" && __Usual.__InexactEquals(Globals.G_FORMAT_BEZ_ROK[0], "VEREJDK"))
        {
            // The copy's validity period is set to the whole target year.
            sql += ",datumod='01.01." + targetYear + "',datumdo='31.12." + targetYear + "'";
        }
        if (!(bool)RtFunctions.Send(Owner, "StmtExec", sql))
        {
            RtFunctions.Send(Owner, "Rollback");
            return __Usual._NIL;
        }
        // The insert copies all columns as they are, so the scratch table must keep the target
        // table's column order.
        sql = (string)("insert into " + Globals.G_FORMAT[0] + " select * from dbo." + Globals.G_FORMAT[0] + "_KOPIA");
        if (!(bool)RtFunctions.Send(Owner, "StmtExec", sql))
        {
            RtFunctions.Send(Owner, "Rollback");
            return __Usual._NIL;
        }
        sql = (string)("drop table dbo." + Globals.G_FORMAT[0] + "_KOPIA");
        if (!(bool)RtFunctions.Send(Owner, "StmtExec", sql))
        {
            RtFunctions.Send(Owner, "Rollback");
            return __Usual._NIL;
        }
        // After commit, the window is reopened and positioned on the new row by its timestamp.
        RtFunctions.Send(Owner, "commit");
        Utility.SP4_ReOpenPoplatokOkno(__Usual._NIL, newTimeStamp, __Usual._NIL, __Usual._NIL, __Usual._NIL, this);
        return this;
    }

    [ObvaRo.Internal.ClipperCallingConvention(new string[] { "oMouseEvent" })]
    public override __Usual MouseButtonDoubleClick(params __Usual[] args)
    {
        // In browse view the image handler runs; in any other view the row handler runs.
        if (!((__Symbol)CurrentView == FormSymbols._browseview))
        {
            Rôzne_Riadok();
        }
        else
        {
            Rôzne_Obraz();
        }
        return this;
    }

    /// <summary>
    /// Doubles single quotes so the value can sit inside a quoted SQL literal. A null value is
    /// returned as null.
    /// </summary>
    private static string SqlText(string value)
    {
        return value == null ? value : value.Replace("'", "''");
    }
}
