/*
 * Records a citizen's registration in the database from data already gathered into shared arrays.
 * Napln_aHeader loads one submission by its id and rebuilds the shared aHeader table from it.
 * InsEvidPopl reads aHeader together with the form arrays (address, contact, person, bank and
 * representative). It builds one positional insert into evidpopl, then optional inserts into email
 * and zastupca, and asks the user to confirm each statement before running it. The helpers read
 * the value column of the label/value rows and run each statement, rolling back when it fails.
 */
using System;
using ObvaRo;

namespace Z06_OPBK
{
	public static partial class Functions {
		[ObvaRo.Internal.ClipperCallingConvention(new string[]{"pks", "prcmanzel"})]
		public static __Usual InsEvidPopl(params __Usual[] an) {
			// Arguments arrive as a Clipper-style array, and any position that is not supplied
			// becomes NIL.
			int ao=(an==null?0:an.Length);
			__Usual pks=(ao<1?__Usual._NIL:an[0]), prcmanzel=(ao<2?__Usual._NIL:an[1]);
			int maxRodcis, mEvkTelefon;
			String sCmd = "", sTimeStamp = "", mEMail = "", mIsRegTeho = "", mTypOsoby = "", mCisloDomu = "", mCisloOP = "", mNazPodm = "", mPriezvisko = "", mMeno = "";
			String mAdresaUlica = "", mAdresaCislo = "", mAdresaPSC = "", mAdresaObec = "", mAdresaOkres = "", mPriezTel = "", mMenoTel = "", mNazTel = "", mRodCis = "", mEMailAdresa = "";
			String mTelefon = "", mMobil = "", mZastupcaPriezvisko = "", mZastupcaMeno = "", mDoplnok = "", mPS = "", mObec = "", mUlica = "", mOkres = "";
			String mZaradenie = "", mPracovisko = "", mOpravnenie = "", mDruhPravFor = "", mCPtych = "", mPoradie = "";
			mOpravnenie = "";
			mDruhPravFor = "";
			mCPtych = "";
			mPoradie = "";
			mTypOsoby = ValueOf(Global.Functions.aHeader, 5);
			// The argument is true only for legal persons ("PO"), so the value is taken from a
			// separate series for that type.
			maxRodcis = (int)ZistiMaxRodcis(ObvaRo.RT.Functions.__StringEquals(mTypOsoby, "PO"));
			// Zero or a negative value stops the call with NIL, before any statement is built or
			// run.
			if (maxRodcis <= 0) {
				UtilityFunctions.Functions.OZT("Chyba ZistiMaxRodcis", "Maxrodcis=0 z Evidpopl nie je povolené");
				return __Usual._NIL;
			}
			UtilityFunctions.Functions.debugwrite(__Usual._NIL, "DEBUG_GET_FORMULAR", "insevidpopl", "Call from " + Global.Functions.G_TLAC_MIESTO, "typ osoby=" + mTypOsoby);
			// The same timestamp opens the evidpopl, email and zastupca rows, so it is what ties
			// those rows together.
			sTimeStamp = (string)UtilityFunctions.Functions.ZistiTimeStamp();
			mAdresaUlica = ValueOf(aFormularAdresa, 0);
			mAdresaCislo = ValueOf(aFormularAdresa, 2);
			if (ObvaRo.RT.Functions.Empty(mAdresaCislo)) {
				mAdresaCislo = "0";
			}
			mAdresaPSC = ValueOf(aFormularAdresa, 3);
			mAdresaObec = ValueOf(aFormularAdresa, 4);
			mAdresaOkres = ValueOf(aFormularAdresa, 5);
			mEMailAdresa = ValueOf(aFormularContactValues, 0);
			mTelefon = ValueOf(aFormularContactValues, 1);
			mMobil = ValueOf(aFormularContactValues, 2);
			mPriezTel = ValueOf(aFormularContactValues, 3);
			mMenoTel = ValueOf(aFormularContactValues, 4);
			// The contact name is the surname, a space and the first name, cut to 50 characters.
			mNazTel = ObvaRo.Core.Functions.Left(mPriezTel + " " + mMenoTel, 50u);
			mDoplnok = "";
			mCisloOP = "";
			mPS = ValueOf(aUserPrechAdresa, 0);
			mObec = ValueOf(aUserPrechAdresa, 3);
			mUlica = ValueOf(aUserPrechAdresa, 4);
			mOkres = ValueOf(aUserPrechAdresa, 5);
			// Which rows of aSamoneurAdresar are read depends on the person type. Only "FOP" fills
			// mDoplnok and mCisloDomu, and only "FO" fills mCisloOP and the last three email
			// fields. For any other type, names and the birth number stay empty.
			if (ObvaRo.RT.Functions.__StringEquals(mTypOsoby, "FOP")) {
				mMeno = ValueOf(aSamoneurAdresar, 0);
				mPriezvisko = ValueOf(aSamoneurAdresar, 1);
				mRodCis = ValueOf(aSamoneurAdresar, 2);
				mIsRegTeho = ".F.";
				mDoplnok = ValueOf(aSamoneurAdresar, 3);
				mEMail = ValueOf(aSamoneurAdresar, 4);
				mCisloDomu = ValueOf(aSamoneurAdresar, 5);
				mNazPodm = ValueOf(aSamoneurAdresar, 10);
				mZaradenie = ValueOf(aSamoneurAdresar, 11);
				mPracovisko = ValueOf(aSamoneurAdresar, 12);
				mOpravnenie = ValueOf(aSamoneurAdresar, 18);
			} else if (ObvaRo.RT.Functions.__StringEquals(mTypOsoby, "FO")) {
				mMeno = ValueOf(aSamoneurAdresar, 0);
				mPriezvisko = ValueOf(aSamoneurAdresar, 1);
				mRodCis = ValueOf(aSamoneurAdresar, 2);
				mIsRegTeho = ".F.";
				mEMail = ValueOf(aSamoneurAdresar, 4);
				mCisloOP = ValueOf(aSamoneurAdresar, 9);
				mNazPodm = "";
				mZaradenie = ValueOf(aSamoneurAdresar, 11);
				mPracovisko = ValueOf(aSamoneurAdresar, 12);
				mOpravnenie = ValueOf(aSamoneurAdresar, 18);
				mDruhPravFor = ValueOf(aSamoneurAdresar, 13);
				mPoradie = ValueOf(aSamoneurAdresar, 17);
				mCPtych = ValueOf(aSamoneurAdresar, 14);
			} else if (ObvaRo.RT.Functions.__StringEquals(mTypOsoby, "PO")) {
				mMeno = "";
				mPriezvisko = "";
				mRodCis = ValueOf(aSamoneurAdresar, 3);
				mIsRegTeho = ".T.";
				mEMail = ValueOf(aSamoneurAdresar, 5);
				mNazPodm = ValueOf(aSamoneurAdresar, 10);
				mZaradenie = "";
				mPracovisko = "";
			}
			// Only "FOP" can set a house number, so every other type stores "0" here.
			if (ObvaRo.RT.Functions.Empty(mCisloDomu)) {
				mCisloDomu = "0";
			}
			// Row 21 is read as a number. A non-numeric value gives 0, and the later branch then
			// writes 0.
			mEvkTelefon = (int)ObvaRo.RT.Functions.Val(ValueOf(aSamoneurAdresar, 21));
			// The insert names no columns, so each append must stay in table column order. Each
			// branch of an if writes the same number of columns, so a change to one branch must be
			// made in the other too.
			sCmd = "insert into evidpopl values(";
			sCmd = sCmd + "'" + sTimeStamp + "'";
			sCmd = sCmd + "," + ObvaRo.Core.Functions.AllTrim(ObvaRo.RT.Functions.Str(maxRodcis));
			sCmd = sCmd + ",'ÚPVS','" + SqlText(mPriezvisko) + "','" + SqlText(mMeno) + "'";
			sCmd = sCmd + ",'" + SqlText(mAdresaUlica) + "'," + SqlNumber(mAdresaCislo) + ",'" + SqlText(mAdresaPSC) + "','" + SqlText(mAdresaObec) + "','" + SqlText(mAdresaOkres) + "'";
			sCmd = sCmd + ",'" + SqlText(mTelefon) + "','" + SqlText(mMobil) + "'";
			// An empty temporary-address postcode writes five empty columns in place of the whole
			// temporary address.
			if (!ObvaRo.RT.Functions.Empty(mPS)) {
				sCmd = sCmd + ",'" + SqlText(mPS) + "','','" + SqlText(mObec) + "','" + SqlText(mUlica) + "','" + SqlText(mOkres) + "'";
			} else {
				sCmd = sCmd + ",'','','','',''";
			}
			sCmd = sCmd + ",'',''";
			// The bank rows 0 and 1 are joined with a slash into a single column.
			sCmd = sCmd + ",'','" + SqlText(ValueOf(aBankaValues, 0)) + "/" + SqlText(ValueOf(aBankaValues, 1)) + "','" + SqlText(ValueOf(aBankaValues, 2)) + "'";
			sCmd = sCmd + ",'Formulár'";
			// At gives a nonzero position when "rcico" appears in G_DAP_GDPR. In that case the
			// e-mail value is wrapped in a call to the Crypt function of the database named by
			// GCryptZdroj, so the server transforms it.
			if (ObvaRo.Core.Functions.At("rcico", Global.Functions.G_DAP_GDPR) != 0) {
				sCmd = sCmd + ",[" + Global.Functions.GCryptZdroj + "].[dbo].[Crypt]('" + SqlText(mEMail) + "',31)";
			} else {
				sCmd = sCmd + ",'" + SqlText(mEMail) + "'";
			}
			// The flag is the text ".T." for "PO" and ".F." for "FO"/"FOP"; any other type writes
			// an empty string.
			sCmd = sCmd + ",'" + mIsRegTeho + "'";
			sCmd = sCmd + ",'" + Global.Functions.G_ROK + "','" + SqlText(mRodCis) + "'";
			sCmd = sCmd + ",0";
			// This is the birth number again, with diacritics removed and spaces trimmed.
			sCmd = sCmd + ",'" + SqlText(ObvaRo.Core.Functions.AllTrim((string)UtilityFunctions.Functions.BezDiakrit(mRodCis))) + "',''";
			sCmd = sCmd + "," + SqlNumber(mCisloDomu) + ",'" + SqlText(mDoplnok) + "'";
			sCmd = sCmd + ",'',''";
			sCmd = sCmd + ",0,0";
			// aHeader row 6 (PersonID) is written in this column for Northdale and Eastbrook, and
			// in the later column otherwise; the other column gets ''.
			if (ObvaRo.RT.Functions.__StringEquals(Global.Functions.G_VERSION, "Northdale") || ObvaRo.RT.Functions.__StringEquals(Global.Functions.G_VERSION, "Eastbrook")) {
				sCmd = sCmd + ",'" + SqlText(ValueOf(Global.Functions.aHeader, 6)) + "'";
			} else {
				sCmd = sCmd + ",''";
			}
			sCmd = sCmd + ",0";
			sCmd = sCmd + ",''";
			sCmd = sCmd + ",'" + SqlText(mNazPodm) + "','" + SqlText(mNazTel) + "'";
			sCmd = sCmd + ",''";
			if (ObvaRo.RT.Functions.__StringEquals(Global.Functions.G_VERSION, "Northdale") || ObvaRo.RT.Functions.__StringEquals(Global.Functions.G_VERSION, "Eastbrook")) {
				sCmd = sCmd + ",''";
			} else {
				sCmd = sCmd + ",'" + SqlText(ValueOf(Global.Functions.aHeader, 6)) + "'";
			}
			// Northdale writes an empty string in this column, while every other version writes a
			// number.
			if (ObvaRo.RT.Functions.__StringEquals(Global.Functions.G_VERSION, "Northdale")) {
				sCmd = sCmd + ",''";
			} else if (ObvaRo.RT.Functions.Empty(mEvkTelefon)) {
				sCmd = sCmd + ",0";
			} else {
				sCmd = sCmd + "," + ObvaRo.Core.Functions.AllTrim(ObvaRo.RT.Functions.Str(mEvkTelefon));
			}
			sCmd = sCmd + ",'" + SqlText(ObvaRo.RT.Functions.AsString(prcmanzel)) + "'";
			sCmd = sCmd + ",'.F.','" + SqlText(mCisloOP) + "'";
			sCmd = sCmd + ")";
			// If the user declines, nothing is written and 0 is returned.
			if ((bool)UtilityFunctions.Functions.OznamOtazka("InsEvidPopl - chceš naozaj?", sCmd)) {
				// ExecuteStatement has already rolled back before -1 is returned.
				if (!ExecuteStatement(sCmd)) {
					return (-1);
				}
			} else {
				return 0;
			}
			// The email row is built only when at least one of these seven values is non-empty.
			// Declining it does not stop the method, so the representative step still runs.
			if (!(ObvaRo.RT.Functions.Empty(mEMailAdresa) && ObvaRo.RT.Functions.Empty(mZaradenie) && ObvaRo.RT.Functions.Empty(mPracovisko) && ObvaRo.RT.Functions.Empty(mOpravnenie) && ObvaRo.RT.Functions.Empty(mDruhPravFor) && ObvaRo.RT.Functions.Empty(mCPtych) && ObvaRo.RT.Functions.Empty(mPoradie))) {
				sCmd = "insert into email values('";
				sCmd = sCmd + sTimeStamp;
				sCmd = sCmd + "','" + SqlText(mEMailAdresa) + "'";
				sCmd = sCmd + ",'" + SqlText(mZaradenie) + "'";
				sCmd = sCmd + ",'" + SqlText(mPracovisko) + "'";
				sCmd = sCmd + ",'" + SqlText(mOpravnenie) + "'";
				sCmd = sCmd + ",'" + SqlText(mDruhPravFor) + "'";
				sCmd = sCmd + ",'" + SqlText(mCPtych) + "'";
				sCmd = sCmd + ",'" + SqlText(mPoradie) + "'";
				sCmd = sCmd + ")";
				if ((bool)UtilityFunctions.Functions.OznamOtazka("Insert into email - chceš naozaj?", sCmd)) {
					if (!ExecuteStatement(sCmd)) {
						return (-1);
					}
				}
			}
			// A representative row is inserted only when a first name exists, taken from row 7
			// (the surname is row 6).
			mZastupcaMeno = ValueOf(aZastupcaValues, 7);
			mZastupcaPriezvisko = ValueOf(aZastupcaValues, 6);
			if (!(ObvaRo.RT.Functions.Empty(mZastupcaMeno))) {
				sCmd = "insert into zastupca values ('";
				sCmd = sCmd + sTimeStamp;
				// The timestamp fills the first two columns.
				sCmd = sCmd + "','" + sTimeStamp + "',";
				sCmd = sCmd + "'" + SqlText(mZastupcaMeno) + "',";
				sCmd = sCmd + "'" + SqlText(mZastupcaPriezvisko) + "',";
				sCmd = sCmd + "'',";
				sCmd = sCmd + "'',";
				sCmd = sCmd + "'" + SqlText(ValueOf(aZastupcaValues, 0)) + "',";
				sCmd = sCmd + "'" + SqlText(ValueOf(aZastupcaValues, 1)) + "',";
				sCmd = sCmd + "0,";
				// Row 3 goes in as a number; an empty value becomes 0.
				sCmd = sCmd + SqlNumber(ValueOf(aZastupcaValues, 3)) + ",";
				sCmd = sCmd + "'" + SqlText(ValueOf(aZastupcaValues, 4)) + "',";
				sCmd = sCmd + "'" + SqlText(ValueOf(aZastupcaValues, 5)) + "',";
				sCmd = sCmd + "'" + SqlText(ValueOf(aZastupcaValues, 8)) + "',";
				sCmd = sCmd + "'" + SqlText(ValueOf(aZastupcaValues, 9)) + "')";
				if ((bool)UtilityFunctions.Functions.OznamOtazka("Insert into zastupca - chceš naozaj?", sCmd)) {
					if (!ExecuteStatement(sCmd)) {
						return (-1);
					}
				}
			}
			// Once the main row is written, the method returns maxRodcis, whether or not the
			// optional rows were declined.
			return maxRodcis;
		}

