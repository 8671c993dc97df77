/*
 * Serves jQuery ajax calls by reflection. It reads "type" as "TypeName;AssemblyName" and "method"
 * from the request, then loads that assembly and finds the type. It picks a public method of that
 * name that carries WebMethodAttribute and invokes it statically with the current HttpContext. The
 * ToString of the result is written as the response body. AjaxExtender produces these request
 * values.
 */
using System;
using System.Web;
using System.Web.SessionState;
using System.Web.Services;
using System.Reflection;

namespace jQueryDotNetLib.Ajax
{
	public class jQueryAjax : IHttpHandler, IRequiresSessionState
	{
		public bool IsReusable {
            get
            {
                return true;
            }
		}

        
        public void ProcessRequest(HttpContext context)
        {
            string type = context.Request["type"];
            string[] typeParts = type.Split(new char[] { ';' });
            string typeName = typeParts[0];
            string assemblyName = typeParts[1];
                
            string methodName = context.Request["method"];

            Assembly assembly = Assembly.Load(assemblyName);

            if (assembly == null)
                throw new NotImplementedException("Could not load assembly:" + assemblyName);
            
            // Page classes that ASP.NET compiles are named like "ASP.default_aspx". Stripping the
            // "ASP." prefix and "_aspx" suffix turns this into "default", which can then match the
            // code-behind class.
            if (typeName.Contains("_aspx"))
            {
                typeName = typeName.Replace("ASP.", "");
                typeName = typeName.Replace("_aspx", "");
            }
            
            // The third argument turns on case-insensitive lookup, so "default" can match a class
            // declared as "Default". A missing type returns null rather than throwing.
            Type callerType = assembly.GetType(typeName, false, true);

            if (callerType == null)
                throw new NotImplementedException("Could not load type:" + typeName);

            MethodInfo method = callerType.GetMethod(methodName);

            if (method == null || !method.IsDefined(typeof(WebMethodAttribute), false))
                throw new NotImplementedException("Could not load method:" + methodName);
 
            // The target passed is null, so the method must be static and take exactly one
            // HttpContext parameter. A null return value throws on the next line.
            object result = method.Invoke(null, new object[] { context });

            context.Response.Write(result.ToString());
        }
    }
}
