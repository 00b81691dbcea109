namespace Obsalin
{
    /// <summary>The texts the forms show.</summary>
    public class CT : Sunny.UI.BaseConfig<CT>
    {
        public string Options = "Options";
        public string Filters = "Filters";
        public string Login = "Login";
        public string Username = "Username";
        public string Password = "Password";
        public string IsSaveOnlyHasPhone = "Save only leads with a phone";
        public string Interval = "Interval";
        public string GetList = "Get list";
        public string GetDetail = "Get detail";
        public string NextPage = "Next page";
        public string Seconds = "seconds";
        public string FilterBlockedUrls = "Blocked URLs (* for any text)";
        public string ResetDefault = "Reset default";
        public string PhoneInitial = "phone initials kept";
        public string Start = "Start";
        public string Stop = "Stop";
    }
}
