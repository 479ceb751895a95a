// Stand-in for the Unity engine (UnityEngine): calls the static methods marked [RuntimeInitializeOnLoadMethod]
// in the loaded script assemblies, as Unity does around the first scene load (BeforeSceneLoad before it,
// AfterSceneLoad, the default, after its objects woke).
using System;
using System.Reflection;

namespace UnityEngine
{
    internal static class RuntimeInitializer
    {
        private static bool _beforeDone;
        private static bool _afterDone;

        internal static void BeforeFirstScene()
        {
            if (_beforeDone)
            {
                return;
            }
            _beforeDone = true;
            // This stub runs all four early stages in one pass, in assembly and type order, so
            // their methods interleave; Unity runs SubsystemRegistration, AfterAssembliesLoaded,
            // BeforeSplashScreen and BeforeSceneLoad as separate stages in that order.
            Run(t => t == RuntimeInitializeLoadType.SubsystemRegistration || t == RuntimeInitializeLoadType.AfterAssembliesLoaded
                || t == RuntimeInitializeLoadType.BeforeSplashScreen || t == RuntimeInitializeLoadType.BeforeSceneLoad);
        }

        internal static void AfterFirstScene()
        {
            if (_afterDone)
            {
                return;
            }
            _afterDone = true;
            Run(t => t == RuntimeInitializeLoadType.AfterSceneLoad);
        }

        private static void Run(Predicate<RuntimeInitializeLoadType> when)
        {
            var engine = typeof(Object).Assembly;
            LoadReferencedByEntry();
            foreach (var assembly in AppDomain.CurrentDomain.GetAssemblies())
            {
                if (assembly == engine || !References(assembly, engine))
                {
                    continue;
                }
                Type[] types;
                try
                {
                    types = assembly.GetTypes();
                }
                catch (ReflectionTypeLoadException e)
                {
                    types = Array.FindAll(e.Types, t => t != null);
                }
                foreach (var type in types)
                {
                    foreach (var method in type.GetMethods(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        var attrs = method.GetCustomAttributes(typeof(RuntimeInitializeOnLoadMethodAttribute), false);
                        if (attrs.Length == 0 || !when(((RuntimeInitializeOnLoadMethodAttribute)attrs[0]).loadType) || method.GetParameters().Length != 0)
                        {
                            continue;
                        }
                        try
                        {
                            method.Invoke(null, null);
                        }
                        catch (TargetInvocationException e)
                        {
                            EngineLoop.Report(e.InnerException ?? e, null);
                        }
                    }
                }
            }
        }

        // The game's scripts may not be loaded yet when the first scene comes: load what the program names.
        private static void LoadReferencedByEntry()
        {
            var entry = Assembly.GetEntryAssembly();
            if (entry == null)
            {
                return;
            }
            foreach (var name in entry.GetReferencedAssemblies())
            {
                try
                {
                    Assembly.Load(name);
                }
                catch (Exception)
                {
                    // A reference that can't load holds no scripts to call.
                }
            }
        }

        private static bool References(Assembly assembly, Assembly engine)
        {
            foreach (var name in assembly.GetReferencedAssemblies())
            {
                if (name.Name == engine.GetName().Name)
                {
                    return true;
                }
            }
            return false;
        }
    }
}
