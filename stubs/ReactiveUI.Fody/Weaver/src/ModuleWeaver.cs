// Stand-in for ReactiveUI.Fody (its weaver): a Fody module weaver that rewrites the setter of each
// [Reactive] auto-property of a class deriving from ReactiveUI.ReactiveObject (an IReactiveObject)
// so that it reads
//     set => this.RaiseAndSetIfChanged(ref <Name>k__BackingField, value, "Name");
// A change then raises PropertyChanging/PropertyChanged; an equal value raises nothing.
using System.Collections.Generic;
using System.Linq;
using Fody;
using Mono.Cecil;
using Mono.Cecil.Cil;

namespace ReactiveUI.Fody
{
    /// <summary>
    /// Only properties marked [Reactive] are rewritten here. ReactiveUI.Fody's own weaver also
    /// rewrites [ObservableAsProperty] and [ReactiveDependency] properties, which this stub leaves
    /// untouched.
    /// </summary>
    public class ModuleWeaver : BaseModuleWeaver
    {
        const string ReactiveAttributeName = "ReactiveUI.Fody.Helpers.ReactiveAttribute";
        const string ReactiveObjectInterfaceName = "ReactiveUI.IReactiveObject";
        const string ExtensionsTypeName = "ReactiveUI.IReactiveObjectExtensions";
        const string RaiseMethodName = "RaiseAndSetIfChanged";

        public override IEnumerable<string> GetAssembliesForScanning()
        {
            yield return "ReactiveUI";
        }

        public override bool ShouldCleanReference => false;

        public override void Execute()
        {
            foreach (var type in ModuleDefinition.GetTypes().ToList())
            {
                foreach (var property in type.Properties)
                {
                    if (property.CustomAttributes.Any(a => a.AttributeType.FullName == ReactiveAttributeName))
                    {
                        WeaveProperty(type, property);
                    }
                }
            }
        }

        void WeaveProperty(TypeDefinition type, PropertyDefinition property)
        {
            var name = $"{type.FullName}.{property.Name}";
            var setter = property.SetMethod;

            var reactiveObject = FindReactiveObjectInterface(type);
            if (reactiveObject == null)
            {
                WriteError($"[Reactive] property {name}: {type.FullName} is not a ReactiveObject (IReactiveObject), so it cannot raise change notification.", setter ?? property.GetMethod);
                return;
            }
            if (setter == null)
            {
                WriteInfo($"[Reactive] property {name} has no setter; nothing to weave.");
                return;
            }
            if (setter.IsStatic)
            {
                WriteError($"[Reactive] property {name} is static; only instance properties can raise change notification.", setter);
                return;
            }

            var backingField = type.Fields.FirstOrDefault(f => f.Name == $"<{property.Name}>k__BackingField");
            var isAutoSetter = setter.HasBody && setter.CustomAttributes.Any(a => a.AttributeType.FullName == "System.Runtime.CompilerServices.CompilerGeneratedAttribute");
            if (backingField == null || !isAutoSetter)
            {
                // A setter written by hand stays as written (the code's own ones already call RaiseAndSetIfChanged).
                if (setter.HasBody && setter.Body.Instructions.Any(i => i.Operand is MethodReference m && (m.Name == RaiseMethodName || m.Name == "RaisePropertyChanged")))
                {
                    WriteDebug($"[Reactive] property {name} is not an auto-property and raises change notification itself; left as written.");
                }
                else
                {
                    WriteWarning($"[Reactive] property {name} is not an auto-property; left as written, it raises no change notification.", setter);
                }
                return;
            }

            var raiseMethod = FindRaiseAndSetIfChanged(reactiveObject);
            if (raiseMethod == null)
            {
                WriteError($"{ExtensionsTypeName}.{RaiseMethodName}<TObj,TRet>(TObj, ref TRet, TRet, string) not found in {reactiveObject.Module.Assembly.FullName}.");
                return;
            }

            // The declaring type as seen from inside itself: Foo<T> for a generic Foo, else Foo.
            TypeReference self = type;
            FieldReference field = backingField;
            if (type.HasGenericParameters)
            {
                var instance = new GenericInstanceType(type);
                foreach (var parameter in type.GenericParameters)
                {
                    instance.GenericArguments.Add(parameter);
                }
                self = instance;
                field = new FieldReference(backingField.Name, backingField.FieldType, instance);
            }

            var call = new GenericInstanceMethod(ModuleDefinition.ImportReference(raiseMethod));
            call.GenericArguments.Add(self);
            call.GenericArguments.Add(backingField.FieldType);

            // An init-only property's backing field is readonly; the setter now takes its address.
            backingField.IsInitOnly = false;

            var body = setter.Body;
            var firstPoint = setter.DebugInformation.HasSequencePoints ? setter.DebugInformation.SequencePoints[0] : null;
            body.Instructions.Clear();
            body.Variables.Clear();
            body.ExceptionHandlers.Clear();
            var il = body.GetILProcessor();
            var first = il.Create(OpCodes.Ldarg_0);
            il.Append(first);
            il.Append(il.Create(OpCodes.Ldarg_0));
            il.Append(il.Create(OpCodes.Ldflda, field));
            il.Append(il.Create(OpCodes.Ldarg_1));
            il.Append(il.Create(OpCodes.Ldstr, property.Name));
            il.Append(il.Create(OpCodes.Call, call));
            il.Append(il.Create(OpCodes.Pop));
            il.Append(il.Create(OpCodes.Ret));

            setter.DebugInformation.SequencePoints.Clear();
            if (firstPoint != null)
            {
                setter.DebugInformation.SequencePoints.Add(new SequencePoint(first, firstPoint.Document)
                {
                    StartLine = firstPoint.StartLine,
                    StartColumn = firstPoint.StartColumn,
                    EndLine = firstPoint.EndLine,
                    EndColumn = firstPoint.EndColumn,
                });
            }
            WriteDebug($"[Reactive] property {name} woven.");
        }

