/*
 * Registers a startup script on an ASP.NET page that defines a JavaScript OpenUrl function, which
 * opens a query page in a popup window. The private CompositionUrlAddress overloads fill in
 * defaults and all lead into the seven-argument one that writes the script. Each public
 * RegisterScript overload passes its arguments to the matching builder. The script only defines
 * OpenUrl, so the page must call it from its own client code.
 */
using System.Collections.Generic;
using System.Text;
using System.Collections;
using System.Web.UI;

namespace Soldetia.Common
{
    public class TempleteQuery
    {
        /// <summary>
        /// For url "Q.aspx", self "Main", al {"a","b"}, width and height "400" and no window name,
        /// the call written is
        /// window.open('Q.aspx?page=Main&amp;sf=a|b',null,'width=400,height=400,resizable=1,scrollbars=yes,menubar=no,status=yes').
        /// </summary>
        private StringBuilder CompositionUrlAddress(Page page, string url, string self, ArrayList al, string width, string height, string newPage)
        {
            StringBuilder sbr = new StringBuilder();
            sbr.Append("<script type=\"text/javascript\" defer>");
            sbr.Append("\r\n");
            sbr.Append("function OpenUrl()");
            sbr.Append("\r\n");
            sbr.Append("{");
            sbr.Append("\r\n");
            sbr.Append("window.open('");
            sbr.Append(url);
            sbr.Append("?page=");
            sbr.Append(self);
            // The sf parameter is written only when al has items; each item must be a string, or
            // the foreach cast throws.
            if (al.Count > 0)
            {
                sbr.Append("&");
                sbr.Append("sf=");
                foreach (string str in al)
                {
                    sbr.Append(str);
                    sbr.Append("|");
                }
                // Drops the separator after the last item.
                sbr.Remove(sbr.Length - 1, 1);
            }
            sbr.Append("',");
            // newPage is written as raw script text and is not quoted here, so a window name must
            // arrive as a quoted script string; null writes the literal null.
            if (newPage == null)
            {
                sbr.Append("null");
            }
            else
            {
                sbr.Append(newPage);
            }

            sbr.Append(",");
            sbr.Append("'width=");
            sbr.Append(width);
            sbr.Append(",height=");
            sbr.Append(height);
            sbr.Append(",resizable=1,scrollbars=yes,menubar=no,status=yes'");
            sbr.Append("\r\n");
            sbr.Append(");");
            sbr.Append("\r\n");
            sbr.Append("}");
            sbr.Append("\r\n");
            sbr.Append("</script>");
            return sbr;
        }
        //打开一个查询页面
        private StringBuilder CompositionUrlAddress(Page page, string url, string self, ArrayList al, string width, string height)
        {
            return CompositionUrlAddress(page, url, self, al, width, height, null);
        }
        /// <summary>
        /// Defaults the window to 400 by 400 with no name.
        /// </summary>
        private StringBuilder CompositionUrlAddress(Page page, string url, string self, ArrayList al)
        {
            return CompositionUrlAddress(page, url, self, al, "400", "400");
        }
        //打开一个查询页面新窗口名称
        private StringBuilder CompositionUrlAddress(Page page, string url, string self, ArrayList al, string newPage)
        {
            return CompositionUrlAddress(page, url, self, al, "400", "400", newPage);
        }

        private StringBuilder CompositionUrlAddress(Page page, string url, string self)
        {
            // Uses an empty list, so no sf parameter is written.
            return CompositionUrlAddress(page, url, self, new ArrayList());
        }
        public void RegisterScript(Page page, string url, string self, ArrayList al, string width, string height, string newPage)
        {
            // Every overload registers under the key "OpenUrl" for the page's type, so a second
            // registration with the same key in one request is ignored.
            page.ClientScript.RegisterStartupScript(page.GetType(), "OpenUrl", CompositionUrlAddress(page, url, self, al, width, height, newPage).ToString());
        }
        public void RegisterScript(Page page, string url, string self, ArrayList al, string width, string height)
        {
            page.ClientScript.RegisterStartupScript(page.GetType(), "OpenUrl", CompositionUrlAddress(page, url, self, al, width, height).ToString());
        }
        public void RegisterScript(Page page, string url, string self, ArrayList al)
        {
            page.ClientScript.RegisterStartupScript(page.GetType(), "OpenUrl", CompositionUrlAddress(page, url, self, al).ToString());
        }
        //支持自定义窗体名称
        public void RegisterScript(Page page, string url, string self, ArrayList al, string newPage)
        {
            page.ClientScript.RegisterStartupScript(page.GetType(), "OpenUrl", CompositionUrlAddress(page, url, self, al, newPage).ToString());
        }
        public void RegisterScript(Page page, string url, string self)
        {
            page.ClientScript.RegisterStartupScript(page.GetType(), "OpenUrl", CompositionUrlAddress(page, url, self).ToString());
        }

    }
}
