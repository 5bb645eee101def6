using ObvaRo;
using VO;
using static RalviLor.ContractFormIds;

public partial class ContractWindow : DataWindow
{
    public ContractWindow(object oOwner, __Usual nId, __Usual oServer, __Usual uExtra) : base(oOwner)
    {
        Caption = "[Zmluvy]";
        oDCRODCIS = new SingleLineEdit(this, W_ZMLUVY_RODCIS);
        oDCRODCIS1 = new SingleLineEdit(this, W_ZMLUVY_RODCIS1);
        oDCprav = new CheckBox(this, W_ZMLUVY_PRAV, "Právnická osoba");
        oDCEVC = new SingleLineEdit(this, ContractEvc);
        oDCCis_druh = new SingleLineEdit(this, ContractNumberType);
        oDCPopis_druh = new SingleLineEdit(this, W_ZMLUVY_POPIS_DRUH);
        oDCOddelenie = new SingleLineEdit(this, W_ZMLUVY_ODDELENIE);
        oDCPOV_EVC = new SingleLineEdit(this, ContractApprovalEvc);
        oDCDodatok = new CheckBox(this, W_ZMLUVY_DODATOK, "Dodatok");
        oDCPOV_UCEL = new SingleLineEdit(this, W_ZMLUVY_POV_UCEL);
        oDCPREDMET = new SingleLineEdit(this, W_ZMLUVY_PREDMET);
        oDCparccislo = new MultiLineEdit(this, W_ZMLUVY_PARCCISLO);
        oDCDat_podpis = new SingleLineEdit(this, W_ZMLUVY_DAT_PODPIS);
        oDCprev_prav = new SingleLineEdit(this, W_ZMLUVY_PREV_PRAV);
        oDCPLATNOD = new SingleLineEdit(this, W_ZMLUVY_PLATNOD);
        oDCPLATNDO = new SingleLineEdit(this, W_ZMLUVY_PLATNDO);
        oDCVymera = new SingleLineEdit(this, W_ZMLUVY_VYMERA);
        oDCsadzba = new SingleLineEdit(this, ContractRate);
        oDCp_dan = new SingleLineEdit(this, ContractPTax);
        oDCcelk_cena = new SingleLineEdit(this, W_ZMLUVY_CELK_CENA);
        oDCperc2 = new SingleLineEdit(this, W_ZMLUVY_PERC2);
        oDCperc1 = new SingleLineEdit(this, W_ZMLUVY_PERC1);
        oDCuhrp_dan = new SingleLineEdit(this, ContractUhrpTax);
        oDCPRIEZVISKO = new SingleLineEdit(this, W_ZMLUVY_PRIEZVISKO);
        oDCKs = new SingleLineEdit(this, ContractConstSymbol);
        oDCDruh = new ComboBox(this, ContractKind);
        oDCplatzml = new SingleLineEdit(this, ContractPaymentAmount);
        oDCpov_dat = new SingleLineEdit(this, ContractApprovalDate);
        // These six edits start as null dates rather than empty, so an unfilled field still holds
        // a date-typed value.
        foreach (SingleLineEdit oDatum in new[] { oDCDat_podpis, oDCprev_prav, oDCPLATNOD, oDCPLATNDO, oDCplatzml, oDCpov_dat }) oDatum.Value = __Date.NullDate();
        oDCZPico1 = new SingleLineEdit(this, W_ZMLUVY_ZPICO1);
        oDCZPnazov1 = new SingleLineEdit(this, ContractZpName1);
        oDCZPulica1 = new SingleLineEdit(this, W_ZMLUVY_ZPULICA1);
        oDCZPmesto1 = new SingleLineEdit(this, W_ZMLUVY_ZPMESTO1);
        oDCZPico = new SingleLineEdit(this, W_ZMLUVY_ZPICO);
        oDCZPnazov = new SingleLineEdit(this, ContractZpName);
        oDCZPulica = new SingleLineEdit(this, W_ZMLUVY_ZPULICA);
        oDCZPmesto = new SingleLineEdit(this, W_ZMLUVY_ZPMESTO);
        oDCzvysp_dan = new SingleLineEdit(this, ContractIncreasedTax);
        oDCpokuty = new SingleLineEdit(this, W_ZMLUVY_POKUTY);
        oDCuhrpok = new SingleLineEdit(this, ContractUhrpOk);
        oDCzvyspok = new SingleLineEdit(this, ContractSurcharge);
        oDCspolu = new SingleLineEdit(this, W_ZMLUVY_SPOLU);
        oDCKorekcia = new CheckBox(this, ContractCorrection, "Korekcia");
        oDCpozn = new MultiLineEdit(this, ContractNote);
        oDCGroupBox14 = new GroupBox(this, W_ZMLUVY_GROUPBOX14, "Dodatky");
        oCCBtnUloz = new PushButton(this, ContractButtonSave, "Ulož dodatok", "Save");
        oCCBtnVymaz = new PushButton(this, ContractButtonDelete, "Vymaž dodatok", "Delete");
        oDCFixedText44 = new FixedText(this, W_ZMLUVY_FIXEDTEXT44);
        oDCFixedText45 = new FixedText(this, W_ZMLUVY_FIXEDTEXT45);
        oDCtxtep_dan = new FixedText(this, W_ZMLUVY_TXTEP_DAN);
        oDCep_dan = new SingleLineEdit(this, ContractEpTax);
        oDCeuhrp_dan = new SingleLineEdit(this, ContractUhrpEpTax);
        oDCtxteuhrp_dan = new FixedText(this, ContractTextUhrpEpTax);
        oDCtxtespolu = new FixedText(this, W_ZMLUVY_TXTESPOLU);
        oDCespolu = new SingleLineEdit(this, W_ZMLUVY_ESPOLU);
        // The addenda list is a child window inside FormPanel, created after every other control
        // of the form.
        FormPanel.Controls.Add(oSFDodatky = new Dodatky(this));
        // These columns, in this order, make up the browse view of the contract; the oDB fields
        // are assigned as the array is built.
        foreach (var oStlpec in new[] { oDBRODCIS = new DataColumn("rodcis"), oDBPRIEZVISKO = new DataColumn("priezvisko"), oDBEVC = new DataColumn("evc"),
            oDBCIS_DRUH = new DataColumn("cis_druh"), oDBPREDMET = new DataColumn("predmet"), oDBDAT_PODPIS = new DataColumn("dat_podpis"),
            oDBPREV_PRAV = new DataColumn("prev_prav"), oDBPERC2 = new DataColumn("perc2"), oDBEP_DAN = new DataColumn("ep_dan"),
            oDBEUHRP_DAN = new DataColumn("euhrp_dan"), oDBESPOLU = new DataColumn("espolu") })
            Browser.AddColumn(oStlpec);
        // A NIL server leaves the window without data; otherwise the server is attached before
        // PostInit runs.
        if (!oServer.IsNil) Use(oServer);
        PostInit(new __Usual(oOwner), nId, oServer, uExtra);
    }
}

/// <summary>The addenda of a contract (zml_dodatky&lt;ROK&gt;): a list inside the contract window's form.</summary>
public class Dodatky : DataWindow
{
    public Dodatky(DataWindow oOwner) : base(oOwner)
    {
        ((System.Windows.Forms.Form)this).Owner = null;
        TopLevel = false;
        FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
        Height = 160;
        foreach (var (cPole, cNadpis) in new[] { ("dat_podpis", "Podpis"), ("prev_prav", "Termín"), ("popis_druh", "Obsah"), ("parccislo", "Parcela"),
            ("perc2", "Suma"), ("pov_ucel", "Popis"), ("dodatok", "Dodatok") })
            Browser.AddColumn(new DataColumn(cPole, cNadpis));
        // Always shown as a list; these seven columns are its whole layout.
        ViewAs(FormSymbols._browseview);
        // The parent does not show a child form, so it is made visible here.
        Visible = true;
    }
}
