namespace Project_Management_Information_System1._0
{
    public partial class TarazMabna_Management
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.FileUpload fu1;
        protected global::System.Web.UI.WebControls.Button btnLoad;
    }
}
