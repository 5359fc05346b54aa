namespace LanveLin
{
    /// <summary>
    /// One-line warning with the red "OK [ENT]" button of WarningErr2.
    /// </summary>
    public class WarningErr1 : WarningErr2
    {
        public WarningErr1(string strWarning)
            : base(strWarning, "", "Red")
        {
        }
    }

    /// <summary>
    /// Shown when a scan on KANBAN Registration cannot be read.
    /// </summary>
    public class ErrorForm : WarningErr2
    {
        public ErrorForm()
            : base("Error", "Please scan again", "Red")
        {
        }
    }

    /// <summary>
    /// Shown after a matched pair on KANBAN Registration.
    /// </summary>
    public class Success : WarningErr2
    {
        public Success()
            : base("Success", "", "Green")
        {
        }
    }
}
