/*
 * Sums the tax amounts of one payer (rodcis) from the flats, land or buildings table, grouped by
 * the first letter of druh, and adds each sum to the matching accumulator that the caller passes
 * in the argument array. Each Rozdel function builds a grouped select, walks its rows and adds
 * every non-zero sum to the slot for its letter. Letters with no slot are reported through OZT. A
 * finally block writes the accumulators back into the argument array, so the caller sees them
 * after any return. RozdelParam reads the optional arguments for all three.
 */
using ObvaRo;
using ObvaRo.Internal;

namespace TLAC
{
    public static partial class Functions
    {
        /// <summary>
        /// Reads an optional argument and gives NIL when the array is null or too short, so a
        /// caller may leave off trailing accumulators without an index error.
        /// </summary>
        private static __Usual RozdelParam(__Usual[] x, int index)
        {
            if (x == null || x.Length <= index)
            {
                return __Usual._NIL;
            }
            return x[index];
        }

        [ClipperCallingConvention(new string[] { "lokruh", "lrodcis", "lBytDana", "lBytDanb" })]
        public static __Usual RozdelByty(params __Usual[] x)
        {
            // The argument count is kept so the finally block writes back only into slots the
            // caller actually passed.
            int pocet = x == null ? 0 : x.Length;
            __Usual lokruh = RozdelParam(x, 0);
            __Usual lrodcis = RozdelParam(x, 1);
            __Usual lBytDana = RozdelParam(x, 2);
            __Usual lBytDanb = RozdelParam(x, 3);
            string sel = "";
            string lDruh = "";
            __Float lnDanC;
            VO.SQLSelect oDotaz;
            try
            {
                // rodcis goes into the query as a trimmed number, compared to the column without
                // quotes. Grouping by the first character merges subtypes, so rows "a1" = 10, "a2"
                // = 5 and "b" = 7 come back as two rows, a = 15 and b = 7.
                sel = "select substring(druh,1,1) as druh,sum(p_dan) as p_dan from " + Global.Functions.G_DBBYT + " where rodcis=" + ObvaRo.Core.Functions.AllTrim(ObvaRo.RT.Functions.Str(lrodcis)) + " ";

                // Only for the "Pokuty" use under the "Velrifen" version, rows whose p_dan is 0 or
                // less are left out of the sums.
                if (__Usual.__InexactEquals(lokruh, "Pokuty"))
                {
                    if (ObvaRo.RT.Functions.__StringEquals(Global.Functions.G_VERSION, "Velrifen"))    //prepocet podielu pokuty 3.2.
                    {
                        sel = sel + " and p_dan>0";
                    }
                }

                // GROUP BY is appended last because every WHERE condition, including the optional
                // one above, must come before it.
                sel = sel + " group by substring(druh,1,1)";

                oDotaz = new VO.SQLSelect(sel, Global.Functions.oSpojenie1);
                oDotaz.Execute();

                // On a query error this returns an empty string instead of NIL; the finally block
                // still writes back the accumulators unchanged.
                if (!(bool)UtilityFunctions.Functions.ShowSelError_xide(false, false, oDotaz))
                {
                    oDotaz = null;
                    return "";
                }

                // EoF and BoF are both true only for an empty result, in which case nothing is
                // added and NIL is returned.
                if (!((bool)oDotaz.EoF && (bool)oDotaz.BoF))
                {
                    while (!(bool)oDotaz.EoF)
                    {
                        // Lowering the letter lets upper-case and lower-case druh values land in
                        // the same accumulator.
                        lDruh = ObvaRo.Core.Functions.Lower((string)oDotaz.FIELDGET(new __Symbol("DRUH")));
                        lnDanC = (__Float)oDotaz.FIELDGET(new __Symbol("P_DAN"));
                        // A zero sum is skipped before the letter is checked, so an unknown or
                        // empty letter with a zero total raises no message.
                        if (!(lnDanC == (__Float)0))
                        {
                            // An empty letter is reported with the payer number and is not added
                            // anywhere.
                            if (ObvaRo.RT.Functions.Empty(lDruh))
                            {
                                UtilityFunctions.Functions.OZT("Prázdne druh=" + lDruh, "VS=" + ObvaRo.Core.Functions.AllTrim(ObvaRo.RT.Functions.Str(lrodcis)));
                            }
                            else if (ObvaRo.RT.Functions.__StringEquals(lDruh, "a"))
                            {
                                // The sum is added to the value passed in, not assigned, so
                                // repeated calls with the same variables total several payers: 100
                                // passed in plus a row a = 15 gives 115.
                                lBytDana = (__Float)lBytDana + lnDanC;
                            }
                            else if (ObvaRo.RT.Functions.__StringEquals(lDruh, "b"))
                            {
                                lBytDanb = (__Float)lBytDanb + lnDanC;
                            }
                            else
                            {
                                // Any letter other than a or b is shown together with the query
                                // text and then ignored.
                                UtilityFunctions.Functions.OZT("Neexistujúce druh=" + lDruh, sel);
                            }
                        }
                        // Skip advances the cursor; without it the loop would never reach EoF.
                        oDotaz.Skip();
                    }
                }
                oDotaz.Close();

                // NIL is the success result; callers read the sums from the argument array, not
                // from the return value.
                return __Usual._NIL;
            }
            finally
            {
                // Because this runs in finally, the write-back also happens on the early
                // empty-string return.
                if (pocet > 2) x[2] = lBytDana;
                if (pocet > 3) x[3] = lBytDanb;
            }
        }

