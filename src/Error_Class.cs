
namespace Project_Management_Information_System1._0
{
    /// <summary>An error message that a page keeps in Session["Error"] to show after a redirect.</summary>
    public class Error_Class
    {
        public string ErrDesc;
        public Error_Class(string message)
        {
            ErrDesc = message;
        }
    }
}
