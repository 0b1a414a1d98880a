/*
 * Feeds three load-on-demand combo boxes (continents, countries, cities) from SQL tables, ten
 * items per request. Each items-requested handler queries rows matching the typed prefix and, for
 * countries and cities, the parent ID sent in the request context. It then appends the next slice
 * of rows to its box. Every request reloads the full matching table and slices it by how many
 * items the box already holds, so paging keeps no server-side state.
 */
using System;
using System.Linq;
using System.Web;
using System.Data;
using System.Data.SqlClient;
using System.Web.UI;
using System.Web.UI.WebControls;
using Telerik.Web.UI;

namespace WebApplication1
{
    public partial class Addresses : System.Web.UI.UserControl
    {
        /// <summary>
        /// Page size shared by all three handlers; it sets how many rows each request appends.
        /// </summary>
        private const int ItemsPerRequest = 10;
        protected void rcbContinents_OnItemsRequested(object o, RadComboBoxItemsRequestedEventArgs e)
        {

            DataTable dt = LoadContinents(e.Text);


            // NumberOfItems is how many items the box already shows, so it is the index of the
            // first row to add. Example: 23 matching rows with 20 loaded gives endOffset = min(30,
            // 23) = 23 and EndOfItems true, so no further request follows.
            int itemOffset = e.NumberOfItems;
            int endOffset = Math.Min(itemOffset + ItemsPerRequest, dt.Rows.Count);
            e.EndOfItems = (endOffset == dt.Rows.Count);


            for (int i = itemOffset; i < endOffset; i++)
            {

                // Rows must have NAME and ID columns; NAME becomes the item text and ID its value.
                rcbContinents.Items.Add(new RadComboBoxItem(dt.Rows[i]["NAME"].ToString(), dt.Rows[i]["ID"].ToString()));

            }

            e.Message = GetStatusMessage(endOffset, dt.Rows.Count);
        }

        protected void rcbCountries_OnItemsRequested(object o, RadComboBoxItemsRequestedEventArgs e)
        {

            // The parent continent ID comes from the client-side request context; an empty value
            // leaves the countries unfiltered by continent.
            DataTable dt = LoadCountries(e.Text, e.Context["continentID"].ToString());

            int itemsAlreadyLoaded = e.NumberOfItems;
            int itemEnd = Math.Min(itemsAlreadyLoaded + ItemsPerRequest, dt.Rows.Count);
            e.EndOfItems = (itemEnd == dt.Rows.Count);

            for (int i = itemsAlreadyLoaded; i < itemEnd; i++)
            {
                
                    rcbCountries.Items.Add(new RadComboBoxItem(dt.Rows[i]["NAME"].ToString(), dt.Rows[i]["ID"].ToString()));
                
            }

            e.Message = GetStatusMessage(itemEnd, dt.Rows.Count);
        }

        protected void rcbCities_OnItemsRequested(object o, RadComboBoxItemsRequestedEventArgs e)
        {

            DataTable dt = LoadCities(e.Text, e.Context["countryID"].ToString());


            int itemsAlreadyLoaded = e.NumberOfItems;
            int itemEnd = Math.Min(itemsAlreadyLoaded + ItemsPerRequest, dt.Rows.Count);
            e.EndOfItems = (itemEnd == dt.Rows.Count);


            for (int i = itemsAlreadyLoaded; i < itemEnd; i++)
            {

                rcbCities.Items.Add(new RadComboBoxItem(dt.Rows[i]["NAME"].ToString(), dt.Rows[i]["ID"].ToString()));

            }

            e.Message = GetStatusMessage(itemEnd, dt.Rows.Count);
        }


        private static string GetStatusMessage(int offset, int total)
        {
            // Zero rows gives "No matches"; otherwise the range starts at 1 because earlier pages
            // stay in the box, and the text carries HTML bold tags.
            if (total <= 0)
                return "No matches";

            return String.Format("Items <b>1</b>-<b>{0}</b> out of <b>{1}</b>", offset, total);
        }


