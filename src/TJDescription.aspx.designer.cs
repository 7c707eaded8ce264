namespace Project_Management_Information_System1._0
{
    public partial class TJDescription
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    }
}
