namespace Project_Management_Information_System1._0
{
    public partial class User_Management
    {
        protected global::System.Web.UI.HtmlControls.HtmlInputText txtUserName;
        protected global::System.Web.UI.HtmlControls.HtmlInputPassword txtPassword;
        protected global::System.Web.UI.WebControls.Button btnNewUser;
        protected global::System.Web.UI.HtmlControls.HtmlInputText txtF_Name1;
        protected global::System.Web.UI.HtmlControls.HtmlInputText txtL_Name1;
        protected global::System.Web.UI.WebControls.DropDownList dpDepartment;
        protected global::System.Web.UI.WebControls.DropDownList dpAccLvl;
        protected global::System.Web.UI.WebControls.DropDownList dpCBS_Mng;
        protected global::System.Web.UI.WebControls.DropDownList dpWBS_Mng;
        protected global::System.Web.UI.WebControls.DropDownList dpStatements;
        protected global::System.Web.UI.WebControls.DropDownList dpEQ_Mng;
        protected global::System.Web.UI.WebControls.DropDownList dpHR_Mng;
        protected global::System.Web.UI.WebControls.DropDownList dpContracts_Mng;
        protected global::System.Web.UI.WebControls.DropDownList dpProgress;
        protected global::System.Web.UI.WebControls.DropDownList dpFinance;
        protected global::System.Web.UI.WebControls.DropDownList dpUsers;
        protected global::System.Web.UI.WebControls.DropDownList dpDashboard;
        protected global::System.Web.UI.WebControls.DropDownList dpTarazJari;
        protected global::System.Web.UI.WebControls.DropDownList dpSetting;
        protected global::System.Web.UI.WebControls.DropDownList dpDailyReport;
        protected global::System.Web.UI.WebControls.DropDownList dpStationList;
        protected global::System.Web.UI.WebControls.DropDownList dpVirtualTour;
        protected global::System.Web.UI.WebControls.Button btnSave;
        protected global::System.Web.UI.WebControls.TextBox txtSUser_Name;
        protected global::System.Web.UI.WebControls.TextBox txtSFromDate;
        protected global::System.Web.UI.WebControls.TextBox txtSToDate;
        protected global::System.Web.UI.WebControls.DropDownList dpSGroupBy;
        protected global::System.Web.UI.WebControls.Button btnSSubmit;
        protected global::System.Web.UI.HtmlControls.HtmlButton btnClearHistory;
    }
}