        protected DataTable LoadCities2(string cityName, string countryID)
        {
            DataTable dt = new DataTable();
            string sqlClause = "SELECT * FROM Cities ";
            SqlDataAdapter adapter = new SqlDataAdapter(sqlClause, this.SqlDataSource1.ConnectionString);

            if (!string.IsNullOrEmpty(countryID))
            {
                sqlClause += "WHERE CountryID = @countryID ";
                adapter.SelectCommand.CommandText = sqlClause;
                adapter.SelectCommand.Parameters.AddWithValue("@countryID", countryID);
            }

            if (!string.IsNullOrEmpty(cityName))
            {
                sqlClause += sqlClause.Contains(" WHERE ") ? " AND " : " WHERE ";
                sqlClause += " [Name] LIKE @cityName + '%'";
                adapter.SelectCommand.CommandText = sqlClause;
                adapter.SelectCommand.Parameters.AddWithValue("@cityName", cityName);
            }


            adapter.Fill(dt);
            return dt;
        }

        protected DataTable LoadContinents(string continent)
        {
            string sqlClause = "SELECT * FROM Continents ";
            SqlDataAdapter adapter = new SqlDataAdapter(sqlClause, this.SqlDataSource1.ConnectionString);

            if (!string.IsNullOrEmpty(continent))
            {
                sqlClause += "WHERE [Name] LIKE @name + '%'";
                // The adapter's command was built from the initial string, so each extended clause
                // is written back to CommandText; changing sqlClause alone would not alter the
                // query.
                adapter.SelectCommand.CommandText = sqlClause;
                adapter.SelectCommand.Parameters.AddWithValue("@name", continent);
            }

            DataTable dt = new DataTable();
            adapter.Fill(dt);
            return dt;
        }

        protected DataTable LoadCountries(string countryName, string continentID)
        {
            DataTable dt = new DataTable();
            string sqlClause = "SELECT * FROM Countries ";
            SqlDataAdapter adapter = new SqlDataAdapter(sqlClause, this.SqlDataSource1.ConnectionString);

            if (!string.IsNullOrEmpty(continentID))
            {
                sqlClause += "WHERE ContinentID = @continentID ";
                adapter.SelectCommand.CommandText = sqlClause;
                adapter.SelectCommand.Parameters.AddWithValue("@continentID", continentID);
            }

            if (!string.IsNullOrEmpty(countryName))
            {
                // After the continent filter the text already contains " WHERE ", so the name
                // filter joins with AND; without it, the name filter opens the WHERE clause.
                sqlClause += sqlClause.Contains(" WHERE ") ? " AND " : " WHERE ";
                sqlClause += " [Name] LIKE @countryName + '%'";
                adapter.SelectCommand.CommandText = sqlClause;
                adapter.SelectCommand.Parameters.AddWithValue("@countryName", countryName);
            }

            adapter.Fill(dt);
            return dt;
        }

        protected DataTable LoadCities(string cityName, string countryID)
        {
            var dt = new DataTable();
            var sqlClause = "SELECT * FROM Cities ";
            var adapter = new SqlDataAdapter(sqlClause, this.SqlDataSource1.ConnectionString);

            if (!string.IsNullOrEmpty(countryID))
            {
                sqlClause += "WHERE CountryID = @countryID ";
                adapter.SelectCommand.CommandText = sqlClause;
                adapter.SelectCommand.Parameters.AddWithValue("@countryID", countryID);
            }

            if (!string.IsNullOrEmpty(cityName))
            {
                // With both values set this builds "... Cities WHERE CountryID = @countryID  AND
                // [Name] LIKE @cityName + '%'"; with only a name, "... Cities  WHERE  [Name] LIKE
                // ...".
                sqlClause += sqlClause.Contains(" WHERE ") ? " AND " : " WHERE ";
                sqlClause += " [Name] LIKE @cityName + '%'";
                adapter.SelectCommand.CommandText = sqlClause;
                adapter.SelectCommand.Parameters.AddWithValue("@cityName", cityName);
            }

            // The returned table holds every matching row; the caller takes only the page it
            // needs.
            adapter.Fill(dt);
            return dt;
        }


    }
}
