using System.Linq;
using ObvaRo;
using VO;
using static Global.Functions;
using static RalviLor.OdpadyJalvizoDefines;
using RT = ObvaRo.RT.Functions;
using Core = ObvaRo.Core.Functions;
using Util = UtilityFunctions.Functions;

namespace RalviLor
{
    public partial class W_OdpadyJalvizo : DataWindow
    {
        protected SingleLineEdit oDCRODCIS, oDCPRIEZVISKO, oDCKS, oDCulica, oDCrodcis1, ExitDate, FromDate, ToDate, oDCpocet, oDCstolicky, oDCsadzba, TaxAmount, oDCuhrp_dan,
            oDCzvysp_dan, oDCpokuty, oDCuhrpok, oDCzvyspok, oDCspolu, oDCpovpopl, oDCulava, oDCpoplnadoba, oDCpoplatok, oDCdatstorno, Note, ContainerType, TimestampEdit;
        protected SingleLineEdit Surname, oDCmeno1, oDCdatnar1, oDCulica1, PersonId, oDCdatumod1, oDCdatumdo1, oDCzapocitaj, Remark, RecordId;
        protected FixedText oDCtxtperc, oDCFixedText21, oDCFixedText22, oDCFixedText24, oDCFixedTextpriezv, oDCFixedTextmeno, oDCFixedTextdatnar, oDCtxtRC,
            oDCFixedTextDatumOd1, oDCFixedTextDatumDo1, oDCFixedTextZap1, oDCtxtPoznamka;
        protected ComboBox oDCtyp_odpad;
        protected CheckBox oDCPrav, oDCkorekcia;
        protected ListView RecordList;
        protected PushButton oCCbtnstorno, oCCbtnAktualizuj, oCCbtnPridat, oCCbtnUpravit, oCCbtnVymazat, OkButton, oCCbtnOpustit, oCCbtnNuluj;
        /// <summary>
        /// The browse window whose server row this form edits. NaplnOdpady reads it by default, and
        /// OK and Opustiť reopen the list at its record.
        /// </summary>
        protected object oAktBrowser;
        /// <summary>
        /// Opustiť asks for confirmation only while this is true; OK clears it.
        /// </summary>
        protected bool BolaZmena;

