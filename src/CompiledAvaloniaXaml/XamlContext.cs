using System;
using System.Collections.Generic;
using Avalonia;
using Avalonia.Markup.Xaml;
using Avalonia.Markup.Xaml.XamlIl.Runtime;

namespace CompiledAvaloniaXaml
{
    /// <summary>
    /// The service provider the factories are called with: the Application is both the root
    /// object and the only parent, so static resources resolve through its resources and styles.
    /// </summary>
    public class XamlContext(Application application) : IServiceProvider, IRootObjectProvider, IAvaloniaXamlIlParentStackProvider
    {
        public object RootObject => application;
        public object IntermediateRootObject => application;
        public IEnumerable<object> Parents => [application];

        public object? GetService(Type serviceType) => serviceType.IsInstanceOfType(this) ? this : null;
    }
}