		[ObvaRo.Internal.ClipperCallingConvention(new string[]{"pid", "pTypPodania", "pxml"})]
		public static __Usual Napln_aHeader(params __Usual[] an){
			int ao=(an==null?0:an.Length);
			__Usual pid=(ao<1?__Usual._NIL:an[0]), pTypPodania=(ao<2?__Usual._NIL:an[1]), pxml=(ao<3?__Usual._NIL:an[2]);
			try {
				object oWT;
				String mSenderID = "", mIDUSER = "", ssubject = "", mTypPodania = "", mReferent = "";
				int mEvc_zaznam_D;
				uint eq;
				String mDatum = "", mCas = "", mTypOsoby = "";
				// pxml defaults to false, and the finally block writes it back into the caller's
				// array.
				if (ObvaRo.RT.Functions.IsNil(pxml)) {
					pxml = false;
				}
				UtilityFunctions.Functions.debugwrite(__Usual._NIL, "DEBUG_GET_FORMULAR", "Napln_aHeader", "Call from " + Global.Functions.G_TLAC_MIESTO, (__Usual)"pid=" + pid + (__Usual)" typ podania=" + pTypPodania);
				if (Global.Functions.G_THINK) {
					// An empty result from WS_R2 returns false and leaves aHeader unchanged.
					oWT = __Usual.ToObject(EmailDLL.Functions.WS_R2(pid, false));
					if (ObvaRo.RT.Functions.Empty(oWT)) {
						return false;
					}
					mSenderID = (string)ObvaRo.RT.Functions.IVarGet(oWT, "SenderID");
					ssubject = (string)ObvaRo.RT.Functions.IVarGet(oWT, "Subject");
					mTypPodania = (string)ObvaRo.RT.Functions.IVarGet(oWT, "MessageType");
					UtilityFunctions.Functions.debugwrite(__Usual._NIL, "DEBUG_GET_FORMULAR", "Napln_aHeader", "Call from " + Global.Functions.G_TLAC_MIESTO, "Sender=" + mSenderID + " typ podania=" + mTypPodania + " subject=" + ssubject);
					mReferent = (string)ObvaRo.RT.Functions.IVarGet(oWT, "RegistryReferent");
					// The receipt date text gives the date (first 10 characters) and the time
					// (last 8 characters).
					mDatum = ObvaRo.Core.Functions.Left((string)ObvaRo.RT.Functions.Send(ObvaRo.RT.Functions.IVarGet(oWT, "ReceiptDate"), "AsString"), 10u);
					mCas = ObvaRo.Core.Functions.Right((string)ObvaRo.RT.Functions.Send(ObvaRo.RT.Functions.IVarGet(oWT, "ReceiptDate"), "AsString"), 8u);
					// Text after the first comma is dropped, so "A, B" becomes "A".
					eq = ObvaRo.Core.Functions.At(",", mReferent);
					if (eq != 0) {
						mReferent = ObvaRo.Core.Functions.SubStr3(mReferent, 1u, eq - 1u);
					}
					mEvc_zaznam_D = (int)ObvaRo.RT.Functions.Val((string)ObvaRo.RT.Functions.IVarGet(oWT, "RegistryRecordNumber"));
					// The registry record for the current year is looked up by record number.
					// pridelene_komu is used first, then vybavuje_kto when that is empty.
					mIDUSER = ObvaRo.Core.Functions.AllTrim((string)UtilityFunctions.Functions.SelectValueString(Global.Functions.G_POSTA_DATABAZA + ".dbo.r_zaznam", "pridelene_komu", "rok_dennik=" + Global.Functions.G_ROK + " and evc_zaznam_rok=" + mEvc_zaznam_D));
					if (ObvaRo.RT.Functions.Empty(mIDUSER)) {
						mIDUSER = ObvaRo.Core.Functions.AllTrim((string)UtilityFunctions.Functions.SelectValueString(Global.Functions.G_POSTA_DATABAZA + ".dbo.r_zaznam", "vybavuje_kto", "rok_dennik=" + Global.Functions.G_ROK + " and evc_zaznam_rok=" + mEvc_zaznam_D));
					}
					UtilityFunctions.Functions.debugwrite(__Usual._NIL, "DEBUG_GET_FORMULAR", "THINK Napln_aHeader", "typ osoby=" + mTypOsoby + " Sender=" + mSenderID);
				} else {
					oWT = __Usual.ToObject(EmailDLL.Functions.WS_R2(pid, false));
					if (ObvaRo.RT.Functions.Empty(oWT)) {
						return false;
					}
					mSenderID = (string)ObvaRo.RT.Functions.IVarGet(oWT, "SenderID");
					ssubject = (string)ObvaRo.RT.Functions.IVarGet(oWT, "Subject");
					mTypPodania = (string)ObvaRo.RT.Functions.IVarGet(oWT, "MessageType");
					UtilityFunctions.Functions.debugwrite(__Usual._NIL, "DEBUG_GET_FORMULAR", "Napln_aHeader", "Call from " + Global.Functions.G_TLAC_MIESTO, "Sender=" + mSenderID + " typ podania=" + mTypPodania + " subject=" + ssubject);
					mReferent = (string)ObvaRo.RT.Functions.IVarGet(oWT, "RegistryReferent");
					mDatum = ObvaRo.Core.Functions.Left((string)ObvaRo.RT.Functions.Send(ObvaRo.RT.Functions.IVarGet(oWT, "ReceiptDate"), "AsString"), 10u);
					mCas = ObvaRo.Core.Functions.Right((string)ObvaRo.RT.Functions.Send(ObvaRo.RT.Functions.IVarGet(oWT, "ReceiptDate"), "AsString"), 8u);
					eq = ObvaRo.Core.Functions.At(",", mReferent);
					if (eq != 0) {
						mReferent = ObvaRo.Core.Functions.SubStr3(mReferent, 1u, eq - 1u);
					}
					mEvc_zaznam_D = (int)ObvaRo.RT.Functions.Val((string)ObvaRo.RT.Functions.IVarGet(oWT, "RegistryRecordNumber"));
					mIDUSER = ObvaRo.Core.Functions.AllTrim((string)UtilityFunctions.Functions.SelectValueString(Global.Functions.G_POSTA_DATABAZA + ".dbo.r_zaznam", "pridelene_komu", "rok_dennik=" + Global.Functions.G_ROK + " and evc_zaznam_rok=" + mEvc_zaznam_D));
					if (ObvaRo.RT.Functions.Empty(mIDUSER)) {
						mIDUSER = ObvaRo.Core.Functions.AllTrim((string)UtilityFunctions.Functions.SelectValueString(Global.Functions.G_POSTA_DATABAZA + ".dbo.r_zaznam", "vybavuje_kto", "rok_dennik=" + Global.Functions.G_ROK + " and evc_zaznam_rok=" + mEvc_zaznam_D));
					}
				}
				// aHeader holds nine label/value pairs. Rows 2 and 5 are left empty here, and
				// InsEvidPopl reads row 5 as the person type and row 6 as the PersonID.
				Global.Functions.aHeader = new __Array(new __Usual[]{new __Array(new __Usual[]{"Dátum podania", mDatum}), new __Array(new __Usual[]{"Čas podania", mCas}), new __Array(new __Usual[]{"Forma výstupu", ""}), new __Array(new __Usual[]{"IDUSER", mIDUSER}), new __Array(new __Usual[]{"TYpPodania", pTypPodania}), new __Array(new __Usual[]{"TYp osoby", ""}), new __Array(new __Usual[]{"PersonID", mSenderID}), new __Array(new __Usual[]{"Subject", ssubject}), new __Array(new __Usual[]{"evc_zaznam_D", mEvc_zaznam_D})});
				return true;
			} finally {
				// This runs only when the caller passed three or more arguments.
				if (!(ao < 3)) an[2] = pxml;
			}
		}

		/// <summary>
		/// Each array holds label/value pairs, so the value is the second element (index 1) of row
		/// nRow.
		/// </summary>
		private static string ValueOf(__Array aRows, int nRow) {
			return (string)((__Array)aRows[nRow])[1];
		}

		/// <summary>
		/// The value goes through Val, Str and AllTrim, so " 15 " becomes "15". Null or non-numeric
		/// input becomes "0".
		/// </summary>
		private static string SqlNumber(string sValue) {
			return ObvaRo.Core.Functions.AllTrim(ObvaRo.RT.Functions.Str(ObvaRo.RT.Functions.Val(sValue == null ? "" : sValue)));
		}

		private static bool ExecuteStatement(string sCmd) {
			// The statement runs through the shell window object. On failure the transaction is
			// rolled back and false is returned.
			if (!(bool)ObvaRo.RT.Functions.Send(Global.Functions.oShellOkno, "StmtExec", sCmd)) {
				ObvaRo.RT.Functions.Send(Global.Functions.oShellOkno, "Rollback");
				return false;
			}
			return true;
		}
	}
}
