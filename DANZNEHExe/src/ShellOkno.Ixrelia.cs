using ObvaRo;

namespace OknaPriStarte
{
    public partial class ShellOkno
    {
        /// <summary>
        /// The e-desk (ÚPVS) columns of a fee row's update: ",typ_ws='..',popis_ws='..'" from the form's two fields, and the
        /// notification (DatumNotifikacie) when pNotifikacia is given.
        /// </summary>
        public string UpdUpvs(__Usual pNotifikacia, __Usual oTyp, __Usual oPopis)
        {
            string Text(__Usual u) => (((VO.Control)__Usual.ToObject(u)).Value.ToString() ?? "").Trim().Replace("'", "''");
            return ",typ_ws='" + Text(oTyp) + "',popis_ws='" + Text(oPopis) + "'"
                + (pNotifikacia.IsNil ? "" : ",DatumNotifikacie='" + pNotifikacia.ToString().Trim().Replace("'", "''") + "'");
        }
    }
}