        [ClipperCallingConvention(new string[] { "lokruh", "lrodcis", "lPozDana", "lPozDanb", "lPozDanc", "lPozDand", "lPozDane", "lPozDanf", "lPozDang", "lPozDanh" })]
        public static __Usual RozdelPozemky(params __Usual[] x)
        {
            int pocet = x == null ? 0 : x.Length;
            __Usual lokruh = RozdelParam(x, 0);
            __Usual lrodcis = RozdelParam(x, 1);
            __Usual lPozDana = RozdelParam(x, 2);
            __Usual lPozDanb = RozdelParam(x, 3);
            __Usual lPozDanc = RozdelParam(x, 4);
            __Usual lPozDand = RozdelParam(x, 5);
            __Usual lPozDane = RozdelParam(x, 6);
            __Usual lPozDanf = RozdelParam(x, 7);
            __Usual lPozDang = RozdelParam(x, 8);
            __Usual lPozDanh = RozdelParam(x, 9);
            string sel = "";
            string lDruh = "";
            __Float lnDanC;
            VO.SQLSelect oDotaz;
            try
            {
                // The extra rodcis>0 condition means a payer number of 0 or below selects no land
                // rows, so all accumulators stay as passed in.
                sel = "select substring(druh,1,1) as druh,sum(p_dan) as p_dan from " + Global.Functions.G_DBPOZEMKY + " where rodcis>0 and rodcis=" + ObvaRo.Core.Functions.AllTrim(ObvaRo.RT.Functions.Str(lrodcis));

                if (__Usual.__InexactEquals(lokruh, "Pokuty"))
                {
                    if (ObvaRo.RT.Functions.__StringEquals(Global.Functions.G_VERSION, "Velrifen"))    //prepocet podielu pokuty 3.2.
                    {
                        sel = sel + " and p_dan>0";
                    }
                }

                sel = sel + " group by substring(druh,1,1)";

                oDotaz = new VO.SQLSelect(sel, Global.Functions.oSpojenie1);
                oDotaz.Execute();

                // As with flats, an error returns an empty string and leaves the accumulators
                // unchanged.
                if (!(bool)UtilityFunctions.Functions.ShowSelError_xide(false, false, oDotaz))
                {
                    oDotaz = null;
                    return "";
                }

                if (!((bool)oDotaz.EoF && (bool)oDotaz.BoF))
                {
                    while (!(bool)oDotaz.EoF)
                    {
                        lDruh = ObvaRo.Core.Functions.Lower((string)oDotaz.FIELDGET(new __Symbol("DRUH")));
                        lnDanC = (__Float)oDotaz.FIELDGET(new __Symbol("P_DAN"));
                        if (!(lnDanC == (__Float)0))
                        {
                            // Each of the letters a to h has its own slot; since every test
                            // compares one exact letter, the order of the checks does not change
                            // the result.
                            if (ObvaRo.RT.Functions.__StringEquals(lDruh, "a"))
                            {
                                lPozDana = (__Float)lPozDana + lnDanC;
                            }
                            else if (ObvaRo.RT.Functions.__StringEquals(lDruh, "b"))
                            {
                                lPozDanb = (__Float)lPozDanb + lnDanC;
                            }
                            else if (ObvaRo.RT.Functions.__StringEquals(lDruh, "c"))
                            {
                                lPozDanc = (__Float)lPozDanc + lnDanC;
                            }
                            else if (ObvaRo.RT.Functions.__StringEquals(lDruh, "f"))
                            {
                                lPozDanf = (__Float)lPozDanf + lnDanC;
                            }
                            else if (ObvaRo.RT.Functions.__StringEquals(lDruh, "h"))
                            {
                                lPozDanh = (__Float)lPozDanh + lnDanC;
                            }
                            else if (ObvaRo.RT.Functions.__StringEquals(lDruh, "e"))
                            {
                                lPozDane = (__Float)lPozDane + lnDanC;
                            }
                            else if (ObvaRo.RT.Functions.__StringEquals(lDruh, "d"))
                            {
                                lPozDand = (__Float)lPozDand + lnDanC;
                            }
                            else if (ObvaRo.RT.Functions.__StringEquals(lDruh, "g"))
                            {
                                lPozDang = (__Float)lPozDang + lnDanC;
                            }
                            else
                            {
                                // A letter outside a to h is reported with the query and not
                                // counted.
                                UtilityFunctions.Functions.OZT("Neexistujúce druh=" + lDruh, sel);
                            }
                        }
                        oDotaz.Skip();
                    }
                }
                oDotaz.Close();

                return __Usual._NIL;
            }
            finally
            {
                // The slots are written back in parameter order, so d goes to index 5 and e to 6,
                // even though the checks above test e before d.
                if (pocet > 2) x[2] = lPozDana;
                if (pocet > 3) x[3] = lPozDanb;
                if (pocet > 4) x[4] = lPozDanc;
                if (pocet > 5) x[5] = lPozDand;
                if (pocet > 6) x[6] = lPozDane;
                if (pocet > 7) x[7] = lPozDanf;
                if (pocet > 8) x[8] = lPozDang;
                if (pocet > 9) x[9] = lPozDanh;
            }
        }

