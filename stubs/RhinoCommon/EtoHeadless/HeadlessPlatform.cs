// Stand-in for Rhino's RhinoCommon: the Eto platform Rhino hands its plug-ins, here a headless one (nothing is drawn).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Reflection.Emit;

namespace Rhino.Runtime.EtoHeadless
{
  /// <summary>
  /// An Eto platform without a screen. Every Eto handler interface is served by a class made at run time
  /// over <see cref="HeadlessHandler"/>: property values are kept and read back, methods do the little a
  /// headless window can (close, answer a message box), nothing is drawn.
  /// </summary>
  public partial class HeadlessPlatform : Eto.Platform
  {
    static bool registered;
    static ModuleBuilder module;
    static readonly Dictionary<Type, Type> built = new Dictionary<Type, Type>();

    public override string ID => "Headless";
    public override bool IsDesktop => true;
    public override string ToString() { return "Headless Eto platform"; }

    public HeadlessPlatform()
    {
      var asm = typeof(Eto.Platform).Assembly;
      foreach (var t in asm.GetTypes())
      {
        if (!t.IsInterface || t.Name != "IHandler" || t.ContainsGenericParameters || !t.IsNestedPublic) continue;
        if (AllMethods(t).Any(m => m.IsGenericMethodDefinition)) continue;
        var iface = t;
        Add(iface, () => Create(iface));
      }
    }

    /// <summary>Makes this the Eto platform of the process (once).</summary>
    public static void Register()
    {
      if (registered) return;
      registered = true;
      var platform = new HeadlessPlatform();
      Initialize(platform);
      // the host's application object (windows register with it; it is never run)
      if (Eto.Forms.Application.Instance == null) new Eto.Forms.Application(platform);
    }

    static IEnumerable<MethodInfo> AllMethods(Type iface)
    {
      return new[] { iface }.Concat(iface.GetInterfaces()).SelectMany(i => i.GetMethods());
    }

    static object Create(Type iface)
    {
      Type t;
      lock (built)
      {
        if (!built.TryGetValue(iface, out t))
        {
          t = Build(iface);
          built[iface] = t;
        }
      }
      var h = (HeadlessHandler)Activator.CreateInstance(t);
      h.HandlerType = iface;
      return h;
    }

    // A class implementing every method of the interface by a call to HeadlessHandler.Call(name, args, returnType).
    static Type Build(Type iface)
    {
      if (module == null)
      {
        var ab = AppDomain.CurrentDomain.DefineDynamicAssembly(new AssemblyName("EtoHeadlessHandlers"), AssemblyBuilderAccess.Run);
        module = ab.DefineDynamicModule("EtoHeadlessHandlers");
      }
      var name = "Headless" + iface.FullName.Replace('+', '_').Replace('.', '_');
      var tb = module.DefineType(name, TypeAttributes.Public | TypeAttributes.Class | TypeAttributes.Sealed, typeof(HeadlessHandler));
      var call = typeof(HeadlessHandler).GetMethod(nameof(HeadlessHandler.Call));
      var typeFromHandle = typeof(Type).GetMethod(nameof(Type.GetTypeFromHandle));
      foreach (var i in new[] { iface }.Concat(iface.GetInterfaces()))
      {
        tb.AddInterfaceImplementation(i);
        foreach (var m in i.GetMethods())
        {
          var ps = m.GetParameters();
          var mb = tb.DefineMethod(i.Name + "." + m.Name + "#" + i.GetHashCode(),
            MethodAttributes.Private | MethodAttributes.Virtual | MethodAttributes.Final | MethodAttributes.HideBySig | MethodAttributes.NewSlot,
            m.ReturnType, ps.Select(p => p.ParameterType).ToArray());
          var il = mb.GetILGenerator();
          // out and ref parameters get their default value
          for (int k = 0; k < ps.Length; k++)
            if (ps[k].ParameterType.IsByRef)
            {
              il.Emit(OpCodes.Ldarg, k + 1);
              il.Emit(OpCodes.Initobj, ps[k].ParameterType.GetElementType());
            }
          il.Emit(OpCodes.Ldarg_0);
          il.Emit(OpCodes.Ldstr, m.Name);
          il.Emit(OpCodes.Ldc_I4, ps.Length);
          il.Emit(OpCodes.Newarr, typeof(object));
          for (int k = 0; k < ps.Length; k++)
          {
            il.Emit(OpCodes.Dup);
            il.Emit(OpCodes.Ldc_I4, k);
            var pt = ps[k].ParameterType;
            if (pt.IsByRef) il.Emit(OpCodes.Ldnull);
            else
            {
              il.Emit(OpCodes.Ldarg, k + 1);
              if (pt.IsValueType) il.Emit(OpCodes.Box, pt);
            }
            il.Emit(OpCodes.Stelem_Ref);
          }
          var rt = m.ReturnType == typeof(void) ? typeof(object) : m.ReturnType;
          il.Emit(OpCodes.Ldtoken, rt);
          il.Emit(OpCodes.Call, typeFromHandle);
          il.Emit(OpCodes.Call, call);
          if (m.ReturnType == typeof(void)) il.Emit(OpCodes.Pop);
          else if (m.ReturnType.IsValueType) il.Emit(OpCodes.Unbox_Any, m.ReturnType);
          else il.Emit(OpCodes.Castclass, m.ReturnType);
          il.Emit(OpCodes.Ret);
          tb.DefineMethodOverride(mb, m);
        }
      }
      return tb.CreateType();
    }
  }
}
