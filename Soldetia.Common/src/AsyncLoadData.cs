/*
 * Builds JavaScript as strings and registers it on an ASP.NET page as startup scripts that post
 * form-encoded data through XMLHttpRequest and write the replies into the page. Each of the two
 * Asynchronous builders declares the shared xmlhttp variable, CreateXmlHttpRequest and a Senddata
 * function. Linkage, MobileToArea and MobileToOnly only call CreateXmlHttpRequest and read
 * xmlhttp, so a page that registers them must also register one of the RegisterPageAsync
 * overloads. Replies are plain text, split on commas, semicolons and vertical bars into option
 * lists and field values. Each Register method uses a fixed key with the page type, so repeating a
 * call adds nothing.
 */
namespace Soldetia.Common
{
    using System;
    using System.Text;
    using System.Web.UI;

    /// <summary>
    /// Holds no state: each builder returns a new StringBuilder, and only the five public Register
    /// methods can be called from outside.
    /// </summary>
    public class AsyncLoadData
    {
        /// <summary>
        /// Bakes the four arguments into the script. urlAddress, obj and btnName land inside
        /// single-quoted JavaScript strings, while strData is written bare as the argument of send,
        /// so it must already be a JavaScript expression. For example, strData "'id=7'" emits
        /// xmlhttp.send('id=7');, and unquoted text would be evaluated as script.
        /// </summary>
        private static StringBuilder Asynchronous(string urlAddress, string strData, string obj, string btnName)
        {
            StringBuilder builder = new StringBuilder();
            builder.Append("<script type=\"text/javascript\" defer>");
            // Each appended verbatim string holds only a line break, which lays the emitted script
            // out roughly one token per line.
            builder.Append(@"
");
            // One shared request object serves every generated function and a new call replaces
            // it; the asynchronous handlers keep their own request in a local, so a pending
            // handler does not read the replacement.
            builder.Append("var xmlhttp;");
            builder.Append(@"
");
            // CreateXmlHttpRequest assigns to the shared xmlhttp instead of returning an object.
            // It prefers the native XMLHttpRequest, then the Msxml2 ActiveX ProgID, then the older
            // Microsoft one; when every attempt fails, xmlhttp keeps whatever it held before.
            builder.Append("function CreateXmlHttpRequest()");
            builder.Append(@"
");
            builder.Append("{");
            builder.Append(@"
");
            builder.Append("if(window.XMLHttpRequest)");
            builder.Append(@"
");
            builder.Append("{");
            builder.Append(@"
");
            builder.Append("xmlhttp = new XMLHttpRequest();");
            builder.Append(@"
");
            builder.Append("}");
            builder.Append(@"
");
            builder.Append("else if(window.ActiveXObject)");
            builder.Append(@"
");
            builder.Append("{");
            builder.Append(@"
");
            builder.Append("try");
            builder.Append(@"
");
            builder.Append("{");
            builder.Append(@"
");
            builder.Append("xmlhttp=new ActiveXObject('Msxml2.XMLHttp');");
            builder.Append(@"
");
            builder.Append("}");
            builder.Append(@"
");
            // A failed Msxml2 creation throws into this catch, which tries the Microsoft ProgID;
            // the inner empty catch swallows a second failure.
            builder.Append("catch(e)");
            builder.Append(@"
");
            builder.Append("{");
            builder.Append(@"
");
            builder.Append("try");
            builder.Append("{");
            builder.Append(@"
");
            builder.Append("xmlhttp=new ActiveXObject('Microsoft.XMLHttp');");
            builder.Append(@"
");
            builder.Append(" }");
            builder.Append(@"
");
            builder.Append("catch(e)");
            builder.Append(@"
");
            builder.Append("{");
            builder.Append(@"
");
            builder.Append("}");
            builder.Append(@"
");
            builder.Append("}");
            builder.Append(@"
");
            builder.Append("}");
            builder.Append(@"
");
            builder.Append("}");
            builder.Append(@"
");
            // This Senddata takes no arguments because the URL, payload and element ids were fixed
            // as literals when the script was built.
            builder.Append("function Senddata()");
            builder.Append(@"
");
            builder.Append("{");
            builder.Append(@"
");
            builder.Append("CreateXmlHttpRequest();");
            builder.Append(@"
");
            // The third argument, false, makes the request synchronous, so send blocks the page
            // until the reply is complete.
            builder.Append("xmlhttp.open('POST','" + urlAddress + "',false);");
            builder.Append(@"
");
            // Form encoding lets the server read the body as posted form fields; every generated
            // function sets the same header.
            builder.Append("xmlhttp.setRequestHeader('Content-Type', 'application/x-www-form-urlencoded;charset=utf-8');");
            builder.Append(@"
");
            builder.Append("xmlhttp.onreadystatechange=function()");
            builder.Append(@"
");
            builder.Append("{");
            builder.Append(@"
");
            // Only a completed request with HTTP status 200 updates the page; any other status
            // leaves the message element and the button as they were.
            builder.Append("if (xmlhttp.readyState == 4 && xmlhttp.status == 200)");
            builder.Append("{");
            builder.Append(@"
");
            // A non-empty reply is treated as a message to show: it replaces the text of element
            // obj and disables button btnName. An empty reply clears the text and enables the
            // button. For example, a reply of "Name taken" shows that text and keeps the button
            // disabled until a later call returns an empty reply.
            builder.Append("if(xmlhttp.responseText !='')");
            builder.Append(@"
");
            builder.Append("{");
            builder.Append(@"
");
            builder.Append("document.getElementById('" + obj + "').innerText=xmlhttp.responseText;");
            builder.Append(@"
");
            builder.Append("document.getElementById('" + btnName + "').disabled=true");
            builder.Append(@"
");
            builder.Append("}");
            builder.Append(@"
");
            builder.Append("else");
            builder.Append(@"
");
            builder.Append("{");
            builder.Append(@"
");
            builder.Append("document.getElementById('" + obj + "').innerText='';");
            builder.Append(@"
");
            builder.Append("document.getElementById('" + btnName + "').disabled=false;");
            builder.Append(@"
");
            builder.Append("}");
            builder.Append(@"
");
            builder.Append("}");
            builder.Append(@"
");
            builder.Append("}");
            builder.Append(@"
");
            builder.Append("xmlhttp.send(" + strData + ");");
            builder.Append(@"
");
            builder.Append("}");
            builder.Append(@"
");
            builder.Append("</script>");
            return builder;
        }

        /// <summary>
        /// Emits Linkage(urlAddress, obj, strData), which refills the select element with id obj
        /// from the reply to a POST of Province=strData.
        /// </summary>
        private static StringBuilder Linkage()
        {
            StringBuilder builder = new StringBuilder();
            builder.Append("<script type=\"text/javascript\" defer>");
            builder.Append(@"
");
            builder.Append("function Linkage(urlAddress,obj,strData)");
            builder.Append(@"
");
            builder.Append("{");
            builder.Append(@"
");
            builder.Append("CreateXmlHttpRequest();");
            builder.Append(@"
");
            builder.Append("var request = xmlhttp;");
            builder.Append(@"
");
            // The third argument, true, lets send return at once, so the list is refilled later,
            // when the reply arrives.
            builder.Append("xmlhttp.open(\"POST\",urlAddress,true);");
            builder.Append(@"
");
            builder.Append("xmlhttp.setRequestHeader('Content-Type', 'application/x-www-form-urlencoded;charset=utf-8');");
            builder.Append(@"
");
            builder.Append("xmlhttp.onreadystatechange=function()");
            builder.Append(@"
");
            builder.Append("{");
            builder.Append(@"
");
            builder.Append("if (request.readyState == 4 && request.status == 200)");
            builder.Append("{");
            builder.Append(@"
");
            builder.Append("var result = request.responseText;");
            builder.Append(@"
");
            // Setting length to 0 removes every option, and it happens before the empty-reply
            // check, so an empty reply leaves the list empty.
            builder.Append("document.getElementById(obj).length = 0;");
            builder.Append(@"
");
            builder.Append("if(result!=\"\")");
            builder.Append(@"
");
            builder.Append("{");
            builder.Append(@"
");
            // The reply is comma-separated, and its first part is skipped because the loop starts
            // at 1; each later part is value|text. For example, "x,01|North,02|South" adds North
            // with value 01 and South with value 02.
            builder.Append("var allArray = result.split(\",\");");
            builder.Append(@"
");
            builder.Append("for(var i=1;i<allArray.length;i++)");
            builder.Append(@"
");
            builder.Append("{");
            builder.Append(@"
");
            builder.Append("var thisArray = allArray[i].split(\"|\");");
            builder.Append(@"
");
            // The Option constructor takes the text first and the value second, hence thisArray[1]
            // before thisArray[0].
            builder.Append(" document.getElementById(obj).options.add(new Option(thisArray[1].toString(),thisArray[0].toString()));");
            builder.Append(@"
");
            builder.Append("}");
            builder.Append(@"
");
            builder.Append("}");
            builder.Append(@"
");
            builder.Append("}");
            builder.Append(@"
");
            builder.Append("}");
            builder.Append(@"
");
            // The argument is posted under the fixed field name Province, appended to the body as
            // given.
            builder.Append("xmlhttp.send('Province='+strData);");
            builder.Append(@"
");
            builder.Append("}");
            builder.Append(@"
");
            builder.Append("</script>");
            return builder;
        }

        /// <summary>
        /// Emits MobileToArea(urlAddress, provinceobj, strData, areaobj, signobj); every object
        /// argument is an element id, and strData is the mobile number to look up.
        /// </summary>
        private static StringBuilder MobileToArea()
        {
            StringBuilder builder = new StringBuilder();
            builder.Append("<script type=\"text/javascript\" defer>");
            builder.Append(@"
");
            builder.Append("function MobileToArea(urlAddress,provinceobj,strData,areaobj,signobj)");
            builder.Append(@"
");
            builder.Append("{");
            builder.Append(@"
");
            // The number is copied into element signobj before the request goes out, so it is
            // stored even when the reply is empty or never arrives.
            builder.Append("document.getElementById(signobj).value=strData;");
            builder.Append(@"
");
            builder.Append("CreateXmlHttpRequest();");
            builder.Append(@"
");
            builder.Append("var request = xmlhttp;");
            builder.Append(@"
");
            builder.Append("xmlhttp.open(\"POST\",urlAddress,true);");
            builder.Append(@"
");
            builder.Append("xmlhttp.setRequestHeader('Content-Type', 'application/x-www-form-urlencoded;charset=utf-8');");
            builder.Append(@"
");
            builder.Append("xmlhttp.onreadystatechange=function()");
            builder.Append(@"
");
            builder.Append("{");
            builder.Append(@"
");
            builder.Append("if (request.readyState == 4 && request.status == 200)");
            builder.Append("{");
            builder.Append(@"
");
            builder.Append("var result = request.responseText;");
            builder.Append(@"
");
            // Here an empty reply changes nothing; unlike in Linkage, the area list is cleared
            // only once a non-empty reply arrives.
            builder.Append("if(result!=\"\")");
            builder.Append(@"
");
            builder.Append("{");
            builder.Append(@"
");
            builder.Append("document.getElementById(areaobj).length = 0;");
            builder.Append(@"
");
            // The reply has two comma parts. The first is area|province; the second is a semicolon
            // list whose first entry is skipped and whose other entries are value|text. For
            // example, "A1|P1,h;A1|East;A2|West" fills the list with East (A1) and West (A2), then
            // sets province to P1 and area to A1.
            builder.Append("var resultData = result.split(\",\");");
            builder.Append(@"
");
            builder.Append("var allArray = resultData[1].split(\";\");");
            builder.Append(@"
");
            builder.Append("for(var i=1;i<allArray.length;i++)");
            builder.Append(@"
");
            builder.Append("{");
            builder.Append(@"
");
            builder.Append("var areaArray = allArray[i].split(\"|\");");
            builder.Append(@"
");
            builder.Append(" document.getElementById(areaobj).options.add(new Option(areaArray[1].toString(),areaArray[0].toString()));");
            builder.Append(@"
");
            builder.Append("}");
            builder.Append(@"
");
            // The area options are added before the area value is set, because a select can only
            // take a value that one of its options carries.
            builder.Append("var thisArray = resultData[0].split(\"|\");");
            builder.Append(@"
");
            builder.Append(" document.getElementById(provinceobj).value=thisArray[1];");
            builder.Append(@"
");
            builder.Append(" document.getElementById(areaobj).value=thisArray[0];");
            builder.Append(@"
");
            builder.Append("}");
            builder.Append(@"
");
            builder.Append("}");
            builder.Append(@"
");
            builder.Append("}");
            builder.Append(@"
");
            // Posts the number under the field name Mobile.
            builder.Append("xmlhttp.send('Mobile='+strData);");
            builder.Append(@"
");
            builder.Append("}");
            builder.Append(@"
");
            builder.Append("</script>");
            return builder;
        }

        /// <summary>
        /// Emits MobileToOnly, which differs from MobileToArea in three ways: mobileobj is the
        /// input element itself rather than an id, the post also carries Code read from element
        /// memberobj, and the reply has a third comma part that flags an existing registration.
        /// </summary>
        private static StringBuilder MobileToOnly()
        {
            StringBuilder builder = new StringBuilder();
            builder.Append("<script type=\"text/javascript\" defer>");
            builder.Append(@"
");
            builder.Append("function MobileToOnly(urlAddress,provinceobj,mobileobj,areaobj,signobj,memberobj)");
            builder.Append(@"
");
            builder.Append("{");
            builder.Append(@"
");
            builder.Append("document.getElementById(signobj).value=mobileobj.value;");
            builder.Append(@"
");
            builder.Append("CreateXmlHttpRequest();");
            builder.Append(@"
");
            builder.Append("var request = xmlhttp;");
            builder.Append(@"
");
            builder.Append("xmlhttp.open(\"POST\",urlAddress,true);");
            builder.Append(@"
");
            builder.Append("xmlhttp.setRequestHeader('Content-Type', 'application/x-www-form-urlencoded;charset=utf-8');");
            builder.Append(@"
");
            builder.Append("xmlhttp.onreadystatechange=function()");
            builder.Append(@"
");
            builder.Append("{");
            builder.Append(@"
");
            builder.Append("if (request.readyState == 4 && request.status == 200)");
            builder.Append("{");
            builder.Append(@"
");
            builder.Append("var result = request.responseText;");
            builder.Append(@"
");
            builder.Append("if(result!=\"\")");
            builder.Append(@"
");
            builder.Append("{");
            builder.Append(@"
");
            builder.Append("document.getElementById(areaobj).length = 0;");
            builder.Append(@"
");
            builder.Append("var resultData = result.split(\",\");");
            builder.Append(@"
");
            builder.Append("var allArray = resultData[1].split(\";\");");
            builder.Append(@"
");
            builder.Append("for(var i=1;i<allArray.length;i++)");
            builder.Append(@"
");
            builder.Append("{");
            builder.Append(@"
");
            builder.Append("var areaArray = allArray[i].split(\"|\");");
            builder.Append(@"
");
            builder.Append(" document.getElementById(areaobj).options.add(new Option(areaArray[1].toString(),areaArray[0].toString()));");
            builder.Append(@"
");
            builder.Append("}");
            builder.Append(@"
");
            builder.Append("var thisArray = resultData[0].split(\"|\");");
            builder.Append(@"
");
            builder.Append(" document.getElementById(provinceobj).value=thisArray[1];");
            builder.Append(@"
");
            builder.Append(" document.getElementById(areaobj).value=thisArray[0];");
            builder.Append(@"
");
            // Province and area are filled first. Then any third part other than the exact text 0
            // raises an alert saying the mobile number is already registered and to contact
            // customer service, and focus returns to the number field. For example,
            // "A1|P1,h;A1|East,0" only fills the fields, while "A1|P1,h;A1|East,1" also shows the
            // alert.
            builder.Append("if(resultData[2]!=\"0\")");
            builder.Append(@"
");
            builder.Append("{");
            builder.Append(@"
");
            builder.Append("alert('手机号码已被注册，请与客户服务电话联系！');");
            builder.Append(@"
");
            builder.Append("mobileobj.focus();");
            builder.Append(@"
");
            builder.Append("}");
            builder.Append(@"
");
            builder.Append("}");
            builder.Append(@"
");
            // An empty reply is read as an invalid number: an alert asks for a correct mobile
            // number, focus returns to the input, and the area list stays as it was.
            builder.Append("else");
            builder.Append(@"
");
            builder.Append("{");
            builder.Append(@"
");
            builder.Append("alert('请输入正确的手机号码');");
            builder.Append(@"
");
            builder.Append("mobileobj.focus();");
            builder.Append(@"
");
            builder.Append("}");
            builder.Append(@"
");
            builder.Append("}");
            builder.Append(@"
");
            builder.Append("}");
            builder.Append(@"
");
            // Posts Mobile and Code as two form fields joined by an ampersand; both values are
            // read when the request is sent, not when the script was built.
            builder.Append("xmlhttp.send('Mobile='+mobileobj.value+'&Code='+document.getElementById(memberobj).value);");
            builder.Append(@"
");
            builder.Append("}");
            builder.Append(@"
");
            builder.Append("</script>");
            return builder;
        }

        /// <summary>
        /// Emits the same shared declarations as the other Asynchronous overload. Its Senddata
        /// takes the URL, payload and element ids as runtime arguments, so one registration serves
        /// any number of calls.
        /// </summary>
        private static StringBuilder Asynchronous()
        {
            StringBuilder builder = new StringBuilder();
            builder.Append("<script type=\"text/javascript\" defer>");
            builder.Append(@"
");
            builder.Append("var xmlhttp;");
            builder.Append(@"
");
            builder.Append("function CreateXmlHttpRequest()");
            builder.Append(@"
");
            builder.Append("{");
            builder.Append(@"
");
            builder.Append("if(window.XMLHttpRequest)");
            builder.Append(@"
");
            builder.Append("{");
            builder.Append(@"
");
            builder.Append("xmlhttp = new XMLHttpRequest();");
            builder.Append(@"
");
            builder.Append("}");
            builder.Append(@"
");
            builder.Append("else if(window.ActiveXObject)");
            builder.Append(@"
");
            builder.Append("{");
            builder.Append(@"
");
            builder.Append("try");
            builder.Append(@"
");
            builder.Append("{");
            builder.Append(@"
");
            builder.Append("xmlhttp=new ActiveXObject('Msxml2.XMLHttp');");
            builder.Append(@"
");
            builder.Append("}");
            builder.Append(@"
");
            builder.Append("catch(e)");
            builder.Append(@"
");
            builder.Append("{");
            builder.Append(@"
");
            builder.Append("try");
            builder.Append("{");
            builder.Append(@"
");
            builder.Append("xmlhttp=new ActiveXObject('Microsoft.XMLHttp');");
            builder.Append(@"
");
            builder.Append(" }");
            builder.Append(@"
");
            builder.Append("catch(e)");
            builder.Append(@"
");
            builder.Append("{");
            builder.Append(@"
");
            builder.Append("}");
            builder.Append(@"
");
            builder.Append("}");
            builder.Append(@"
");
            builder.Append("}");
            builder.Append(@"
");
            builder.Append("}");
            builder.Append(@"
");
            builder.Append("function Senddata(urlAddress, strData, obj,btnName)");
            builder.Append(@"
");
            builder.Append("{");
            builder.Append(@"
");
            builder.Append("CreateXmlHttpRequest();");
            builder.Append(@"
");
            // The URL comes from the argument, and the request is again synchronous.
            builder.Append("xmlhttp.open(\"POST\",urlAddress,false);");
            builder.Append(@"
");
            builder.Append("xmlhttp.setRequestHeader('Content-Type', 'application/x-www-form-urlencoded;charset=utf-8');");
            builder.Append(@"
");
            builder.Append("xmlhttp.onreadystatechange=function()");
            builder.Append(@"
");
            builder.Append("{");
            builder.Append(@"
");
            builder.Append("if (xmlhttp.readyState == 4 && xmlhttp.status == 200)");
            builder.Append("{");
            builder.Append(@"
");
            builder.Append("if(xmlhttp.responseText !='')");
            builder.Append(@"
");
            builder.Append("{");
            builder.Append(@"
");
            // obj and btnName are element ids looked up on each reply, so different calls may
            // target different elements.
            builder.Append("document.getElementById(obj).innerText=xmlhttp.responseText;");
            builder.Append(@"
");
            builder.Append("document.getElementById(btnName).disabled=true");
            builder.Append(@"
");
            builder.Append("}");
            builder.Append(@"
");
            builder.Append("else");
            builder.Append(@"
");
            builder.Append("{");
            builder.Append(@"
");
            builder.Append("document.getElementById(obj).innerText='';");
            builder.Append(@"
");
            builder.Append("document.getElementById(btnName).disabled=false;");
            builder.Append(@"
");
            builder.Append("}");
            builder.Append(@"
");
            builder.Append("}");
            builder.Append(@"
");
            builder.Append("}");
            builder.Append(@"
");
            // strData goes out as given and must be a form-encoded string such as "a=1&b=2" to
            // match the Content-Type header.
            builder.Append("xmlhttp.send(strData);");
            builder.Append(@"
");
            builder.Append("}");
            builder.Append(@"
");
            builder.Append("</script>");
            return builder;
        }

        /// <summary>
        /// Both RegisterPageAsync overloads use the key SendData with the page type. ASP.NET keeps
        /// only the first startup script for a given type and key, so once one overload has run on
        /// a page, the other adds nothing.
        /// </summary>
        public static void RegisterPageAsync(Page page)
        {
            page.ClientScript.RegisterStartupScript(page.GetType(), "SendData", Asynchronous().ToString());
        }

        /// <summary>
        /// Registers the Senddata whose URL, payload and ids are fixed now. Because of the shared
        /// key, only the values from the first registration on a page take effect.
        /// </summary>
        public static void RegisterPageAsync(Page page, string urlAddress, string strData, string obj, string btnName)
        {
            page.ClientScript.RegisterStartupScript(page.GetType(), "SendData", Asynchronous(urlAddress, strData, obj, btnName).ToString());
        }

        /// <summary>
        /// Each of these three registers under its own key, so it can sit beside the others on one
        /// page; each still relies on a RegisterPageAsync script for CreateXmlHttpRequest.
        /// </summary>
        public static void RegisterLinkage(Page page)
        {
            page.ClientScript.RegisterStartupScript(page.GetType(), "Linkage", Linkage().ToString());
        }

        public static void RegisterMobileToArea(Page page)
        {
            page.ClientScript.RegisterStartupScript(page.GetType(), "MobileToArea", MobileToArea().ToString());
        }

        public static void RegisterMobileToOnly(Page page)
        {
            page.ClientScript.RegisterStartupScript(page.GetType(), "MobileToOnly", MobileToOnly().ToString());
        }
    }
}
