// Stand-in for the HybridWebView package (not served by any registry here). No browser runs on this
// device: each call into the page's JavaScript is written on the screen log with its JSON arguments,
// and InvokeDotNetMethod is the page's way to call a JSInvokeTarget method by name.
using System.Reflection;
using System.Text.Json;

namespace HybridWebView
{
    public class HybridWebView : WebView
    {
        /// <summary>Folder of the app's raw assets that holds the page.</summary>
        public string? HybridAssetRoot { get; set; }

        /// <summary>The page's file inside HybridAssetRoot.</summary>
        public string? MainFile { get; set; }

        /// <summary>The object whose public methods the page's script may call.</summary>
        public object? JSInvokeTarget { get; set; }

        /// <summary>Calls methodName(args...) in the page, each argument as JSON.</summary>
        public Task<string> InvokeJsMethodAsync(string methodName, params object[] paramValues)
        {
            var json = string.Join(", ", paramValues.Select(p => JsonSerializer.Serialize(p)));
            Console.WriteLine($"[map] {methodName}({json})");
            return Task.FromResult(string.Empty);
        }

        /// <summary>The page calls a method of JSInvokeTarget by name, each argument as JSON.</summary>
        public object? InvokeDotNetMethod(string methodName, params string[] jsonArguments)
        {
            var target = JSInvokeTarget ?? throw new InvalidOperationException("No JSInvokeTarget is set.");
            var method = target.GetType().GetMethods(BindingFlags.Public | BindingFlags.Instance)
                .FirstOrDefault(m => m.Name == methodName && m.GetParameters().Length == jsonArguments.Length)
                ?? throw new MissingMethodException(target.GetType().Name, methodName);
            var arguments = method.GetParameters().Select((p, i) => JsonSerializer.Deserialize(jsonArguments[i], p.ParameterType)).ToArray();
            return method.Invoke(target, arguments);
        }
    }
}

namespace Microsoft.Extensions.DependencyInjection
{
    public static class HybridWebViewServiceCollectionExtensions
    {
        /// <summary>Nothing draws the view on this device, so there is no handler to register.</summary>
        public static IServiceCollection AddHybridWebView(this IServiceCollection services) => services;
    }
}
