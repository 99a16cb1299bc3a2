// Stand-in for the Ajax library (namespace Ajax: Utility.RegisterTypeForAjax and [AjaxMethod]), which no registry serves;
// written from its callers. RegisterTypeForAjax puts on the current page a script object named after the class, with one
// function per [AjaxMethod] method taking the same arguments; each posts them to AjaxHandler (ajax.ashx in Web.config)
// and returns the method's result, read from JSON.
using System;
using System.Linq;
using System.Reflection;
using System.Web;
using System.Web.Script.Serialization;
using System.Web.UI;

namespace Ajax
{
    [AttributeUsage(AttributeTargets.Method)]
    public class AjaxMethodAttribute : Attribute
    {
    }

    public class Utility
    {
        private const string CallScript = "function AjaxCall(url, names, args) { var body = [];"
            + " for (var i = 0; i < names.length; i++) body.push(names[i] + '=' + encodeURIComponent(args[i]));"
            + " var x = new XMLHttpRequest(); x.open('POST', url, false);"
            + " x.setRequestHeader('Content-Type', 'application/x-www-form-urlencoded'); x.send(body.join('&'));"
            + " if (x.status != 200) throw new Error(x.responseText); return JSON.parse(x.responseText); }";

        public static void RegisterTypeForAjax(Type type)
        {
            string url = "ajax.ashx?type=" + HttpUtility.UrlEncode(type.FullName + ", " + type.Assembly.GetName().Name) + "&method=";
            string script = "var " + type.Name + " = {";
            foreach (MethodInfo m in type.GetMethods().Where(m => m.IsDefined(typeof(AjaxMethodAttribute), false)))
            {
                string names = string.Join(", ", m.GetParameters().Select(p => p.Name));
                script += " " + m.Name + ": function(" + names + ") { return AjaxCall('" + url + m.Name + "', ['" + names.Replace(", ", "', '") + "'], arguments); },";
            }
            ClientScriptManager cs = ((Page)HttpContext.Current.Handler).ClientScript;
            cs.RegisterClientScriptBlock(typeof(Utility), "AjaxCall", CallScript, true);
            cs.RegisterClientScriptBlock(type, type.Name, script.TrimEnd(',') + " };", true);
        }
    }

    public class AjaxHandler : IHttpHandler
    {
        public bool IsReusable
        {
            get { return true; }
        }
        public void ProcessRequest(HttpContext context)
        {
            Type type = Type.GetType(context.Request.QueryString["type"], true);
            MethodInfo method = type.GetMethod(context.Request.QueryString["method"]);
            if (method == null || !method.IsDefined(typeof(AjaxMethodAttribute), false))
                throw new HttpException(404, "Không có phương thức Ajax này");
            object[] args = method.GetParameters().Select(p => Convert.ChangeType(context.Request.Form[p.Name], p.ParameterType)).ToArray();
            object result = method.Invoke(method.IsStatic ? null : Activator.CreateInstance(type), args);
            context.Response.ContentType = "application/json";
            context.Response.Write(new JavaScriptSerializer().Serialize(result));
        }
    }
}
