/*
 * Copies one record into the current table by staging it in a scratch table named after the table
 * with a "_KOPIA" suffix. The staging runs as select-into, then an update of the key, timestamp
 * and notes, then an insert back into the table, then a drop of the scratch table. In
 * previous-year mode the source row comes from the previous year's VEREJDK table instead of the
 * current row. Each SQL step goes through ExecuteStatement, which rolls back and stops the copy
 * when a step fails. After all steps succeed the code commits and reopens the window on the new
 * timestamp.
 */
using System;
using ObvaRo;
using ObvaRo.Internal;
using Core = ObvaRo.Core.Functions;
using RT = ObvaRo.RT.Functions;
using Util = UtilityFunctions.Functions;

namespace RalviLor;

public partial class W_OdpadyJalvizo : VO.DataWindow
{
    [ClipperCallingConvention(new string[] { })]
    public virtual __Usual KopiaZaznamu(params __Usual[] x)
    {
        int taxpayerId, subNumber, maxSubNumber, recordCount;
        string sql, newTimestamp, timestamp, surname, description;
        string previousYear = Global.Functions.G_ROK_PREDCH;
        string lastYear = Global.Functions.G_ROK_LAST;
        string table = (string)Global.Functions.G_FORMAT[0];

        // When the current year equals the previous-year global, both years shift back one, e.g.
        // previous N becomes lastYear and previous becomes N-1.
        if (RT.__StringEquals(Global.Functions.G_ROK, previousYear))
        {
            lastYear = previousYear;
            previousYear = Core.AllTrim(RT.Str(RT.Val(previousYear) - (__Usual)1));
        }

        object server = __Usual.ToObject(Server);
        // The absolute value is kept because every lookup below matches on abs(rodcis), and the
        // copy also stores rodcis=abs(rodcis).
        taxpayerId = (int)RT.Abs(RT.IVarGet(server, "RODCIS"));
        subNumber = (int)RT.IVarGet(server, "rodcis1");
        timestamp = (string)RT.IVarGet(server, "tmst");
        surname = Core.AllTrim((string)RT.IVarGet(server, "priezvisko"));
        description = surname + ",VS=" + NumberText(taxpayerId) + ",VS1=" + NumberText(subNumber);

        // Previous-year mode finds the source row by taxpayer in the previous year's table. An
        // empty timestamp there means no row exists, so the user is warned and nothing is copied.
        if (IsPreviousYearTable())
        {
            timestamp = (string)Util.SelectValueString("VEREJDK" + previousYear, "tmst", "abs(rodcis)=" + NumberText(taxpayerId));
            if (RT.Empty(timestamp))
            {
                Util.OZT("Upozornenie", "Daňovník " + NumberText(taxpayerId) + " nemá záznam v roku " + previousYear);
                return new __Usual(this);
            }
            surname = (string)Util.SelectValueString("VEREJDK" + previousYear, "priezvisko", "abs(rodcis)=" + NumberText(taxpayerId));
            description = surname + ",VS=" + NumberText(taxpayerId);
            if (!(bool)Util.OznamOtazka("Kópia záznamu", "Chceš naozaj kópiu záznamu z roku " + previousYear + " - " + description))
            {
                return __Usual._NIL;
            }
            // This removes rows whose rodcis1 and amounts are all zero. It is committed on its
            // own, so a later rollback does not restore them.
            sql = "delete from " + table + " where rodcis=" + NumberText(taxpayerId) +
                  " and rodcis1=0 and  p_dan=0 and spolu=0 and vymera=0";
            if (!ExecuteStatement(sql))
            {
                return __Usual._NIL;
            }
            RT.Send(Owner, "commit");
        }
        else
        {
            if (!(bool)Util.OznamOtazka("Kópia záznamu", "Chceš naozaj kópiu záznamu " + description))
            {
                return __Usual._NIL;
            }
        }

        newTimestamp = (string)Util.ZistiTimeStamp();
        // The maximum is read before the copy is inserted, so the new rodcis1 is one above every
        // existing sub number. The checked addition below throws on overflow.
        maxSubNumber = (int)Util.SelectValueNumeric(table, "max(rodcis1) as rodcis1", "abs(rodcis)=" + NumberText(taxpayerId));

        if (IsPreviousYearTable())
        {
            sql = "select * into dbo." + table + "_KOPIA from VEREJDK" +
                  previousYear + " where tmst='" + SqlText(timestamp) + "'";
            if (!ExecuteStatement(sql))
            {
                return __Usual._NIL;
            }
        }
        else
        {
            sql = "select * into dbo." + table + "_KOPIA from " +
                  table + " where tmst='" + SqlText(timestamp) + "'";
            if (!ExecuteStatement(sql))
            {
                return __Usual._NIL;
            }
        }

        sql = "update dbo." + table + "_KOPIA set tmst='" + SqlText(newTimestamp) + "'";
        sql += ", rodcis=abs(rodcis)";
        if (IsPreviousYearTable())
        {
            // In previous-year mode, a taxpayer with no rows in the current table gets sub number
            // 0 instead of max+1.
            recordCount = (int)Util.SelectPocet(table, "abs(rodcis)=" + NumberText(taxpayerId));
            if (recordCount == 0)
            {
                sql += ", rodcis1=0";
            }
            else
            {
                sql += ", rodcis1=" + NumberText(checked(maxSubNumber + 1));
            }
        }
        else
        {
            sql += ", rodcis1=" + NumberText(checked(maxSubNumber + 1));
        }
        // Optional columns are set only when the server reports that field, so one statement
        // serves tables with different layouts.
        if (HasField("RODCIS_DODV"))
        {
            sql += ", rodcis_dodv=" + NumberText(subNumber);
        }
        if (HasField("POZN"))
        {
            sql += ", pozn=rtrim(ltrim(pozn))+' kópia zaznamu VS1=" + NumberText(subNumber) + "'";
        }
        if (HasField("POZNAMKA"))
        {
            sql += ", poznamka=rtrim(ltrim(poznamka))+' kópia zaznamu VS1=" + NumberText(subNumber) + "'";
        }
        if (IsPreviousYearTable())
        {
            // A copy from the previous year is given a validity period that covers all of
            // lastYear.
            sql += ",datumod='01.01." + lastYear + "',datumdo='31.12." + lastYear + "'";
        }
        if (!ExecuteStatement(sql))
        {
            return __Usual._NIL;
        }

        // The select * insert needs the scratch table's columns in the same order as the target
        // table's, including when they came from the VEREJDK table.
        sql = "insert into " + table + " select * from dbo." + table + "_KOPIA";
        if (!ExecuteStatement(sql))
        {
            return __Usual._NIL;
        }

        sql = "drop table dbo." + table + "_KOPIA";
        if (!ExecuteStatement(sql))
        {
            return __Usual._NIL;
        }

        RT.Send(Owner, "commit");
        Util.SP4_ReOpenPoplatokOkno(__Usual._NIL, newTimestamp, __Usual._NIL, __Usual._NIL, __Usual._NIL, new __Usual(this));
        return new __Usual(this);
    }

