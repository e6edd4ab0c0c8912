// Small replacement for MonoMod.RuntimeDetour, which no registry serves; Lib.Harmony does the
// detouring. A hook delegate gets orig, then self, then the method's arguments, and runs in place
// of the method; orig runs the hook added before it, the first hook's orig the method's own body.
// Hooked methods return void. Only the net10.0 build patches; the netstandard2.1 build is what the
// plug-in compiles against.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace MonoMod.RuntimeDetour
{
    public class Hook
    {
        private readonly MethodBase from;
        private readonly Delegate to;

        public Hook(MethodBase from, Delegate to)
        {
            this.from = from;
            this.to = to;
        }

        public void Apply() => HookGen.HookEndpointManager.Add(from, to);
    }
}

namespace MonoMod.RuntimeDetour.HookGen
{
    public static class HookEndpointManager
    {
        private static readonly Dictionary<MethodBase, List<Delegate>> hooks = new Dictionary<MethodBase, List<Delegate>>();
        private static readonly Dictionary<Type, Func<Func<object[], object>, Delegate>> origFactories = new Dictionary<Type, Func<Func<object[], object>, Delegate>>();

        /// <summary>Set by the innermost orig, so that the method's next call runs its own body.</summary>
        [ThreadStatic]
        private static MethodBase runBody;

        public static void Add(MethodBase method, Delegate hookDelegate)
        {
            if (!hooks.ContainsKey(method))
            {
                hooks[method] = new List<Delegate>();
#if NET
                new HarmonyLib.Harmony("MonoMod.RuntimeDetour").Patch(method, prefix: new HarmonyLib.HarmonyMethod(typeof(HookEndpointManager).GetMethod(nameof(Prefix), BindingFlags.NonPublic | BindingFlags.Static)));
#endif
            }
            hooks[method].Add(hookDelegate);
        }

        /// <summary>Takes off the hook whose delegate equals hookDelegate.</summary>
        public static void Remove(MethodBase method, Delegate hookDelegate)
        {
            if (hooks.TryGetValue(method, out List<Delegate> methodHooks))
            {
                methodHooks.Remove(hookDelegate);
            }
        }

        /// <summary>Harmony's prefix for every hooked method: true runs the method's body, false skips it.</summary>
        private static bool Prefix(object __instance, object[] __args, MethodBase __originalMethod)
        {
            List<Delegate> methodHooks = hooks[__originalMethod];
            if (runBody == __originalMethod || methodHooks.Count == 0)
            {
                runBody = null;
                return true;
            }
            CallHook(__originalMethod, methodHooks.ToArray(), methodHooks.Count - 1, __instance, __args);
            return false;
        }

        private static void CallHook(MethodBase method, Delegate[] methodHooks, int level, object self, object[] args)
        {
            Delegate hook = methodHooks[level];
            Func<object[], object> next = level > 0
                ? (Func<object[], object>)(a => { CallHook(method, methodHooks, level - 1, a[0], a.Skip(1).ToArray()); return null; })
                : a =>
                {
                    runBody = method;
                    try
                    {
                        return Invoke(method, a[0], a.Skip(1).ToArray());
                    }
                    finally
                    {
                        // Also where the method was never entered, so that its next call runs the hooks.
                        runBody = null;
                    }
                };

            Delegate orig = OrigFactory(hook.Method.GetParameters()[0].ParameterType)(next);
            Invoke(hook.Method, hook.Target, new object[] { orig, self }.Concat(args).ToArray());
        }

        /// <summary>
        /// Compiled once for each orig delegate type: it makes an orig of that type that passes self and
        /// the arguments on to next.
        /// </summary>
        private static Func<Func<object[], object>, Delegate> OrigFactory(Type origType)
        {
            if (!origFactories.TryGetValue(origType, out Func<Func<object[], object>, Delegate> factory))
            {
                ParameterExpression next = Expression.Parameter(typeof(Func<object[], object>));
                ParameterExpression[] parameters = origType.GetMethod("Invoke").GetParameters().Select(p => Expression.Parameter(p.ParameterType)).ToArray();
                Expression arguments = Expression.NewArrayInit(typeof(object), parameters.Select(p => Expression.Convert(p, typeof(object))));
                LambdaExpression orig = Expression.Lambda(origType, Expression.Invoke(next, arguments), parameters);
                origFactories[origType] = factory = Expression.Lambda<Func<Func<object[], object>, Delegate>>(orig, next).Compile();
            }
            return factory;
        }

        /// <summary>Throws what the method throws, not reflection's wrapper.</summary>
        private static object Invoke(MethodBase method, object target, object[] args)
        {
            try
            {
                return method.Invoke(target, args);
            }
            catch (TargetInvocationException e)
            {
                ExceptionDispatchInfo.Capture(e.InnerException).Throw();
                throw;
            }
        }
    }
}
