using System;
using System.IO;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Runtime.Loader;
using System.Threading;

namespace POS.Tests
{
    /// <summary>
    /// Runs a test's body in a fresh load context, so that each test starts the app as a new process would: the
    /// app's, Xamarin.Forms' and the stand-ins' static state (DependencyService, GlobalVariables, the Realm store,
    /// preferences) begins empty.
    /// </summary>
    public static class Sandbox
    {
        sealed class Context : AssemblyLoadContext
        {
            readonly string _folder;

            public Context(string folder) : base(isCollectible: false) => _folder = folder;

            protected override Assembly Load(AssemblyName name)
            {
                var path = Path.Combine(_folder, name.Name + ".dll");
                return File.Exists(path) ? LoadFromAssemblyPath(path) : null;
            }
        }

        /// <summary>Runs the static method of the given type in a new context.</summary>
        public static void Run(Type type, string method)
        {
            // The apps of earlier tests keep their background loops (the logger's queue, the line display's queue),
            // each holding a pool thread as it would in its own process; enough threads keep them from delaying
            // this test's app.
            ThreadPool.GetMinThreads(out int workers, out int io);
            if (workers < 512)
                ThreadPool.SetMinThreads(512, io);
            var folder = Path.GetDirectoryName(type.Assembly.Location);
            var context = new Context(folder);
            var assembly = context.LoadFromAssemblyPath(type.Assembly.Location);
            var target = assembly.GetType(type.FullName).GetMethod(method, BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic);
            try
            {
                target.Invoke(null, null);
            }
            catch (TargetInvocationException ex)
            {
                ExceptionDispatchInfo.Capture(ex.InnerException).Throw();
            }
        }
    }
}
