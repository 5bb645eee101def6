    /*
     * Defines one static class of shared ObvaRo __Symbol values, each built from a fixed
     * upper-case string, for other code to read as ControlSymbols fields. No method runs here. The
     * only work is done by the field initializers, which the runtime executes during type
     * initialization, each passing its string to the __Symbol constructor. The initializers never
     * read one another, so their order carries no meaning and entries can be added or moved
     * freely. Callers share these instances rather than owning them, and readonly stops any field
     * from being pointed at a different symbol after initialization.
     */
    using ObvaRo;
    using Xs = ObvaRo;
    using Vo = ObvaRo.VO;

    /// <summary>
    /// Holds one shared ObvaRo __Symbol instance per control or field name so the forms can refer
    /// to a control or data column by symbol without building a new symbol at each use. Every field
    /// is static readonly and is created once, when the class is first used, so all forms see the
    /// same instance for a given name.
    /// </summary>
    internal static class ControlSymbols {
        /// <summary>
        /// Field names follow one of two patterns: an underscore plus the string in lower case, as
        /// here, or a descriptive name that does not echo the string. Code that looks a symbol up
        /// by its text should therefore search the string literals, not the field names.
        /// </summary>
        internal static readonly ObvaRo.__Symbol _bbrowser1 = new ObvaRo.__Symbol("BBROWSER1");
        internal static readonly ObvaRo.__Symbol _auto = new ObvaRo.__Symbol("AUTO");
        internal static readonly ObvaRo.__Symbol _bbrowser2 = new ObvaRo.__Symbol("BBROWSER2");
        internal static readonly ObvaRo.__Symbol _btnnacitajpodanie = new ObvaRo.__Symbol("BTNNACITAJPODANIE");
        internal static readonly ObvaRo.__Symbol _groupbox1 = new ObvaRo.__Symbol("GROUPBOX1");
        internal static readonly ObvaRo.__Symbol _groupbox2 = new ObvaRo.__Symbol("GROUPBOX2");
        internal static readonly ObvaRo.__Symbol _chknezobrazovat = new ObvaRo.__Symbol("CHKNEZOBRAZOVAT");
        /// <summary>
        /// NoConfirmationCheckBoxSymbol is one of the descriptively named fields, and its text is
        /// CHKBEZPOTVRDENIA. Renaming the field changes only C# references, while editing the
        /// string changes which name every user of the field reaches.
        /// </summary>
        internal static readonly ObvaRo.__Symbol NoConfirmationCheckBoxSymbol = new ObvaRo.__Symbol("CHKBEZPOTVRDENIA");
        internal static readonly ObvaRo.__Symbol ShowSubmissionButtonSymbol = new ObvaRo.__Symbol("BTNZOBRAZPODANIE");
        internal static readonly ObvaRo.__Symbol CompareSubmissionButtonSymbol = new ObvaRo.__Symbol("BTNPOROVNAJPODANIE");
        internal static readonly ObvaRo.__Symbol _btnodmietnipodanie = new ObvaRo.__Symbol("BTNODMIETNIPODANIE");
        internal static readonly ObvaRo.__Symbol _btnnacitajpodaniebezzapisu = new ObvaRo.__Symbol("BTNNACITAJPODANIEBEZZAPISU");
        internal static readonly ObvaRo.__Symbol _infoupvs = new ObvaRo.__Symbol("INFOUPVS");
        /// <summary>
        /// Entries are not grouped by kind: strings with prefixes such as BTN, CHK and GROUPBOX sit
        /// beside plain ones like EXPRESSION, FIELD and FORMAT, so a symbol's position in the list
        /// says nothing about how it is used.
        /// </summary>
        internal static readonly ObvaRo.__Symbol _expression = new ObvaRo.__Symbol("EXPRESSION");
        internal static readonly ObvaRo.__Symbol SurnameShortSymbol = new ObvaRo.__Symbol("PRIEZV");
        internal static readonly ObvaRo.__Symbol _field = new ObvaRo.__Symbol("FIELD");
        /// <summary>
        /// RCICO, RC, RODCIS, RODCIS1, POV_RODCIS and MAXRC are separate strings, so each gets its
        /// own symbol. No two fields in this class share a string, and adding a field with an
        /// existing string would construct a second instance rather than reuse this one.
        /// </summary>
        internal static readonly ObvaRo.__Symbol _rcico = new ObvaRo.__Symbol("RCICO");
        internal static readonly ObvaRo.__Symbol _status = new ObvaRo.__Symbol("STATUS");
        internal static readonly ObvaRo.__Symbol _chkbox1 = new ObvaRo.__Symbol("CHKBOX1");
        internal static readonly ObvaRo.__Symbol KsSymbol = new ObvaRo.__Symbol("KS");
        internal static readonly ObvaRo.__Symbol _format = new ObvaRo.__Symbol("FORMAT");
        internal static readonly ObvaRo.__Symbol TypeWsSymbol = new ObvaRo.__Symbol("TYP_WS");
        internal static readonly ObvaRo.__Symbol _popis_ws = new ObvaRo.__Symbol("POPIS_WS");
        internal static readonly ObvaRo.__Symbol _pov_rodcis = new ObvaRo.__Symbol("POV_RODCIS");
        internal static readonly ObvaRo.__Symbol IdUpvsSymbol = new ObvaRo.__Symbol("ID_UPVS");
        internal static readonly ObvaRo.__Symbol _rodcis = new ObvaRo.__Symbol("RODCIS");
        internal static readonly ObvaRo.__Symbol _priezvisko = new ObvaRo.__Symbol("PRIEZVISKO");
        internal static readonly ObvaRo.__Symbol _rodcis1 = new ObvaRo.__Symbol("RODCIS1");
        internal static readonly ObvaRo.__Symbol _multilineedit1 = new ObvaRo.__Symbol("MULTILINEEDIT1");
        /// <summary>
        /// BTNOK1, BTNOK2 and BTNOK are three separate entries with nothing here linking them, so
        /// code that handles all three must reference each field.
        /// </summary>
        internal static readonly ObvaRo.__Symbol OkButton1Symbol = new ObvaRo.__Symbol("BTNOK1");
        internal static readonly ObvaRo.__Symbol _multilineedit2 = new ObvaRo.__Symbol("MULTILINEEDIT2");
        internal static readonly ObvaRo.__Symbol OkButton2Symbol = new ObvaRo.__Symbol("BTNOK2");
        internal static readonly ObvaRo.__Symbol OkButtonSymbol = new ObvaRo.__Symbol("BTNOK");
        internal static readonly ObvaRo.__Symbol _multilineedit3 = new ObvaRo.__Symbol("MULTILINEEDIT3");
        internal static readonly ObvaRo.__Symbol _multilineedit4 = new ObvaRo.__Symbol("MULTILINEEDIT4");
        internal static readonly ObvaRo.__Symbol _multilineedit5 = new ObvaRo.__Symbol("MULTILINEEDIT5");
        internal static readonly ObvaRo.__Symbol _multilineedit6 = new ObvaRo.__Symbol("MULTILINEEDIT6");
        internal static readonly ObvaRo.__Symbol _multilineedit7 = new ObvaRo.__Symbol("MULTILINEEDIT7");
        internal static readonly ObvaRo.__Symbol _multilineedit8 = new ObvaRo.__Symbol("MULTILINEEDIT8");
        internal static readonly ObvaRo.__Symbol BackButtonSymbol = new ObvaRo.__Symbol("BTNNAVRAT");
        /// <summary>
        /// Group-box entries run from GROUPBOX1 to GROUPBOX4, then 6 to 8, with GROUPBOX5, 9 and 10
        /// placed further down. The gap has no effect, because each initializer stands alone.
        /// </summary>
        internal static readonly ObvaRo.__Symbol _groupbox3 = new ObvaRo.__Symbol("GROUPBOX3");
        internal static readonly ObvaRo.__Symbol _groupbox4 = new ObvaRo.__Symbol("GROUPBOX4");
        internal static readonly ObvaRo.__Symbol _groupbox6 = new ObvaRo.__Symbol("GROUPBOX6");
        internal static readonly ObvaRo.__Symbol _groupbox7 = new ObvaRo.__Symbol("GROUPBOX7");
        internal static readonly ObvaRo.__Symbol _groupbox8 = new ObvaRo.__Symbol("GROUPBOX8");
        internal static readonly ObvaRo.__Symbol _txtedesk_evidpopl = new ObvaRo.__Symbol("TXTEDESK_EVIDPOPL");
        internal static readonly ObvaRo.__Symbol _txtrc_evidpopl = new ObvaRo.__Symbol("TXTRC_EVIDPOPL");
        internal static readonly ObvaRo.__Symbol _txtrc_podanie = new ObvaRo.__Symbol("TXTRC_PODANIE");
        internal static readonly ObvaRo.__Symbol _txtedesk_podanie = new ObvaRo.__Symbol("TXTEDESK_PODANIE");
        internal static readonly ObvaRo.__Symbol _groupbox5 = new ObvaRo.__Symbol("GROUPBOX5");
        internal static readonly ObvaRo.__Symbol _groupbox9 = new ObvaRo.__Symbol("GROUPBOX9");
        internal static readonly ObvaRo.__Symbol _groupbox10 = new ObvaRo.__Symbol("GROUPBOX10");
        internal static readonly ObvaRo.__Symbol _infopanel2 = new ObvaRo.__Symbol("INFOPANEL2");
        internal static readonly ObvaRo.__Symbol _ulica = new ObvaRo.__Symbol("ULICA");
        internal static readonly ObvaRo.__Symbol _obec = new ObvaRo.__Symbol("OBEC");
        /// <summary>
        /// PostalCodeSymbol wraps PSC, NameSymbol wraps NAZOV and CitySymbol wraps TMST. For these
        /// descriptive fields the string, not the field name, is what the symbol actually carries.
        /// </summary>
        internal static readonly ObvaRo.__Symbol PostalCodeSymbol = new ObvaRo.__Symbol("PSC");
        internal static readonly ObvaRo.__Symbol NameSymbol = new ObvaRo.__Symbol("NAZOV");
        internal static readonly ObvaRo.__Symbol _statt = new ObvaRo.__Symbol("STATT");
        internal static readonly ObvaRo.__Symbol CitySymbol = new ObvaRo.__Symbol("TMST");
        internal static readonly ObvaRo.__Symbol _foico = new ObvaRo.__Symbol("FOICO");
        internal static readonly ObvaRo.__Symbol _prav = new ObvaRo.__Symbol("PRAV");
        internal static readonly ObvaRo.__Symbol RcSymbol = new ObvaRo.__Symbol("RC");
        internal static readonly ObvaRo.__Symbol TaxIdSymbol = new ObvaRo.__Symbol("DIC");
        internal static readonly ObvaRo.__Symbol _titul = new ObvaRo.__Symbol("TITUL");
        internal static readonly ObvaRo.__Symbol _meno = new ObvaRo.__Symbol("MENO");
        internal static readonly ObvaRo.__Symbol _fofirma = new ObvaRo.__Symbol("FOFIRMA");
        internal static readonly ObvaRo.__Symbol PaymentDateSymbol = new ObvaRo.__Symbol("DATPLATZTP");
        internal static readonly ObvaRo.__Symbol _datum_podania = new ObvaRo.__Symbol("DATUM_PODANIA");
        internal static readonly ObvaRo.__Symbol _idgovis = new ObvaRo.__Symbol("IDGOVIS");
        internal static readonly ObvaRo.__Symbol MaxRcSymbol = new ObvaRo.__Symbol("MAXRC");
        internal static readonly ObvaRo.__Symbol _ico_org = new ObvaRo.__Symbol("ICO_ORG");
        /// <summary>
        /// Strings containing an underscore, such as ID_ADR or ULICA_BC, keep it. The lower-case
        /// field names copy the underscore, giving _ulica_bc, while descriptive names like
        /// IdAddressSymbol do not.
        /// </summary>
        internal static readonly ObvaRo.__Symbol IdAddressSymbol = new ObvaRo.__Symbol("ID_ADR");
        internal static readonly ObvaRo.__Symbol _ulica_bc = new ObvaRo.__Symbol("ULICA_BC");
        internal static readonly ObvaRo.__Symbol _cislo_or = new ObvaRo.__Symbol("CISLO_OR");
        internal static readonly ObvaRo.__Symbol _cislo_su = new ObvaRo.__Symbol("CISLO_SU");
        internal static readonly ObvaRo.__Symbol _mesto = new ObvaRo.__Symbol("MESTO");
        internal static readonly ObvaRo.__Symbol _email = new ObvaRo.__Symbol("EMAIL");
        internal static readonly ObvaRo.__Symbol PhoneSymbol = new ObvaRo.__Symbol("TEL");
        internal static readonly ObvaRo.__Symbol FaxSymbol = new ObvaRo.__Symbol("FAX");
        internal static readonly ObvaRo.__Symbol _titul_pred = new ObvaRo.__Symbol("TITUL_PRED");
        internal static readonly ObvaRo.__Symbol CompanyName1Symbol = new ObvaRo.__Symbol("NAZFIR1");
        internal static readonly ObvaRo.__Symbol _titul_za = new ObvaRo.__Symbol("TITUL_ZA");
        internal static readonly ObvaRo.__Symbol _dico = new ObvaRo.__Symbol("DICO");
        internal static readonly ObvaRo.__Symbol BirthDateSymbol = new ObvaRo.__Symbol("DAT_NAR");
        internal static readonly ObvaRo.__Symbol _popis = new ObvaRo.__Symbol("POPIS");
        internal static readonly ObvaRo.__Symbol _poplatok = new ObvaRo.__Symbol("POPLATOK");
        internal static readonly ObvaRo.__Symbol _selectint = new ObvaRo.__Symbol("SELECTINT");
        internal static readonly ObvaRo.__Symbol ShowAttachmentButtonSymbol = new ObvaRo.__Symbol("BTNZOBRAZPRILOHU");
        internal static readonly ObvaRo.__Symbol _infoprilohy = new ObvaRo.__Symbol("INFOPRILOHY");
        internal static readonly ObvaRo.__Symbol _subor_fs = new ObvaRo.__Symbol("SUBOR_FS");
        internal static readonly ObvaRo.__Symbol _cesta_fs = new ObvaRo.__Symbol("CESTA_FS");
        /// <summary>
        /// RzSymbol carries R_Z with its underscore, while the field name drops it.
        /// </summary>
        internal static readonly ObvaRo.__Symbol RzSymbol = new ObvaRo.__Symbol("R_Z");
        internal static readonly ObvaRo.__Symbol _cspisu = new ObvaRo.__Symbol("CSPISU");
        internal static readonly ObvaRo.__Symbol _btnopustit = new ObvaRo.__Symbol("BTNOPUSTIT");
        internal static readonly ObvaRo.__Symbol _txt_popis = new ObvaRo.__Symbol("TXT_POPIS");
        internal static readonly ObvaRo.__Symbol _txt_poplatok = new ObvaRo.__Symbol("TXT_POPLATOK");
        internal static readonly ObvaRo.__Symbol _txt_spis = new ObvaRo.__Symbol("TXT_SPIS");
        /// <summary>
        /// DialogCatalogButtonSymbol and CatalogPanelButtonSymbol carry CISELNIKDLGOPBK and
        /// CISELNIKPNLOPBK. The two strings differ only in their middle letters, so a slip when
        /// editing one would bind that field to a different name without any compile error.
        /// </summary>
        internal static readonly ObvaRo.__Symbol DialogCatalogButtonSymbol = new ObvaRo.__Symbol("CISELNIKDLGOPBK");
        internal static readonly ObvaRo.__Symbol _btnupravit = new ObvaRo.__Symbol("BTNUPRAVIT");
        internal static readonly ObvaRo.__Symbol DeleteButtonSymbol = new ObvaRo.__Symbol("BTNVYMAZAT");
        internal static readonly ObvaRo.__Symbol _btnpridat = new ObvaRo.__Symbol("BTNPRIDAT");
        internal static readonly ObvaRo.__Symbol _ciselniklist = new ObvaRo.__Symbol("CISELNIKLIST");
        /// <summary>
        /// This is the last entry, and new symbols can be appended after it. Because the class is
        /// static and internal, only code in the same assembly can read these fields.
        /// </summary>
        internal static readonly ObvaRo.__Symbol CatalogPanelButtonSymbol = new ObvaRo.__Symbol("CISELNIKPNLOPBK");
    }
