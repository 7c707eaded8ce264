namespace Project_Management_Information_System1._0
{
    public partial class TarazJari_Management
    {
        protected global::System.Web.UI.HtmlControls.HtmlInputText txtFileAddress;
        protected global::System.Web.UI.WebControls.FileUpload fu1;
        protected global::System.Web.UI.HtmlControls.HtmlInputText txtSheetName;
        protected global::System.Web.UI.HtmlControls.HtmlInputText txtDate;
        protected global::System.Web.UI.HtmlControls.HtmlButton btnLoadSave;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl lblErr;
    }
}