        [ClipperCallingConvention(new string[] { "lokruh", "lrodcis", "lStaDana", "lStaDanb", "lStaDanc", "lStaDand", "lStaDane", "lStaDanf", "lStaDang", "lStaDanh", "lStaDani", "lStaDanv" })]
        public static __Usual RozdelStavby(params __Usual[] x)
        {
            int pocet = x == null ? 0 : x.Length;
            __Usual lokruh = RozdelParam(x, 0);
            __Usual lrodcis = RozdelParam(x, 1);
            __Usual lStaDana = RozdelParam(x, 2);
            __Usual lStaDanb = RozdelParam(x, 3);
            __Usual lStaDanc = RozdelParam(x, 4);
            __Usual lStaDand = RozdelParam(x, 5);
            __Usual lStaDane = RozdelParam(x, 6);
            __Usual lStaDanf = RozdelParam(x, 7);
            __Usual lStaDang = RozdelParam(x, 8);
            __Usual lStaDanh = RozdelParam(x, 9);
            __Usual lStaDani = RozdelParam(x, 10);
            __Usual lStaDanv = RozdelParam(x, 11);
            string sel = "";
            string lDruh = "";
            __Float lnDanC;
            VO.SQLSelect oDotaz;
            try
            {
                // Only buildings with an empty free1 are split by letter here; the ones with free1
                // filled are summed separately into lStaDanv below.
                sel = "select substring(druh,1,1) as druh,sum(p_dan) as p_dan from " + Global.Functions.G_DBSTAVBY + " where rodcis=" + ObvaRo.Core.Functions.AllTrim(ObvaRo.RT.Functions.Str(lrodcis)) + " and len(free1)=0";

                if (__Usual.__InexactEquals(lokruh, "Pokuty"))
                {
                    if (ObvaRo.RT.Functions.__StringEquals(Global.Functions.G_VERSION, "Velrifen"))    //prepocet podielu pokuty 3.2.
                    {
                        sel = sel + " and p_dan>0";
                    }
                }

                sel = sel + " group by substring(druh,1,1)";

                oDotaz = new VO.SQLSelect(sel, Global.Functions.oSpojenie1);
                oDotaz.Execute();

                if (!(bool)UtilityFunctions.Functions.ShowSelError_xide(false, false, oDotaz))
                {
                    oDotaz = null;
                    return "";
                }

                if (!((bool)oDotaz.EoF && (bool)oDotaz.BoF))
                {
                    while (!(bool)oDotaz.EoF)
                    {
                        lDruh = ObvaRo.Core.Functions.Lower((string)oDotaz.FIELDGET(new __Symbol("DRUH")));
                        lnDanC = (__Float)oDotaz.FIELDGET(new __Symbol("P_DAN"));
                        if (!(lnDanC == (__Float)0))
                        {
                            if (ObvaRo.RT.Functions.__StringEquals(lDruh, "a"))
                            {
                                lStaDana = (__Float)lStaDana + lnDanC;
                            }
                            else if (ObvaRo.RT.Functions.__StringEquals(lDruh, "b"))
                            {
                                lStaDanb = (__Float)lStaDanb + lnDanC;
                            }
                            else if (ObvaRo.RT.Functions.__StringEquals(lDruh, "c"))
                            {
                                lStaDanc = (__Float)lStaDanc + lnDanC;
                            }
                            else if (ObvaRo.RT.Functions.__StringEquals(lDruh, "d"))
                            {
                                lStaDand = (__Float)lStaDand + lnDanC;
                            }
                            else if (ObvaRo.RT.Functions.__StringEquals(lDruh, "e"))
                            {
                                lStaDane = (__Float)lStaDane + lnDanC;
                            }
                            else if (ObvaRo.RT.Functions.__StringEquals(lDruh, "f"))
                            {
                                lStaDanf = (__Float)lStaDanf + lnDanC;
                            }
                            else if (ObvaRo.RT.Functions.__StringEquals(lDruh, "g"))
                            {
                                lStaDang = (__Float)lStaDang + lnDanC;
                            }
                            else if (ObvaRo.RT.Functions.__StringEquals(lDruh, "h"))
                            {
                                lStaDanh = (__Float)lStaDanh + lnDanC;
                            }
                            else if (ObvaRo.Core.Functions.At(lDruh, "ijkl") > 0u)
                            {
                                lStaDani = (__Float)lStaDani + lnDanC;
                            }
                            else
                            {
                                // Any other letter is reported with the query and skipped.
                                UtilityFunctions.Functions.OZT("Neexistujúce druh=" + lDruh, sel);
                            }
                        }
                        oDotaz.Skip();
                    }
                }
                oDotaz.Close();
                // Buildings with a non-empty free1 are totalled in one separate query, whatever
                // their druh, and added to lStaDanv. The "Pokuty" filter on positive amounts is
                // not added to this query.
                lStaDanv = (__Float)lStaDanv + (__Float)UtilityFunctions.Functions.SelectValueNumeric(Global.Functions.G_DBSTAVBY, "sum(p_dan) as p_dan", "rodcis=" + ObvaRo.Core.Functions.AllTrim(ObvaRo.RT.Functions.Str(lrodcis)) + " and len(free1)>0");//V=ostatne stavby

                // This line is reached only after the grouped query succeeded, so on a query error
                // lStaDanv keeps the value passed in.
                return __Usual._NIL;
            }
            finally
            {
                if (pocet > 2) x[2] = lStaDana;
                if (pocet > 3) x[3] = lStaDanb;
                if (pocet > 4) x[4] = lStaDanc;
                if (pocet > 5) x[5] = lStaDand;
                if (pocet > 6) x[6] = lStaDane;
                if (pocet > 7) x[7] = lStaDanf;
                if (pocet > 8) x[8] = lStaDang;
                if (pocet > 9) x[9] = lStaDanh;
                // The last two slots carry the shared i to l sum and the free1 building total; a
                // caller passing fewer arguments does not receive them.
                if (pocet > 10) x[10] = lStaDani;
                if (pocet > 11) x[11] = lStaDanv;
            }
        }
    }
}
