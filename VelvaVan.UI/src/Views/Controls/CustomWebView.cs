/*
 * WebView whose script execution is delegated to a settable function, falling back to an empty
 * result when none is assigned.
 */
using System;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace VelvaVan.UI.Views.Controls
{
    public class CustomWebView : WebView
    {
        public Func<string, Task<string>> EvaluateJavaScriptTask { get; set; }

        public Task<string> ExecuteJavaScriptAsync(string script)
        {
            if (EvaluateJavaScriptTask == null) return Task.FromResult(string.Empty);

            return EvaluateJavaScriptTask(script);
        }
    }
}