        public W_OdpadyJalvizo(object oOwner, __Usual nId, __Usual oServer, __Usual uExtra) : base(oOwner)
        {
            Caption = "[Odpady]";
            oDCRODCIS = new SingleLineEdit(this, W_ODPADYCIFER_RODCIS);
            oDCPRIEZVISKO = new SingleLineEdit(this, W_ODPADYCIFER_PRIEZVISKO);
            oDCKS = new SingleLineEdit(this, W_ODPADYCIFER_KS);
            oDCPrav = new CheckBox(this, W_ODPADYCIFER_PRAV, "Právnická osoba");
            oDCulica = new SingleLineEdit(this, W_ODPADYCIFER_ULICA);
            oDCrodcis1 = new SingleLineEdit(this, W_ODPADYCIFER_RODCIS1);
            ExitDate = new SingleLineEdit(this, W_ODPADYCIFER_DATVYST, "datvyst");
            FromDate = new SingleLineEdit(this, W_ODPADYCIFER_OD1, "od1");
            ToDate = new SingleLineEdit(this, W_ODPADYCIFER_DO1, "do1");
            oDCtyp_odpad = new ComboBox(this, W_ODPADYCIFER_TYP_ODPAD);
            oDCpocet = new SingleLineEdit(this, W_ODPADYCIFER_POCET);
            oDCstolicky = new SingleLineEdit(this, W_ODPADYCIFER_STOLICKY);
            ContainerType = new SingleLineEdit(this, W_ODPADYCIFER_DRUHNADOBY, "druhnadoby");
            oDCsadzba = new SingleLineEdit(this, W_ODPADYCIFER_SADZBA);
            oDCpoplatok = new SingleLineEdit(this, W_ODPADYCIFER_POPLATOK);
            oDCpoplnadoba = new SingleLineEdit(this, W_ODPADYCIFER_POPLNADOBA);
            oDCkorekcia = new CheckBox(this, W_ODPADYCIFER_KOREKCIA, "Korekcia");
            oCCbtnstorno = new PushButton(this, W_ODPADYCIFER_BTNSTORNO, "Storno", "btnstorno");
            oDCFixedText21 = new FixedText(this, W_ODPADYCIFER_FIXEDTEXT21, "Pôvodný poplatok");
            oDCpovpopl = new SingleLineEdit(this, W_ODPADYCIFER_POVPOPL);
            oDCFixedText22 = new FixedText(this, W_ODPADYCIFER_FIXEDTEXT22, "Úľava");
            oDCulava = new SingleLineEdit(this, W_ODPADYCIFER_ULAVA);
            oDCtxtperc = new FixedText(this, W_ODPADYCIFER_TXTPERC, "%");
            oDCpokuty = new SingleLineEdit(this, W_ODPADYCIFER_POKUTY);
            oDCFixedText24 = new FixedText(this, W_ODPADYCIFER_FIXEDTEXT24, "Dátum storna");
            oDCdatstorno = new SingleLineEdit(this, W_ODPADYCIFER_DATSTORNO);
            TaxAmount = new SingleLineEdit(this, W_ODPADYCIFER_P_DAN, "p_dan");
            oDCuhrp_dan = new SingleLineEdit(this, W_ODPADYCIFER_UHRP_DAN);
            oDCzvysp_dan = new SingleLineEdit(this, W_ODPADYCIFER_ZVYSP_DAN);
            oDCuhrpok = new SingleLineEdit(this, W_ODPADYCIFER_UHRPOK);
            oDCzvyspok = new SingleLineEdit(this, W_ODPADYCIFER_ZVYSPOK);
            oDCspolu = new SingleLineEdit(this, W_ODPADYCIFER_SPOLU);
            Note = new SingleLineEdit(this, W_ODPADYCIFER_POZN, "pozn");
            TimestampEdit = new SingleLineEdit(this, W_ODPADYCIFER_TMST, "tmst");
            oCCbtnAktualizuj = new PushButton(this, W_ODPADYCIFER_BTNAKTUALIZUJ, "Aktualizuj z evidencie", "btnAktualizuj");
            RecordList = new ListView(this, W_ODPADYCIFER_ZOZNAMVIEW);
            oDCFixedTextpriezv = new FixedText(this, W_ODPADYCIFER_FIXEDTEXTPRIEZV, "Priezvisko");
            Surname = new SingleLineEdit(this, W_ODPADYCIFER_PRIEZV1, "priezv1");
            oDCFixedTextmeno = new FixedText(this, W_ODPADYCIFER_FIXEDTEXTMENO, "Meno");
            oDCmeno1 = new SingleLineEdit(this, W_ODPADYCIFER_MENO1);
            oDCFixedTextdatnar = new FixedText(this, W_ODPADYCIFER_FIXEDTEXTDATNAR, "Dátum nar.");
            oDCdatnar1 = new SingleLineEdit(this, W_ODPADYCIFER_DATNAR1);
            oDCulica1 = new SingleLineEdit(this, W_ODPADYCIFER_ULICA1);
            oDCtxtRC = new FixedText(this, W_ODPADYCIFER_TXTRC, "RČ");
            PersonId = new SingleLineEdit(this, W_ODPADYCIFER_RC, "rc");
            oDCFixedTextDatumOd1 = new FixedText(this, W_ODPADYCIFER_FIXEDTEXTDATUMOD1, "Dátum od");
            oDCdatumod1 = new SingleLineEdit(this, W_ODPADYCIFER_DATUMOD1);
            oDCFixedTextDatumDo1 = new FixedText(this, W_ODPADYCIFER_FIXEDTEXTDATUMDO1, "Dátum do");
            oDCdatumdo1 = new SingleLineEdit(this, W_ODPADYCIFER_DATUMDO1);
            oDCFixedTextZap1 = new FixedText(this, W_ODPADYCIFER_FIXEDTEXTZAP1, "Započítať");
            oDCzapocitaj = new SingleLineEdit(this, W_ODPADYCIFER_ZAPOCITAJ);
            oDCtxtPoznamka = new FixedText(this, W_ODPADYCIFER_TXTPOZNAMKA, "Poznámka");
            Remark = new SingleLineEdit(this, W_ODPADYCIFER_POZNAMKA, "poznamka");
            RecordId = new SingleLineEdit(this, W_ODPADYCIFER_IDZOZNAM, "idzoznam");
            oCCbtnPridat = new PushButton(this, W_ODPADYCIFER_BTNPRIDAT, "Pridať", "btnPridat");
            oCCbtnUpravit = new PushButton(this, W_ODPADYCIFER_BTNUPRAVIT, "Upraviť", "btnUpravit");
            oCCbtnVymazat = new PushButton(this, W_ODPADYCIFER_BTNVYMAZAT, "Vymazať", "btnVymazat");
            OkButton = new PushButton(this, W_ODPADYCIFER_BTNOK, "OK", "btnOK");
            oCCbtnOpustit = new PushButton(this, W_ODPADYCIFER_BTNOPUSTIT, "Opustiť", "btnOpustit");
            oCCbtnNuluj = new PushButton(this, W_ODPADYCIFER_BTNNULUJ, "Nuluj", "btnNuluj");
            // The period edits hold dates (PrepocetDane counts their days).
            FromDate.Value = ToDate.Value = default(__Date);
            // Shown by the edit form (PostInit), the storno button or a person's edit.
            foreach (Control oCtl in Osoba().Concat(new Control[] { RecordId, oDCFixedTextpriezv, oDCFixedTextmeno, oDCFixedTextdatnar, oDCtxtRC, oDCFixedTextDatumOd1,
                oDCFixedTextDatumDo1, oDCFixedTextZap1, oDCtxtPoznamka, oCCbtnPridat, oCCbtnUpravit, oCCbtnVymazat, OkButton, oCCbtnOpustit, oCCbtnNuluj }))
                oCtl.Hide();
            // With no G_A_POPIS the category list stays empty.
            if (G_A_POPIS != null) foreach (__Usual cTyp in G_A_POPIS) oDCtyp_odpad.AddItem(cTyp);
            // The category and the correction are read-only here; NaplnOdpady fills them from the
            // record.
            oDCtyp_odpad.Disable();
            oDCkorekcia.Disable();
            if (!oServer.IsNil) Use(oServer);
            PostInit(new __Usual(oOwner), nId, oServer, uExtra);
        }

