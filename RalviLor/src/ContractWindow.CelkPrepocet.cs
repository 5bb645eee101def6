/*
 * Recomputes a value for every row of a caller-supplied SQL select, compares the stored old value
 * with the recomputed one, and, unless only checking, writes the new value back, journals it
 * through the owner window and commits row by row. A line per difference is appended to a text
 * report, which is shown at the end when a dialog was used. A double-click handler picks one of
 * two routines by the current view.
 */
using ObvaRo;
using ObvaRo.Internal;
using VO;
using Global;
using UtilityFunctions;

public partial class ContractWindow : DataWindow
{
[ClipperCallingConvention(new string[] { "pstring", "IbaKontrola", "BezDialogu" })]
public virtual __Usual CelkPrepocet(params __Usual[] x)
{
   // Missing arguments become NIL, so every later flag test checks for NIL before casting to bool.
   var argCount = (x != null) ? x.Length : 0;
   var selectStatement = (argCount < 1) ? __Usual._NIL : x[0];
   var onlyCheck = (argCount < 2) ? __Usual._NIL : x[1];
   var withoutDialog = (argCount < 3) ? __Usual._NIL : x[2];
   __Float oldTax;
   __Float newTax;
   int contractNumber;
   int differenceCount;
   string title = "";
   string errorDetail = "";
   string report = "";
   int current = 0;
   int total = 0;
   SQLSelect select;
   object progress;
   // The formatter is initialised once here and reused; each row refills it with "napln" before
   // PrepocetDane is sent.
   object formatter = __Usual.ToObject(RalviLor.Functions.F2_CaseFormat(Global.Functions.G_FORMAT[0], "init"));
   object dialog;
   string dialogResult = "";
   differenceCount = 0;
   title = (string)(Global.Functions.G_FORMAT[0] + "- celkový prepočet");
   report = title + "   " + ObvaRo.RT.Functions.DToC(ObvaRo.RT.Functions.Today()) +
            "   " + ObvaRo.Core.Functions.Time() +
            "\r\n\r\n" +
            "   VS          Pôv.daň         Nová daň          Rozdiel Dátum oslob. Osl.suma\r\n\r\n";
   oldTax = 0; newTax = 0;
   // With withoutDialog true, dialogResult becomes "Vsetky", which makes every row pass the
   // difference test below, so every row is processed and reported.
   if (withoutDialog != __Usual._NIL && (bool)withoutDialog)
   {
      dialogResult = "Vsetky";
   }
   else
   {
      dialog = new DialogPrepocet(this, Global.Functions.G_FORMAT[0]);
      if (onlyCheck != __Usual._NIL && (bool)onlyCheck)
      {
         ObvaRo.RT.Functions.Send(dialog, "IbaKontrola");
      }
      ObvaRo.RT.Functions.Send(dialog, "show");
      // A dialog result of "Navrat" returns before any query runs.
      if (ObvaRo.RT.Functions.IVarGet(dialog, "eDialogprepocet") == "Navrat")
      {
         return __Usual._NIL;
      }
      dialogResult = (string)ObvaRo.RT.Functions.IVarGet(dialog, "eDialogprepocet");
   }
   select = new SQLSelect(selectStatement, Global.Functions.oSpojenie1);
   select.Execute();
   // Rows are processed only when ShowSelError_xide returns true; otherwise nothing is done and
   // NIL is returned.
   if ((bool)UtilityFunctions.Functions.ShowSelError_xide(false, false, select))
   {
      current = 0;
      total = (int)select.RecCount;
      progress = new InfOznam(Global.Functions.oShellOkno);
      ObvaRo.RT.Functions.Send(progress, "Info", ObvaRo.RT.Functions.Str(current, 6) + "/" + ObvaRo.RT.Functions.Str(total, 6), title);
      ObvaRo.RT.Functions.Send(progress, "show");
      while (!(bool)select.EoF)
      {
         current = current + 1;
         // The key is read before the formatter is filled and recalculated, so the check further
         // down can detect that the current row's key changed meanwhile.
         contractNumber = (int)select.FIELDGET(FormSymbols._rodcis);
         RalviLor.Functions.F2_CaseFormat(Global.Functions.G_FORMAT[0], "napln", formatter, select);
         oldTax = (__Float)select.FIELDGET(FormSymbols._p_dan);
         newTax = (__Float)ObvaRo.RT.Functions.Send(formatter, "PrepocetDane", onlyCheck);
         // Progress is refreshed only on rows 20, 40, 60 and so on; with 45 rows the last shown
         // count is 40.
         if (current % 20 == 0)
         {
            ObvaRo.RT.Functions.Send(progress, "Info", ObvaRo.RT.Functions.Str(current, 6) + "/" + ObvaRo.RT.Functions.Str(total, 6), title);
         }
         // Values are compared as two-decimal strings, so 10.004 and 10.001 both give "10.00" and
         // count as equal.
         if (ObvaRo.RT.Functions.Str(oldTax, 15, 2) != ObvaRo.RT.Functions.Str(newTax, 15, 2)
            || dialogResult == "Vsetky")
         {
            // A key mismatch stops the whole run; it is counted so the "Bez závad" message is not
            // shown, and the loop exit still closes the select.
            if ((__Usual)contractNumber != select.FIELDGET(FormSymbols._rodcis))
            {
               errorDetail = "VS databázy:" + ObvaRo.Core.Functions.AllTrim(ObvaRo.RT.Functions.Str(contractNumber)) +
                  "  VS okna:" + ObvaRo.Core.Functions.AllTrim(ObvaRo.RT.Functions.Str(select.FIELDGET(FormSymbols._rodcis))) +
                  "\n";
               UtilityFunctions.Functions.OZT("!!! Chyba pri celk.prepočte - rozdielne údaje databázy a okna (VS)", errorDetail);
               differenceCount = differenceCount + 1;
               break;
            }
            // In check-only mode nothing is written; otherwise each row is updated, journalled
            // with old and new values, and committed on its own.
            if (!(onlyCheck != __Usual._NIL && (bool)onlyCheck))
            {
               RalviLor.Functions.F2_CaseFormat(Global.Functions.G_FORMAT[0], "update", formatter, select);
               ObvaRo.RT.Functions.Send(this.Owner, "P_Zurnal",
                  select.FIELDGET(FormSymbols._tmst), Global.Functions.CCODE,
                  select.FIELDGET(FormSymbols._rodcis),
                  "U",
                  "M",
                  Global.Functions.G_FORMAT[0],
                  newTax,
                  __Usual._NIL,
                  oldTax);
               ObvaRo.RT.Functions.Send(Global.Functions.oShellOkno, "commit");
            }
            // Report lines and the difference count are added only when G_PRIVILEG is false, so
            // with it true the run ends with "Bez závad" unless a key mismatch occurred.
            if (!Global.Functions.G_PRIVILEG)
            {
               differenceCount = differenceCount + 1;
               // The last column is old minus new, e.g. 120.50 and 100.00 give 20.50.
               report = report +
                  ObvaRo.RT.Functions.Str(select.FIELDGET(FormSymbols._rodcis), 7) +
                  "  " +
                  ObvaRo.RT.Functions.Str(oldTax, 15, 2) +
                  "  " +
                  ObvaRo.RT.Functions.Str(newTax, 15, 2) +
                  "  " +
                  ObvaRo.RT.Functions.Str(oldTax - newTax, 15, 2);
               report = report + "\r\n";
            }
         }
         select.Skip();
      }
      select.Close();
      ObvaRo.RT.Functions.Send(progress, "EndWindow", true);
      if (differenceCount == 0)
      {
         UtilityFunctions.Functions.OZT("Kontrola", "Bez závad");
         return __Usual._NIL;
      }
      // The report is displayed only when the dialog path was taken.
      if (!(withoutDialog != __Usual._NIL && (bool)withoutDialog))
      {
         UtilityFunctions.Functions.ZobrazCezWrite(report);
      }
      return __Usual._NIL;
   }
   return __Usual._NIL;
}

[ClipperCallingConvention(new string[] { "oMouseEvent" })]
public override __Usual MouseButtonDoubleClick(params __Usual[] x)
{
   // Outside the browse view Rôzne_Riadok runs, in it Rôzne_Obraz; the window itself is returned.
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
}
