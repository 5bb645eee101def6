#pragma warning disable 1591

    public partial class W_Verej : VO.DataWindow
    {
        protected VO.DataColumn oDBRODCIS   ;
        protected VO.DataColumn oDBrodcis1   ;
        protected VO.DataColumn PriezviskoColumn   ;
        protected VO.DataColumn VyuzitieColumn   ;
        protected VO.DataColumn oDBUMIESTNENIE   ;
        protected VO.DataColumn oDBDATUMOD   ;
        protected VO.DataColumn DateToColumn   ;
        protected VO.DataColumn DaysColumn   ;
        protected VO.DataColumn oDBVYMERA   ;
        protected VO.DataColumn RateColumn   ;
        protected VO.DataColumn PDanColumn   ;
        protected VO.DataColumn oDBPokuty   ;
        protected VO.DataColumn UhrpDanColumn   ;
        protected VO.DataColumn oDBspolu   ;
        protected VO.DataColumn ExtendedPDanColumn   ;
        protected VO.DataColumn ExtendedUhrpDanColumn   ;
        protected VO.DataColumn oDBespolu   ;
        protected VO.SingleLineEdit oDCrodcis1   ;
        protected VO.SingleLineEdit oDCRODCIS   ;
        protected VO.SingleLineEdit oDCPRIEZVISKO   ;
        protected VO.SingleLineEdit oDCciskon   ;
        protected VO.CheckBox oDCztp   ;
        protected VO.CheckBox oDCZrusenie   ;
        protected VO.SingleLineEdit oDCR_Z   ;
        protected VO.SingleLineEdit oDCDAT_ROZ   ;
        protected VO.SingleLineEdit oDCziadost   ;
        protected VO.SingleLineEdit oDCsplatnost   ;
        protected VO.SingleLineEdit oDCVYUZITIE   ;
        protected VO.SingleLineEdit oDCUMIESTNENIE   ;
        protected VO.SingleLineEdit oDCSPZ   ;
        protected VO.ComboBox oDCdruh   ;
        protected VO.ComboBox oDCpopis   ;
        protected VO.SingleLineEdit oDCDATUMOD   ;
        protected VO.SingleLineEdit oDCDATUMDO   ;
        protected VO.SingleLineEdit oDCDNI   ;
        protected VO.SingleLineEdit oDCVYMERA   ;
        protected VO.SingleLineEdit oDCSADZBA   ;
        protected VO.SingleLineEdit oDCMA_DAT   ;
        protected VO.SingleLineEdit oDCvymera1   ;
        protected VO.SingleLineEdit oDCFYZ_SADZBA   ;
        protected VO.SingleLineEdit oDCFYZ_MA_DAT   ;
        protected VO.CheckBox oDCkorekcia   ;
        protected VO.SingleLineEdit oDCperc   ;
        protected VO.SingleLineEdit oDCulava   ;
        protected VO.SingleLineEdit oDCspolu   ;
        protected VO.SingleLineEdit oDCPOZN   ;
        protected VO.FixedText DecisionNumberLabel   ;
        protected VO.FixedText DecisionDateLabel   ;
        protected VO.FixedText NameLabel   ;
        protected VO.FixedText WhoLabel   ;
        protected VO.FixedText oDCSC_UMISTNENIE   ;
        protected VO.FixedText oDCSC_VYMERA   ;
        protected VO.FixedText FromLabel   ;
        protected VO.FixedText ToLabel   ;
        protected VO.FixedText RateLabel   ;
        protected VO.FixedText DueDateLabel   ;
        protected VO.FixedText DaysLabel   ;
        protected VO.FixedText oDCSC_SALDO   ;
        protected VO.FixedText NoteLabel   ;
        protected VO.FixedText oDCSC_RODCIS   ;
        protected VO.SingleLineEdit oDCP_DAN   ;
        protected VO.GroupBox oDCGroupBox1   ;
        protected VO.FixedText oDCFixedText17   ;
        protected VO.FixedText oDCFixedText18   ;
        protected VO.FixedText oDCFixedText20   ;
        protected VO.FixedText oDCFixedText21   ;
        protected VO.FixedText oDCFixedText22   ;
        protected VO.GroupBox oDCGroupBox2   ;
        protected VO.GroupBox oDCGroupBox4   ;
        protected VO.FixedText oDCFixedText26   ;
        protected VO.GroupBox oDCGroupBox6   ;
        protected VO.CheckBox oDCprav   ;
        protected VO.FixedText oDCFixedText24   ;
        protected VO.FixedText oDCFixedText25   ;
        protected VO.SingleLineEdit oDCuhrp_dan   ;
        protected VO.FixedText oDCFixedText27   ;
        protected VO.SingleLineEdit oDCPokuty   ;
        protected VO.FixedText oDCcelkom   ;
        protected VO.SingleLineEdit oDCuhrpok   ;
        protected VO.SingleLineEdit oDCzvyspok   ;
        protected VO.SingleLineEdit oDCzvysp_dan   ;
        protected VO.GroupBox oDCGroupBox5   ;
        protected VO.SingleLineEdit oDCKS   ;
        protected VO.FixedText ConstantSymbolLabel   ;
            // UPVS

        protected VO.GroupBox oDCGroupBox7   ; 	

        protected VO.SingleLineEdit oDCpopis_ws   ; 	
        protected VO.SingleLineEdit UpvsIdEdit   ; 	
        protected VO.FixedText oDCtxtid_upvs   ; 	
        protected VO.SingleLineEdit oDCtyp_ws   ; 	



        protected VO.SingleLineEdit oDCFormaVystupu   ; 	
        protected VO.FixedText oDCtxtFormaVystupu   ; 	
        protected VO.SingleLineEdit oDCCasPodania   ; 	
        protected VO.FixedText oDCtxtCasPodania   ; 	
        protected VO.SingleLineEdit oDCDatumPodania   ; 	
        protected VO.FixedText oDCtxtDatumPodania   ; 	


        protected VO.GroupBox oDCGroupUpvs   ; 	







        protected VO.SingleLineEdit oDCPocetPriloh   ; 	
        protected VO.FixedText oDCtxtPocetPriloh   ; 	
        protected VO.SingleLineEdit oDCDatumNotifikacie   ; 	
        protected VO.FixedText oDCtxtDatumNotifikacie   ; 	
        protected VO.SingleLineEdit oDCDatumPrevzatia   ; 	
        protected VO.FixedText oDCtxtDatumPrevzatia   ; 	
        protected VO.PushButton oCCbtnZobrazPrilohy   ; 	
        protected VO.FixedText oDCtxttyp_ws   ; 	

        protected object oAktBrowser;

        protected bool BolaZmena;
        protected string P_DRUH;
        protected string P_POPIS;


        public virtual ObvaRo.__Usual CasPodania { 
			get { return  FIELDGET(FormSymbols._caspodania); } 
			set { FIELDPUT(FormSymbols._caspodania, value) ; } 
		}
	public virtual ObvaRo.__Usual ciskon { 
			get { return  FIELDGET(FormSymbols._ciskon); } 
			set { FIELDPUT(FormSymbols._ciskon, value) ; } 
		}
	public virtual ObvaRo.__Usual DecisionDate { 
			get { return  FIELDGET(FormSymbols._dat_roz); } 
			set { FIELDPUT(FormSymbols._dat_roz, value) ; } 
		}
	public virtual ObvaRo.__Usual DATUMDO { 
			get { return  FIELDGET(FormSymbols._datumdo); } 
			set { FIELDPUT(FormSymbols._datumdo, value) ; } 
		}
	public virtual ObvaRo.__Usual DatumNotifikacie { 
			get { return  FIELDGET(FormSymbols._datumnotifikacie); } 
			set { FIELDPUT(FormSymbols._datumnotifikacie, value) ; } 
		}
	public virtual ObvaRo.__Usual DATUMOD { 
			get { return  FIELDGET(FormSymbols._datumod); } 
			set { FIELDPUT(FormSymbols._datumod, value) ; } 
		}
	public virtual ObvaRo.__Usual DatumPodania { 
			get { return  FIELDGET(FormSymbols._datumpodania); } 
			set { FIELDPUT(FormSymbols._datumpodania, value) ; } 
		}
	public virtual ObvaRo.__Usual DatumPrevzatia { 
			get { return  FIELDGET(FormSymbols._datumprevzatia); } 
			set { FIELDPUT(FormSymbols._datumprevzatia, value) ; } 
		}
	public virtual ObvaRo.__Usual Days { 
			get { return  FIELDGET(FormSymbols._dni); } 
			set { FIELDPUT(FormSymbols._dni, value) ; } 
		}
	public virtual ObvaRo.__Usual Kind { 
			get { return  FIELDGET(FormSymbols._druh); } 
			set { FIELDPUT(FormSymbols._druh, value) ; } 
		}
	public virtual ObvaRo.__Usual ExtendedPDan { 
			get { return  FIELDGET(FormSymbols._ep_dan); } 
			set { FIELDPUT(FormSymbols._ep_dan, value) ; } 
		}
	public virtual ObvaRo.__Usual espolu { 
			get { return  FIELDGET(FormSymbols._espolu); } 
			set { FIELDPUT(FormSymbols._espolu, value) ; } 
		}
	public virtual ObvaRo.__Usual ExtendedUhrpDan { 
			get { return  FIELDGET(FormSymbols._euhrp_dan); } 
			set { FIELDPUT(FormSymbols._euhrp_dan, value) ; } 
		}
	public virtual ObvaRo.__Usual FormaVystupu { 
			get { return  FIELDGET(FormSymbols._formavystupu); } 
			set { FIELDPUT(FormSymbols._formavystupu, value) ; } 
		}
	public virtual ObvaRo.__Usual PhysicalDueDate { 
			get { return  FIELDGET(FormSymbols._fyz_ma_dat); } 
			set { FIELDPUT(FormSymbols._fyz_ma_dat, value) ; } 
		}
	public virtual ObvaRo.__Usual PhysicalRate { 
			get { return  FIELDGET(FormSymbols._fyz_sadzba); } 
			set { FIELDPUT(FormSymbols._fyz_sadzba, value) ; } 
		}
	public virtual ObvaRo.__Usual UpvsId { 
			get { return  FIELDGET(FormSymbols._id_upvs); } 
			set { FIELDPUT(FormSymbols._id_upvs, value) ; } 
		}
	public virtual ObvaRo.__Usual Correction { 
			get { return  FIELDGET(FormSymbols._korekcia); } 
			set { FIELDPUT(FormSymbols._korekcia, value) ; } 
		}
	public virtual ObvaRo.__Usual ConstantSymbol { 
			get { return  FIELDGET(FormSymbols._ks); } 
			set { FIELDPUT(FormSymbols._ks, value) ; } 
		}
	public virtual ObvaRo.__Usual DueDate { 
			get { return  FIELDGET(FormSymbols._ma_dat); } 
			set { FIELDPUT(FormSymbols._ma_dat, value) ; } 
		}
	public virtual ObvaRo.__Usual PDan { 
			get { return  FIELDGET(FormSymbols._p_dan); } 
			set { FIELDPUT(FormSymbols._p_dan, value) ; } 
		}
	public virtual ObvaRo.__Usual Percent { 
			get { return  FIELDGET(FormSymbols._perc); } 
			set { FIELDPUT(FormSymbols._perc, value) ; } 
		}
	public virtual ObvaRo.__Usual PocetPriloh { 
			get { return  FIELDGET(FormSymbols._pocetpriloh); } 
			set { FIELDPUT(FormSymbols._pocetpriloh, value) ; } 
		}
	public virtual ObvaRo.__Usual Pokuty { 
			get { return  FIELDGET(FormSymbols._pokuty); } 
			set { FIELDPUT(FormSymbols._pokuty, value) ; } 
		}
	public virtual ObvaRo.__Usual popis { 
			get { return  FIELDGET(FormSymbols._popis); } 
			set { FIELDPUT(FormSymbols._popis, value) ; } 
		}
	public virtual ObvaRo.__Usual popis_ws { 
			get { return  FIELDGET(FormSymbols._popis_ws); } 
			set { FIELDPUT(FormSymbols._popis_ws, value) ; } 
		}
	public virtual ObvaRo.__Usual Note { 
			get { return  FIELDGET(FormSymbols._pozn); } 
			set { FIELDPUT(FormSymbols._pozn, value) ; } 
		}
	public virtual ObvaRo.__Usual Entitlement { 
			get { return  FIELDGET(FormSymbols._prav); } 
			set { FIELDPUT(FormSymbols._prav, value) ; } 
		}
	public virtual ObvaRo.__Usual PRIEZVISKO { 
			get { return  FIELDGET(FormSymbols._priezvisko); } 
			set { FIELDPUT(FormSymbols._priezvisko, value) ; } 
		}
	public virtual ObvaRo.__Usual DecisionNumber { 
			get { return  FIELDGET(FormSymbols._r_z); } 
			set { FIELDPUT(FormSymbols._r_z, value) ; } 
		}
	public virtual ObvaRo.__Usual RODCIS { 
			get { return  FIELDGET(FormSymbols._rodcis); } 
			set { FIELDPUT(FormSymbols._rodcis, value) ; } 
		}
	public virtual ObvaRo.__Usual rodcis1 { 
			get { return  FIELDGET(FormSymbols._rodcis1); } 
			set { FIELDPUT(FormSymbols._rodcis1, value) ; } 
		}
	public virtual ObvaRo.__Usual Rate { 
			get { return  FIELDGET(FormSymbols._sadzba); } 
			set { FIELDPUT(FormSymbols._sadzba, value) ; } 
		}
	public virtual ObvaRo.__Usual splatnost { 
			get { return  FIELDGET(FormSymbols._splatnost); } 
			set { FIELDPUT(FormSymbols._splatnost, value) ; } 
		}
	public virtual ObvaRo.__Usual spolu { 
			get { return  FIELDGET(FormSymbols._spolu); } 
			set { FIELDPUT(FormSymbols._spolu, value) ; } 
		}
	public virtual ObvaRo.__Usual VehiclePlate { 
			get { return  FIELDGET(FormSymbols._spz); } 
			set { FIELDPUT(FormSymbols._spz, value) ; } 
		}
	public virtual ObvaRo.__Usual WsType { 
			get { return  FIELDGET(FormSymbols._typ_ws); } 
			set { FIELDPUT(FormSymbols._typ_ws, value) ; } 
		}
	public virtual ObvaRo.__Usual UhrpDan { 
			get { return  FIELDGET(FormSymbols._uhrp_dan); } 
			set { FIELDPUT(FormSymbols._uhrp_dan, value) ; } 
		}
	public virtual ObvaRo.__Usual UhrpPenalties { 
			get { return  FIELDGET(FormSymbols._uhrpok); } 
			set { FIELDPUT(FormSymbols._uhrpok, value) ; } 
		}
	public virtual ObvaRo.__Usual ulava { 
			get { return  FIELDGET(FormSymbols._ulava); } 
			set { FIELDPUT(FormSymbols._ulava, value) ; } 
		}
	public virtual ObvaRo.__Usual UMIESTNENIE { 
			get { return  FIELDGET(FormSymbols._umiestnenie); } 
			set { FIELDPUT(FormSymbols._umiestnenie, value) ; } 
		}
	public virtual ObvaRo.__Usual VYMERA { 
			get { return  FIELDGET(FormSymbols._vymera); } 
			set { FIELDPUT(FormSymbols._vymera, value) ; } 
		}
	public virtual ObvaRo.__Usual vymera1 { 
			get { return  FIELDGET(FormSymbols._vymera1); } 
			set { FIELDPUT(FormSymbols._vymera1, value) ; } 
		}
	public virtual ObvaRo.__Usual VYUZITIE { 
			get { return  FIELDGET(FormSymbols._vyuzitie); } 
			set { FIELDPUT(FormSymbols._vyuzitie, value) ; } 
		}
	public virtual ObvaRo.__Usual ziadost { 
			get { return  FIELDGET(FormSymbols._ziadost); } 
			set { FIELDPUT(FormSymbols._ziadost, value) ; } 
		}
	public virtual ObvaRo.__Usual Zrusenie { 
			get { return  FIELDGET(FormSymbols._zrusenie); } 
			set { FIELDPUT(FormSymbols._zrusenie, value) ; } 
		}
	public virtual ObvaRo.__Usual SevereDisability { 
			get { return  FIELDGET(FormSymbols._ztp); } 
			set { FIELDPUT(FormSymbols._ztp, value) ; } 
		}
	public virtual ObvaRo.__Usual IncreasedDan { 
			get { return  FIELDGET(FormSymbols._zvysp_dan); } 
			set { FIELDPUT(FormSymbols._zvysp_dan, value) ; } 
		}
	public virtual ObvaRo.__Usual IncreasedPenalties { 
			get { return  FIELDGET(FormSymbols._zvyspok); } 
			set { FIELDPUT(FormSymbols._zvyspok, value) ; } 
		}
    
        [ObvaRo.Internal.ClipperCallingConvention(new string[] { "ppointer" })]
        public virtual ObvaRo.__Usual StavRiadok     (     params ObvaRo.__Usual[] x ) 
        {
			   ObvaRo.__Usual oSelf       ;
			   ObvaRo.__Usual cT1         ;
			   ObvaRo.__Usual cT2         ;
			   ObvaRo.__Usual cPom        ;


       if (((((x?.Length??0) < (           1     ))? ObvaRo.__Usual._NIL : (x)[(            1    ) - 1])) != ObvaRo.__Usual._NIL )
       {
      oSelf = ((x)[(            1    ) - 1]) ;
       }
       else
       {
      oSelf = this ;
       }
      cT1 = ObvaRo.Core.Functions.At("[",ObvaRo.RT.Functions.IVarGet((ObvaRo.__Usual.ToObject(oSelf)), "Caption")) ;
      cT2 = ObvaRo.Core.Functions.At("]",ObvaRo.RT.Functions.IVarGet((ObvaRo.__Usual.ToObject(oSelf)), "Caption")) ;
       if (((cT1) == (           0    )) || ((cT2) == (           0    )))
       {
      ObvaRo.RT.Functions.__InternalSend(Global.Functions.oShellOkno,"WarningMessage","StavRiadok", ObvaRo.RT.Functions.IVarGet((ObvaRo.__Usual.ToObject(oSelf)), "Caption") + "-caption nemá tvar [...]") ;
       }
       else
       {
      cPom = ObvaRo.RT.Functions.SubStr( ObvaRo.RT.Functions.IVarGet((ObvaRo.__Usual.ToObject(oSelf)), "Caption") , cT1 , (cT2 - cT1)+ (           1    )) ;
       if (ObvaRo.__Usual.__InexactEquals(oSelf, ObvaRo.__Usual._NIL ))
       {
      cPom = cPom + "  Veta:" + ObvaRo.Core.Functions.AllTrim( ObvaRo.RT.Functions.Str( ObvaRo.RT.Functions.IVarGet((ObvaRo.__Usual.ToObject(ObvaRo.RT.Functions.IVarGet((ObvaRo.__Usual.ToObject(oSelf)), "Server"))), "RecNo") , (           6    ))) ;
       }
       else
       {
      cPom = cPom + "  Veta:" + ObvaRo.Core.Functions.AllTrim( ObvaRo.RT.Functions.Str( ObvaRo.RT.Functions.IVarGet((ObvaRo.__Usual.ToObject(ObvaRo.RT.Functions.IVarGet((ObvaRo.__Usual.ToObject(oSelf)), "server"))), "RecNo") , (           6    ))) ;
       }
      cPom = cPom + "/" ;
      cPom = cPom + ObvaRo.Core.Functions.AllTrim( ObvaRo.RT.Functions.Str( ObvaRo.RT.Functions.IVarGet((ObvaRo.__Usual.ToObject(ObvaRo.RT.Functions.IVarGet((ObvaRo.__Usual.ToObject(oSelf)), "server"))), "RecCount") , (           6    ))) ;
       if (ObvaRo.RT.Functions.Len(Global.Functions.UnicavoFilter) > (       0))
       {
      cPom = cPom + " Filter:" + Global.Functions.UnicavoFilter ;
       }
       if (ObvaRo.RT.Functions.Len(Global.Functions.SQL_BYORDER) > (        0))
       {
      cPom = cPom + " Index:" + Global.Functions.SQL_BYORDER ;
       }
      ObvaRo.RT.Functions.IVarPut((ObvaRo.__Usual.ToObject(oSelf)), "Caption", cPom ) ;
       }
            return ObvaRo.__Usual._NIL;
        }
        [ObvaRo.Internal.ClipperCallingConvention(new string[] { })]
        public virtual ObvaRo.__Usual _Dopredu     (     params ObvaRo.__Usual[] x ) 
        {
       if (ObvaRo.__Usual.__InexactEquals(ObvaRo.RT.Functions.IVarGet((ObvaRo.__Usual.ToObject(ObvaRo.RT.Functions.IVarGet(oAktBrowser, "server"))), "RECNO"), ObvaRo.RT.Functions.IVarGet((ObvaRo.__Usual.ToObject(ObvaRo.RT.Functions.IVarGet(oAktBrowser, "server"))), "RECCOUNT")))
       {
      return ObvaRo.__Usual._NIL ;
       }
       else
       {
      ObvaRo.RT.Functions.__InternalSend(Global.Functions.oHodinyOkno,"Info", "     >>", " ") ;
       if (this.BolaZmena)
       {
      this.UpdVerej( ) ;
      ObvaRo.RT.Functions.__InternalSend(this.Menu,"DisableItem", 14181) ;
       }
      ObvaRo.RT.Functions.__InternalSend(ObvaRo.RT.Functions.IVarGet(oAktBrowser, "server"),"skip") ;
      ObvaRo.RT.Functions.__InternalSend(Global.Functions.oHodinyOkno,"hide") ;
      this.NaplnVerej( ) ;
      this.StavRiadok(oAktBrowser) ;
       }
            return ObvaRo.__Usual._NIL;
        }
        [ObvaRo.Internal.ClipperCallingConvention(new string[] { })]
        public virtual ObvaRo.__Usual _Späť        (     params ObvaRo.__Usual[] x ) 
        {
       if ((ObvaRo.__Usual.__InexactEquals(ObvaRo.RT.Functions.IVarGet((ObvaRo.__Usual.ToObject(ObvaRo.RT.Functions.IVarGet(oAktBrowser, "server"))), "RECNO"), (       1))))
       {
      return ObvaRo.__Usual._NIL ;
       }
       else
       {
      ObvaRo.RT.Functions.__InternalSend(Global.Functions.oHodinyOkno,"Info", "     <<", " ") ;
       if (this.BolaZmena)
       {
      this.UpdVerej( ) ;
      ObvaRo.RT.Functions.__InternalSend(this.Menu,"DisableItem", 14182) ;
       }
      ObvaRo.RT.Functions.__InternalSend(ObvaRo.RT.Functions.IVarGet(oAktBrowser, "server"),"skip", (-1)) ;
      ObvaRo.RT.Functions.__InternalSend(Global.Functions.oHodinyOkno,"hide") ;
      this.NaplnVerej( ) ;
      this.StavRiadok(oAktBrowser) ;
       }
            return ObvaRo.__Usual._NIL;
        }
    }

#pragma warning restore 1591