        /// <summary>
        /// The person edits, hidden and shown as one group; each call builds a new array.
        /// </summary>
        private SingleLineEdit[] Osoba() => new[] { Surname, oDCmeno1, oDCdatnar1, oDCulica1, PersonId, oDCdatumod1, oDCdatumdo1, oDCzapocitaj, Remark };

        /// <summary>
        /// x holds the ListView, the column name symbol, the width and the caption; all four are
        /// required.
        /// </summary>
        public virtual __Usual PridajColumn(params __Usual[] x)
        {
            ((ListView)__Usual.ToObject(x[0])).AddColumn(new ListViewColumn { NameSym = x[1], Width = x[2], Caption = x[3] });
            return this;
        }

        /// <summary>
        /// x[0] is required; the list filled is always RecordList.
        /// </summary>
        public virtual __Usual NaplnZoznam(params __Usual[] x) => Functions.NaplnZoznam(x[0], RecordList);

        /// <summary>Loads the form from the row of pServer (default: the browse window's server).</summary>
        public virtual __Usual NaplnOdpady(params __Usual[] x)
        {
            // An explicit non-NIL server wins; otherwise the row of the browse window's server is
            // loaded.
            object oServer = __Usual.ToObject(x.Length > 0 && !x[0].IsNil ? x[0] : RT.IVarGet(oAktBrowser, "server"));
            foreach (var (oCtl, cPole) in new (Control, string)[] { (TimestampEdit, "tmst"), (oDCRODCIS, "rodcis"), (oDCPRIEZVISKO, "priezvisko"), (oDCKS, "ks"),
                (oDCulica, "ulica"), (oDCrodcis1, "rodcis1"), (ExitDate, "datvyst"), (FromDate, "od1"), (ToDate, "do1"), (oDCtyp_odpad, "typ_odpad"), (oDCpocet, "pocet"),
                (oDCstolicky, "stolicky"), (oDCsadzba, "sadzba"), (TaxAmount, "p_dan"), (oDCuhrp_dan, "uhrp_dan"), (oDCzvysp_dan, "zvysp_dan"), (oDCpokuty, "pokuty"),
                (oDCuhrpok, "uhrpok"), (oDCzvyspok, "zvyspok"), (oDCspolu, "spolu"), (oDCpovpopl, "povpopl"), (oDCulava, "ulava"), (oDCpoplnadoba, "poplnadoba"),
                (oDCpoplatok, "poplatok"), (oDCdatstorno, "datstorno"), (Note, "pozn"), (ContainerType, "druhnadoby") })
            {
                __Usual uHodnota = RT.IVarGet(oServer, cPole);
                // Text values are trimmed of padding; other values are assigned unchanged.
                oCtl.Value = __Usual.ToObject(uHodnota) is string cText ? (__Usual)cText.Trim() : uHodnota;
            }
            // prav and korekcia count as set only when they equal ".T."; any other value leaves
            // the box unchecked.
            oDCPrav.Value = __Usual.__InexactEquals(RT.IVarGet(oServer, "prav"), ".T.");
            oDCkorekcia.Value = __Usual.__InexactEquals(RT.IVarGet(oServer, "korekcia"), ".T.");
            return __Usual._NIL;
        }

