namespace Project_Management_Information_System1._0
{
    public partial class CBS_Management
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.ListBox lstItems;
        protected global::System.Web.UI.WebControls.ListBox lstFin;
        protected global::System.Web.UI.WebControls.Button btnSave;
        protected global::System.Web.UI.WebControls.Button btnload;
        protected global::System.Web.UI.WebControls.Label lblerr;
        protected global::System.Web.UI.WebControls.TreeView TV1;
    }
}
