namespace WebApplication1
{
    public partial class Addresses
    {
        protected global::System.Web.UI.WebControls.Table Table1;

        protected global::Telerik.Web.UI.RadComboBox rcbContinents;

        protected global::Telerik.Web.UI.RadComboBox rcbCountries;

        protected global::Telerik.Web.UI.RadComboBox rcbCities;

        protected global::System.Web.UI.WebControls.SqlDataSource SqlDataSource1;
    }
}