        /// <summary>Shows the fields the fee of the waste category uses: the count but for the population (2, 3), the containers for 4-8.</summary>
        public virtual __Usual HideShow(params __Usual[] x)
        {
            string cTyp = Core.AllTrim(oDCtyp_odpad.CurrentText);
            // Only the first character counts. "4" to "8" show stolicky and the container type,
            // while "2" and "3" hide the count. Empty text shows the count only.
            bool lNadoba = cTyp.Length > 0 && "45678".Contains(cTyp[0]), lPocet = !cTyp.StartsWith("2") && !cTyp.StartsWith("3");
            foreach (var (oCtl, lVidno) in new (Control, bool)[] { (oDCstolicky, lNadoba), (ContainerType, lNadoba), (oDCpocet, lPocet) })
                if (lVidno) oCtl.Show(); else oCtl.Hide();
            return __Usual._NIL;
        }

        /// <summary>The browse window's caption (UtilityFunctions.Functions.StavRiadok).</summary>
        public virtual __Usual StavRiadok(params __Usual[] x) => UtilityFunctions.Functions.StavRiadok(this, x);

        public override __Usual OK(params __Usual[] x)
        {
            // The record number is read before the write and close, so the fee window reopens on
            // the same row.
            __Usual nRecno = RT.IVarGet(__Usual.ToObject(RT.IVarGet(oAktBrowser, "server")), "RECNO");
            // The write happens before the window ends; the flag is cleared because the changes
            // are now stored.
            UpdOdpady();
            BolaZmena = false;
            EndWindow();
            Util.SP4_ReOpenPoplatokOkno(nRecno, __Usual._NIL, __Usual._NIL, __Usual._NIL, __Usual._NIL, new __Usual(oAktBrowser));
            return __Usual._NIL;
        }

        public virtual __Usual Opustiť(params __Usual[] x)
        {
            __Usual nRecno = RT.IVarGet(__Usual.ToObject(RT.IVarGet(oAktBrowser, "server")), "RECNO");
            // Unchanged data leaves at once. With changes, No keeps the window open and Yes rolls
            // back the owner's transaction.
            if (BolaZmena)
            {
                if (new TextBox(Owner, "Varovanie", "Chceš skutočne návrat bez zápisu ?", TextBox.BUTTONYESNO + TextBox.BOXICONQUESTIONMARK).Show() != TextBox.BOXREPLYYES)
                    return __Usual._NIL;
                RT.Send(Owner, "Rollback");
            }
            EndWindow(true);
            // Both exits reopen the fee window on the remembered record.
            Util.SP4_ReOpenPoplatokOkno(nRecno, __Usual._NIL, __Usual._NIL, __Usual._NIL, __Usual._NIL, new __Usual(oAktBrowser));
            return __Usual._NIL;
        }

        /// <summary>Recalculates every row of the select x[0] in this hidden edit form (RalviLor.Functions.CelkPrepocetOdpady).</summary>
        public virtual __Usual CelkPrepocet(params __Usual[] x) => RalviLor.Functions.CelkPrepocetOdpady(this, x);
    }
}
