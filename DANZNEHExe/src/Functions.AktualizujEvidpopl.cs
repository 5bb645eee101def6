/*
 * Finds taxpayers in evidpopl who belong to the current year's register and are recorded as
 * deceased (pobyt='Z') in the population register, but whose rcmanzel does not yet start with
 * 'Úmrtie'. It stops early in read-only mode, for past years, or when the current code is not in a
 * configured list. If the user confirms, each row with a valid rc whose death date can be derived
 * gets rcmanzel set to 'Úmrtie - ' plus that date. Every matched row with a non-empty rc is also
 * listed in an info panel.
 */
using System;
using System.Windows.Forms;
using ObvaRo;
using VO;
using ObvaRo.RT;
using static ObvaRo.RT.Functions;
using static Global.Functions;
using static EVIDPOPL.Functions;
using static UtilityFunctions.Functions;
using OknaPriStarte;
using PolePopl = EVIDPOPL.Functions.aef;
using vs2012lib;
using System.Linq;


namespace DANZNEH.Exe {
    public static partial class Functions {
        [ObvaRo.Internal.ClipperCallingConvention(new string[] { })]
        static public ObvaRo.__Usual AktualizujEvidpoplZEvidObyv(params ObvaRo.__Usual[] g) {

            string cSQLstring  = "";
            SQLSelect oSel;
            string sRodnecislo = "";
            string sRC         = "";
            string sZoznamObyv = "";
            string sMeno       = "";
            string sPriezvisko = "";
            string sTitul      = "";
            string sUlica      = "";
            string sDatum = "";

            vs2012lib.Konzola.WriteBeginningLine("DANZNEH.AktualizujEvidpoplZEvidObyv()");

            // The early exits return NIL, a failed select returns false, and a completed run
            // returns true.
            if (G_IbaCitanie) {
                Konzola.WriteLine("DANZNEH.AktualizujEvidpoplZEvidObyv()", "Iba čítanie");
                vs2012lib.Konzola.WriteEndLine("DANZNEH.AktualizujEvidpoplZEvidObyv()");
                return ObvaRo.__Usual._NIL;
            }

            if (G_ROK.Val() < ObvaRo.RT.Functions.Year(GToDay)) { //staršie roky < terajší rok
                Konzola.WriteLine("DANZNEH.AktualizujEvidpoplZEvidObyv()", "Aktualizácia pre staré roky blokovaná");
                vs2012lib.Konzola.WriteEndLine("DANZNEH.AktualizujEvidpoplZEvidObyv()");
                return ObvaRo.__Usual._NIL;
            }

            // An empty code list disables this filter. Otherwise the run continues only when the
            // lowercased CCODE is found in the lowercased list.
            if (G_Aktualizuj_Evidpopl_z_EO_Kody.Len() > 0) {
                if (CCODE.Lower().At(G_Aktualizuj_Evidpopl_z_EO_Kody.Lower()) < 1) {
                    Konzola.WriteLine("DANZNEH.AktualizujEvidpoplZEvidObyv()", "Kód sa nenašiel. Parameter: AktualizujEvidpoplzEOKody");
                    vs2012lib.Konzola.WriteEndLine("DANZNEH.AktualizujEvidpoplZEvidObyv()");
                    return ObvaRo.__Usual._NIL;
                }
            }

            var jeUpraveneModulyUtil = false;

            sZoznamObyv = "";
            // The two modes differ only in how rows of the year's e_skratka table are chosen. One
            // uses ks '02' with the current rozdel, the other uses ks equal to the first G_INDKS
            // element.
            if (G_DANZNEHN) {
                cSQLstring = "select * FROM evidpopl WHERE prav='.F.' and rodcis IN (SELECT rodcis FROM e_skratka" + G_ROK + " WHERE ks='02' and rozdel=" + G_ROZDEL.Str().AllTrim() + ")";
            }else{
                cSQLstring = "select * FROM evidpopl WHERE prav='.F.' and rodcis IN (SELECT rodcis FROM e_skratka" + G_ROK + " WHERE ks='" + G_INDKS[0] + "')";
            } 
            // Rows already marked as a death are excluded, so repeated runs do not list or update
            // them again.
            cSQLstring += " and rcmanzel  not like 'Úmrtie%'";
            // Matching is on evidpopl.rc against evidobyv.rodcis in the separately named
            // population database.
            cSQLstring += " and rc IN (select rodcis FROM " + G_EVIDOBYV + ".dbo.evidobyv WHERE pobyt='Z')";
            Konzola.WriteLine("DANZNEH.AktualizujEvidpoplZEvidObyv()", cSQLstring);

            oSel = new SQLSelect(cSQLstring, oSpojenie1);
            oSel.Execute();
            if (!ShowSelError_xide(false, false, oSel)) { return false; }

            // EoF and BoF both true means an empty result, so the question and the loop are
            // skipped.
            if (!(oSel.EoF && oSel.BoF)) {
                // The flag stays false unless automatic update is enabled and the user answers
                // yes. Without it, the loop only builds the list.
                if (G_Akt_Automat_Evidpopl_z_EO) 
                    if (OznamOtazka("Otázka", "Chceš automaticky aktualizovať poplatníkov podľa evidencie obyvateľov? (iba Pobyt=Z (Zomretý))")) {
                        vs2012lib.Konzola.WriteLine("DANZNEH.AktualizujEvidpoplZEvidObyv()", "Automatická aktualizácia poplatníkov podľa evidencie obyvateľov bola úspešne spustená. (iba Pobyt=Z (Zomretý))");
                        jeUpraveneModulyUtil = true;
                    }
                while (!oSel.EoF){ 
                    sRC         = oSel.FIELDGET(PolePopl._rc).AllTrim();
                    sRodnecislo = oSel.FIELDGET(PolePopl._rodcis).Str().AllTrim();
                    sPriezvisko = oSel.FIELDGET(PolePopl._priezvisko).AllTrim();
                    sMeno       = oSel.FIELDGET(PolePopl._meno).AllTrim();
                    sTitul      = oSel.FIELDGET(PolePopl._titul).AllTrim();
                    sUlica      = oSel.FIELDGET(PolePopl._ulica).AllTrim();

                    // Rows with an empty rc are neither updated nor listed.
                    if (sRC.Len() != 0) {

                        //aj Aktualizácia evidpopl.rcmanzel="Úmrtie - "+datum ak sa dá odvodiť z RC.
                        if (jeUpraveneModulyUtil) { //iba ak je otázka odpovedaná
                            // An invalid birth number is only logged. An empty derived death date
                            // silently skips the update.
                            if (vs2012lib.Trimel.Trimel.Instance.JePlatneRodneCislo(sRC)) {
                                sDatum = EO_VratDatumUmrtia(sRC);
                                if (sDatum.Len() != 0) {
                                    // Single quotes are doubled to keep the SQL literals intact.
                                    // The update targets every evidpopl row with this rc.
                                    UpdateTable("evidpopl", "rcmanzel='Úmrtie - " + sDatum.Replace("'", "''") + "'", "rc='" + sRC.Replace("'", "''") + "'", true);
                                }
                            }else{
                                Konzola.WriteLine("DANZNEH.AktualizujEvidpoplZEvidObyv()", "NEPLATNÉ RC: " + sRC);
                            }
                        }

                        // The row is listed whether or not it was updated, one taxpayer per
                        // CRLF-terminated line.
                        sZoznamObyv += sRodnecislo + " " + sRC + " " + sPriezvisko + " " + sMeno + " " + sTitul + " " + sUlica + " \r\n";
                    }
                    oSel.Skip();
                }
            }
            oSel.Close();

            // The panel opens only when at least one row was listed, with a header line prepended.
            if (!sZoznamObyv.Empty())
            {
                sZoznamObyv = "Zoznam obyvateľov v evidencii obyvateľstva s označením Pobyt=Z (Zomretý) neoznačených ako Úmrtie v evidencii poplatníkov \r\n\r\n" + sZoznamObyv;
                oInfoPanel = new InfoPanel(oShellOkno);
                ObvaRo.RT.Functions.Send(oInfoPanel, "napln", "Help", sZoznamObyv);
                ObvaRo.RT.Functions.Send(oInfoPanel, "show");
            }

            vs2012lib.Konzola.WriteEndLine("DANZNEH.AktualizujEvidpoplZEvidObyv()");
            return true;
        }
    }
}
