namespace Project_Management_Information_System1._0
{
    public partial class Virtual_Tour
    {
        protected global::System.Web.UI.HtmlControls.HtmlImage imgMap;
    }
}