    [ClipperCallingConvention(new string[] { "oMouseEvent" })]
    public override __Usual MouseButtonDoubleClick(params __Usual[] x)
    {
        // The browse view and the form view each get their own double-click handler.
        if ((__Symbol)CurrentView == FormSymbols._browseview)
        {
            Rôzne_Obraz();
        }
        else
        {
            Rôzne_Riadok();
        }

        return new __Usual(this);
    }

    private static bool IsPreviousYearTable()
    {
        // Previous-year mode is on only for the "Ixtevik" version when the first year-less format
        // entry matches "VEREJDK" by an inexact comparison.
        return RT.__StringEquals(Global.Functions.G_VERSION, "Ixtevik") &&
               __Usual.__InexactEquals(Global.Functions.G_FORMAT_BEZ_ROK[0], "VEREJDK");
    }

    private static string NumberText(int value)
    {
        // Trims the padding that Str adds, so numbers can be embedded in SQL text and messages.
        return Core.AllTrim(RT.Str((__Usual)value));
    }

    private bool HasField(string name)
    {
        // A field exists when FIELDInfo for it returns anything other than NIL.
        return __Usual.__InexactNotEquals(RT.Send(Server, "FIELDInfo", 1, name), __Usual._NIL);
    }

    private bool ExecuteStatement(string sql)
    {
        // On failure the open transaction is rolled back. The caller then returns NIL without
        // running later steps.
        if (!(bool)RT.Send(Owner, "StmtExec", sql))
        {
            RT.Send(Owner, "Rollback");
            return false;
        }
        return true;
    }
}
