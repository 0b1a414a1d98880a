/*
 * Code-behind for the page; its load handler does nothing yet.
 */
using System;

namespace WebApplication1
{
    public partial class _Default : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {

    }
}
}
