using ObvaRo;
using VO;

#pragma warning disable RS0016, RS1012

public partial class W_Stocne : global::VO.DataWindow
{
	[ObvaRo.Internal.ClipperCallingConventionAttribute(new string[] { })]
	public virtual __Usual xxx_20231109_Užívateľ__5(params __Usual[] x)
	{
		int count;
		int total;
		int runResult;
		string query = "";
		string report = "";
		string filePath = "";
		string bvsCode = "";
		string command = "";
		query = "select bvs1,count(*) as pocet from stocne2023 group by bvs1 order by 2";
		SQLSelect select = new SQLSelect(query, Global.Functions.oSpojenie1);
		select.Execute();
		if (!(bool)UtilityFunctions.Functions.ShowSelError_xide(false, false, select))
		{
			return __Usual._NIL;
		}
		else if ((bool)select.EoF && (bool)select.BoF)
		{
			UtilityFunctions.Functions.OZT("Oznam", "Prázdny výber");
			return __Usual._NIL;
		}
		else
		{
			report = "BVS1                                                       Počet \r\n";
			report += "-------------------------------------------------------------------------\r\n";
			total = 0;
			while (!(bool)select.EoF)
			{
				bvsCode = (string)select.FIELDGET(FormSymbols._bvs1);
				count = (int)select.FIELDGET(FormSymbols._pocet);
				total = checked(total + count);
				report += bvsCode + "  " + ObvaRo.RT.Functions.Str(count, 5, 0);
				report += "\r\n";
				select.Skip();
			}
			report += "-------------------------------------------------------------------------\r\n";
			report += "               Celkový počet:" + ObvaRo.Core.Functions.AllTrim(ObvaRo.RT.Functions.Str(total));
			filePath = "c:\\tlac\\hrmtlac\\BVS_EXCEL_2023_1.txt";
			if (ObvaRo.Core.Functions.File(filePath))
			{
				if (!ObvaRo.Core.Functions.FErase(filePath))
				{
					UtilityFunctions.Functions.OZT("Chyba erase");
				}
			}
			ObvaRo.Core.Functions.MemoWrit(filePath, report);

			command = "notepad " + filePath;
			__Usual shellOwner = ObvaRo.RT.Functions.IVarGet(Global.Functions.oShellOkno, "owner");
			runResult = (int)ObvaRo.RT.Functions.Send(shellOwner, "run", command);
			if (runResult > 0 && runResult <= 32)
			{
				UtilityFunctions.Functions.OZT(command, "Chyba");
			}
			return __Usual._NIL;
		}
	}
}