        // The ReactiveUI.IReactiveObject definition that the type implements through its bases
        // (ReactiveObject, directly or indirectly, generic or from another assembly), or null.
        static TypeDefinition FindReactiveObjectInterface(TypeDefinition type)
        {
            for (var current = type; current != null; current = SafeResolve(current.BaseType))
            {
                foreach (var implemented in current.Interfaces)
                {
                    if (implemented.InterfaceType.FullName == ReactiveObjectInterfaceName)
                    {
                        return SafeResolve(implemented.InterfaceType);
                    }
                    var viaInterface = FindInInterface(SafeResolve(implemented.InterfaceType));
                    if (viaInterface != null)
                    {
                        return viaInterface;
                    }
                }
            }
            return null;
        }

        static TypeDefinition SafeResolve(TypeReference reference)
        {
            if (reference == null)
            {
                return null;
            }
            try
            {
                return reference.Resolve();
            }
            catch (AssemblyResolutionException)
            {
                return null;
            }
        }

        static TypeDefinition FindInInterface(TypeDefinition iface)
        {
            if (iface == null)
            {
                return null;
            }
            if (iface.FullName == ReactiveObjectInterfaceName)
            {
                return iface;
            }
            foreach (var inherited in iface.Interfaces)
            {
                var found = FindInInterface(SafeResolve(inherited.InterfaceType));
                if (found != null)
                {
                    return found;
                }
            }
            return null;
        }

        MethodDefinition FindRaiseAndSetIfChanged(TypeDefinition reactiveObjectInterface)
        {
            var extensions = reactiveObjectInterface?.Module.GetType(ExtensionsTypeName);
            if (extensions == null && !TryFindTypeDefinition(ExtensionsTypeName, out extensions))
            {
                return null;
            }
            return extensions.Methods.FirstOrDefault(m =>
                m.Name == RaiseMethodName
                && m.IsStatic
                && m.GenericParameters.Count == 2
                && m.Parameters.Count == 4
                && m.Parameters[1].ParameterType.IsByReference
                && m.Parameters[3].ParameterType.FullName == "System.String");
        }
    }
}
