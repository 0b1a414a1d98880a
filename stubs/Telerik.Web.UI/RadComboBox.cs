// Stand-in for Telerik UI for ASP.NET AJAX, which can't be had here: only what WebApplication1 uses.
using System;
using System.Collections.Generic;
using System.Web.Script.Serialization;
using System.Web.UI;

namespace Telerik.Web.UI
{
    public class RadScriptManager : ScriptManager
    {
    }

    public class RadComboBoxItem
    {
        public RadComboBoxItem(string text, string value)
        {
            Text = text;
            Value = value;
        }

        public string Text { get; set; }
        public string Value { get; set; }
    }

    public class RadComboBoxItemsRequestedEventArgs : EventArgs
    {
        public string Text { get; set; }
        public int NumberOfItems { get; set; }
        public bool EndOfItems { get; set; }
        public string Message { get; set; }
        public Dictionary<string, object> Context { get; set; }
    }

    public class RadComboBox : Control, ICallbackEventHandler
    {
        private const string Script = @"function RadComboBox(id, onRequesting, callback) {
    var combo = this, input = document.getElementById(id), list = input.nextSibling, items = [], value = '';
    combo.get_id = function () { return id; };
    combo.get_value = function () { return value; };
    Sys.Application.addComponent(combo);
    function request(more) {
        var context = {};
        if (onRequesting) window[onRequesting](combo, { get_context: function () { return context; } });
        callback(JSON.stringify({ Text: input.value, NumberOfItems: more ? items.length : 0, Context: context }), function (result) {
            var answer = JSON.parse(result);
            items = (more ? items : []).concat(answer.Items);
            list.innerHTML = '';
            items.forEach(function (item) {
                list.appendChild(document.createElement('div')).textContent = item.Text;
                list.lastChild.onmousedown = function () { input.value = item.Text; value = item.Value; list.hidden = true; return false; };
            });
            list.appendChild(document.createElement('div')).innerHTML = answer.Message + (answer.EndOfItems ? '' : ' <a>More</a>');
            list.lastChild.onmousedown = function () { request(true); return false; };
            list.hidden = false;
        });
    }
    input.onfocus = input.oninput = function () { request(false); };
    input.onblur = function () { list.hidden = true; };
}";

        private RadComboBoxItemsRequestedEventArgs requested;

        public readonly List<RadComboBoxItem> Items = new List<RadComboBoxItem>();

        public event EventHandler<RadComboBoxItemsRequestedEventArgs> ItemsRequested;

        public string OnClientItemsRequesting { get; set; }

        public void RaiseCallbackEvent(string eventArgument)
        {
            requested = new JavaScriptSerializer().Deserialize<RadComboBoxItemsRequestedEventArgs>(eventArgument);
            ItemsRequested(this, requested);
        }

        public string GetCallbackResult()
        {
            return new JavaScriptSerializer().Serialize(new { Items, requested.EndOfItems, requested.Message });
        }

        protected override void OnPreRender(EventArgs e)
        {
            Page.ClientScript.RegisterClientScriptBlock(GetType(), "", Script, true);
            Page.ClientScript.RegisterStartupScript(GetType(), ClientID, String.Format("new RadComboBox('{0}', '{1}', function (a, f) {{ {2}; }});",
                ClientID, OnClientItemsRequesting, Page.ClientScript.GetCallbackEventReference(this, "a", "f", null)), true);
        }

        protected override void Render(HtmlTextWriter writer)
        {
            writer.Write("<input id=\"{0}\" autocomplete=\"off\" /><div hidden style=\"position:absolute\"></div>", ClientID);
        }
    }
}
