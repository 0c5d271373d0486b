/*
 * Declares the members a web page implements to bind values into input controls, clear them, and
 * switch key controls between disabled, enabled and forced-disabled states. Each group has paired
 * HtmlControl and WebControl lists, while NeedBindControl is an untyped Hashtable whose key and
 * value types the interface leaves open.
 */
namespace Soldetia.Common
{
    using System.Collections;
    using System.Collections.Generic;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;

    public interface ControlRender
    {
        void BindValueToControl();
        void SetInputClear();
        void SetKeyDisabledState();
        void SetKeyEnabledState();
        void SetKeyEnforceDisable();

        List<HtmlControl> InputHtmlControl { get; set; }

        List<WebControl> InputWebControl { get; set; }

        Hashtable NeedBindControl { get; set; }

        List<HtmlControl> KeyDisabledHtmlControl { get; set; }

        List<WebControl> KeyDisabledWebControl { get; set; }

        List<HtmlControl> KeyEnabledHtmlControl { get; set; }

        List<WebControl> KeyEnabledWebControl { get; set; }

        List<HtmlControl> KeyEnforceDisableHtmlControl { get; set; }

        List<WebControl> KeyEnforceDisableWebControl { get; set; }
    }
}
