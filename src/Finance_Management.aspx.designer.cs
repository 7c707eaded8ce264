namespace Project_Management_Information_System1._0
{
    public partial class Finance_Management
    {
        protected global::System.Web.UI.WebControls.DropDownList dpTJList1;
        protected global::System.Web.UI.HtmlControls.HtmlButton btnSetFilter;
        protected global::System.Web.UI.WebControls.DropDownList dpTJList2;
        protected global::System.Web.UI.HtmlControls.HtmlButton Button1;
        protected global::System.Web.UI.WebControls.DropDownList dpCostsFrom;
        protected global::System.Web.UI.WebControls.DropDownList dpCostsDoTo;
        protected global::System.Web.UI.HtmlControls.HtmlButton btnCostsDo;
        protected global::System.Web.UI.WebControls.DropDownList dpprofitfrom;
        protected global::System.Web.UI.WebControls.DropDownList dprofitto;
        protected global::System.Web.UI.HtmlControls.HtmlButton btnProfitLoad;
        protected global::System.Web.UI.WebControls.DropDownList dpFromDate;
        protected global::System.Web.UI.WebControls.DropDownList dpToList;
        protected global::System.Web.UI.HtmlControls.HtmlButton btnDo01;
        protected global::System.Web.UI.WebControls.DropDownList dpFRUnit;
        protected global::System.Web.UI.WebControls.DropDownList dpFRType;
        protected global::System.Web.UI.WebControls.TextBox txtNewFRDate;
        protected global::System.Web.UI.WebControls.TextBox txtNewFRDesc;
        protected global::System.Web.UI.WebControls.TextBox txtNewFRAmountRial;
        protected global::System.Web.UI.WebControls.TextBox txtNewFRAmountEuro;
        protected global::System.Web.UI.WebControls.Button btnNewFRAdd;
    }
}
