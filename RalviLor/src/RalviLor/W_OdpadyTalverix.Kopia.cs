/*
 * Copies the current tax record into a new row of the active table via a scratch table named after
 * it with a _KOPIA suffix: SELECT INTO, UPDATE, INSERT back, DROP, then commit and reopen the
 * window on the new timestamp. In VEREJDK mode the source row comes from the previous year's
 * VEREJDK table, empty placeholder rows are deleted first, and the validity dates are set to the
 * last year. All SQL runs through the owner window, so every step shares its transaction and any
 * failure rolls back and returns NIL.
 */
using ObvaRo;
using RT = ObvaRo.RT.Functions;
using Core = ObvaRo.Core.Functions;
using Glob = Global.Functions;
using Util = UtilityFunctions.Functions;

    public partial class W_OdpadyTalverix : VO.DataWindow
    {
        public virtual __Usual KopiaZaznamu(params __Usual[] x)
        {
            int vs, vs1, maxRodcis1, pocet;
            string sql, novyTmst, povodnyTmst, priezvisko, popis, rokPredch, rokLast;
            rokPredch = Glob.G_ROK_PREDCH;
            rokLast = Glob.G_ROK_LAST;
            // When the current year equals the stored previous year, both shift back one: rokLast
            // takes that year and rokPredch becomes its numeric value minus one.
            if (RT.__StringEquals(Glob.G_ROK, rokPredch))
            {
                rokLast = rokPredch;
                rokPredch = Core.AllTrim(RT.Str(RT.Val(rokPredch) - 1));
            }
            // The current row's RODCIS is read as an absolute value, so a negative RODCIS still
            // matches the abs(rodcis) lookups below.
            vs = (int)RT.Abs(RT.IVarGet(__Usual.ToObject(Server), "RODCIS"));
            vs1 = (int)RT.IVarGet(__Usual.ToObject(Server), "rodcis1");
            povodnyTmst = (string)RT.IVarGet(__Usual.ToObject(Server), "tmst");
            priezvisko = Core.AllTrim((string)RT.IVarGet(__Usual.ToObject(Server), "priezvisko"));
            popis = priezvisko + ",VS=" + Cislo(vs) + ",VS1=" + Cislo(vs1);
            if (JeVerejdk())
            {
                povodnyTmst = (string)Util.SelectValueString("VEREJDK" + rokPredch, "tmst", "rodcis=" + Cislo(vs));
                if (RT.Empty(povodnyTmst))
                {
                    Util.OZT("Upozornenie", "Daňovník " + Cislo(vs) + " nemá záznam v roku " + rokPredch);
                    return new __Usual(this);
                }
                priezvisko = (string)Util.SelectValueString("VEREJDK" + rokPredch, "priezvisko", "rodcis=" + Cislo(vs));
                popis = priezvisko + ",VS=" + Cislo(vs);
                if (!(bool)Util.OznamOtazka("Kópia záznamu", "Chceš naozaj kópiu záznamu z roku " + rokPredch + " - " + popis))
                {
                    return __Usual._NIL;
                }
                // Removes rows for this VS that have rodcis1 0 and all-zero amounts. It is
                // committed on its own, so later rollbacks do not restore them.
                sql = "delete from " + Tabulka + " where rodcis=" + Cislo(vs) +
                    " and rodcis1=0 and  p_dan=0 and spolu=0 and vymera=0";
                if (!StmtExec(sql))
                {
                    Rollback();
                    return __Usual._NIL;
                }
                Commit();
            }
            else
            {
                if (!(bool)Util.OznamOtazka("Kópia záznamu", "Chceš naozaj kópiu záznamu " + popis))
                {
                    return __Usual._NIL;
                }
            }
            novyTmst = (string)Util.ZistiTimeStamp();
            // Taken after the delete, so removed placeholder rows do not raise the maximum.
            maxRodcis1 = (int)Util.SelectValueNumeric(Tabulka, "max(rodcis1) as rodcis1", "abs(rodcis)=" + Cislo(vs));
            if (JeVerejdk())
            {
                // SELECT INTO creates the scratch table, so this fails if an earlier run left it
                // behind; the DROP below is what lets the next copy run.
                sql = "select * into dbo." + Tabulka + "_KOPIA from VEREJDK" + rokPredch + " where tmst=" +
                    "'" + SqlText(povodnyTmst) + "'";
                if (!StmtExec(sql))
                {
                    Rollback();
                    return __Usual._NIL;
                }
            }
            else
            {
                sql = "select * into dbo." + Tabulka + "_KOPIA from " + Tabulka + " where tmst=" +
                    "'" + SqlText(povodnyTmst) + "'";
                if (!StmtExec(sql))
                {
                    Rollback();
                    return __Usual._NIL;
                }
            }
            // No WHERE clause is needed: the scratch table holds only the rows copied by
            // timestamp.
            sql = "update dbo." + Tabulka + "_KOPIA set tmst=" +
                "'" + SqlText(novyTmst) + "'";
            sql += ", rodcis=abs(rodcis)";
            if (JeVerejdk())
            {
                pocet = (int)Util.SelectPocet(Tabulka, "abs(rodcis)=" + Cislo(vs));
                // With no rows left for this VS the copy becomes the base row with rodcis1 0;
                // otherwise, e.g. with rows 0 and 1, it gets 2.
                if (pocet == 0)
                {
                    sql += ", rodcis1=0";
                }
                else
                {
                    sql += ", rodcis1=" + Cislo(maxRodcis1 + 1);
                }
            }
            else
            {
                sql += ", rodcis1=" + Cislo(maxRodcis1 + 1);
            }
            // These columns are set only when the server reports the field, so tables without them
            // still copy.
            if (!RT.IsNil(RT.Send(Server, "FIELDInfo", 1, "RODCIS_DODV")))
            {
                sql += ", rodcis_dodv=" + Cislo(vs1);
            }
            if (!RT.IsNil(RT.Send(Server, "FIELDInfo", 1, "POZN")))
            {
                sql += ", pozn=rtrim(ltrim(pozn))+' kópia zaznamu VS1=" + Cislo(vs1) + "'";
            }
            if (!RT.IsNil(RT.Send(Server, "FIELDInfo", 1, "POZNAMKA")))
            {
                sql += ", poznamka=rtrim(ltrim(poznamka))+' kópia zaznamu VS1=" + Cislo(vs1) + "'";
            }
            if (JeVerejdk())
            {
                sql += ",datumod=" + "'01.01." + rokLast + "'" + ",datumdo=" + "'31.12." + rokLast + "'";
            }
            if (!StmtExec(sql))
            {
                Rollback();
                return __Usual._NIL;
            }
            sql = "insert into " + Tabulka + " select * from dbo." + Tabulka + "_KOPIA";
            if (!StmtExec(sql))
            {
                Rollback();
                return __Usual._NIL;
            }
            sql = "drop table dbo." + Tabulka + "_KOPIA";
            if (!StmtExec(sql))
            {
                Rollback();
                return __Usual._NIL;
            }
            Commit();
            // Opens the window again on the new row's timestamp.
            Util.SP4_ReOpenPoplatokOkno(
                __Usual._NIL,
                novyTmst,
                __Usual._NIL,
                __Usual._NIL,
                __Usual._NIL,
                new __Usual(this)
            );
            return new __Usual(this);
        }

        private static bool JeVerejdk()
        {
            // Both the program version and the first format entry must match.
            return RT.__StringEquals(Glob.G_VERSION, "Ixtevik") &&
                __Usual.__InexactEquals(Glob.G_FORMAT_BEZ_ROK[0], "VEREJDK");
        }

        private static string Tabulka
        {
            // The first G_FORMAT entry names the table that all the SQL here reads and writes.
            get { return (string)Glob.G_FORMAT[0]; }
        }

        private static string Cislo(int cislo)
        {
            // Trims the padding that Str adds, so the number can be spliced into SQL and messages.
            return Core.AllTrim(RT.Str(cislo));
        }

        private static string SqlText(string text)
        {
            // Doubles single quotes for a SQL string literal; null becomes empty. O'Neil becomes
            // O''Neil.
            return (text ?? "").Replace("'", "''");
        }

        private bool StmtExec(string sql)
        {
            return (bool)RT.Send(this.Owner, "StmtExec", sql);
        }

        private void Rollback()
        {
            RT.Send(this.Owner, "Rollback");
        }

        private void Commit()
        {
            RT.Send(this.Owner, "commit");
        }
    }
