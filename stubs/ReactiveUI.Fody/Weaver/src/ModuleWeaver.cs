// Stand-in for the weaver of ReactiveUI.Fody (not served here), own code: makes [Reactive]
// auto-property setters raise change notification through RaiseAndSetIfChanged and makes
// [ObservableAsProperty] getters read the ObservableAsPropertyHelper that ToPropertyEx stores.
using System.Collections.Generic;
using System.Linq;
using Fody;
using Mono.Cecil;
using Mono.Cecil.Cil;

namespace ReactiveUI.Fody.Weaver
{
    public class ModuleWeaver : BaseModuleWeaver
    {
        private const string ReactiveAttributeName = "ReactiveUI.Fody.Helpers.ReactiveAttribute";
        private const string ObservableAsPropertyAttributeName = "ReactiveUI.Fody.Helpers.ObservableAsPropertyAttribute";

        /// <summary>
        /// Name of the field that holds the helper of an [ObservableAsProperty] property; ToPropertyEx sets it.
        /// </summary>
        public static string HelperFieldName(string propertyName) => "<" + propertyName + ">k__ObservableAsPropertyHelper";

        private TypeReference _reactiveObjectInterface;
        private MethodReference _raiseAndSetIfChanged;
        private TypeReference _helperType;
        private MethodReference _helperValueGetter;

        public override bool ShouldCleanReference => false;

        public override IEnumerable<string> GetAssembliesForScanning()
        {
            yield return "netstandard";
            yield return "mscorlib";
            yield return "System.Runtime";
            yield return "ReactiveUI";
        }

        public override void Execute()
        {
            foreach (var type in ModuleDefinition.GetTypes().ToList())
            {
                foreach (var property in type.Properties.ToList())
                {
                    if (HasAttribute(property.CustomAttributes, ReactiveAttributeName))
                    {
                        WeaveReactive(type, property);
                    }
                    else if (HasAttribute(property.CustomAttributes, ObservableAsPropertyAttributeName)
                             || property.GetMethod != null && HasAttribute(property.GetMethod.CustomAttributes, ObservableAsPropertyAttributeName))
                    {
                        WeaveObservableAsProperty(type, property);
                    }
                }
            }
        }

        private void WeaveReactive(TypeDefinition type, PropertyDefinition property)
        {
            if (!CheckReactiveObject(type, property, "[Reactive]"))
                return;
            var backingField = FindBackingField(type, property);
            if (backingField == null && property.SetMethod != null && property.SetMethod.HasBody && !property.SetMethod.IsStatic)
            {
                // A hand-written setter raises its own notification: nothing to weave.
                WriteWarning($"[Reactive] {type.FullName}.{property.Name} is not an auto-property and is left as written.");
                return;
            }
            if (backingField == null || property.SetMethod == null || !property.SetMethod.HasBody || property.SetMethod.IsStatic)
            {
                WriteError($"[Reactive] {type.FullName}.{property.Name} must be an instance auto-property with a setter.", property.GetMethod);
                return;
            }
            ImportReactiveUi();

            var setter = property.SetMethod;
            var raise = new GenericInstanceMethod(_raiseAndSetIfChanged);
            raise.GenericArguments.Add(_reactiveObjectInterface);
            raise.GenericArguments.Add(property.PropertyType);

            var instructions = ResetBody(setter);
            instructions.Add(Instruction.Create(OpCodes.Ldarg_0));
            instructions.Add(Instruction.Create(OpCodes.Ldarg_0));
            instructions.Add(Instruction.Create(OpCodes.Ldflda, FieldOfThis(type, backingField)));
            instructions.Add(Instruction.Create(OpCodes.Ldarg_1));
            instructions.Add(Instruction.Create(OpCodes.Ldstr, property.Name));
            instructions.Add(Instruction.Create(OpCodes.Call, raise));
            instructions.Add(Instruction.Create(OpCodes.Pop));
            instructions.Add(Instruction.Create(OpCodes.Ret));
        }

        private void WeaveObservableAsProperty(TypeDefinition type, PropertyDefinition property)
        {
            if (!CheckReactiveObject(type, property, "[ObservableAsProperty]"))
                return;
            if (property.GetMethod == null || !property.GetMethod.HasBody || property.GetMethod.IsStatic)
            {
                WriteError($"[ObservableAsProperty] {type.FullName}.{property.Name} must be an instance property with a getter.", property.GetMethod);
                return;
            }
            if (property.SetMethod != null)
            {
                WriteError($"[ObservableAsProperty] {type.FullName}.{property.Name} is set only through ToPropertyEx: remove its setter.", property.SetMethod);
                return;
            }
            ImportReactiveUi();

            var helperFieldType = new GenericInstanceType(_helperType);
            helperFieldType.GenericArguments.Add(property.PropertyType);
            // The added field is named <Name>k__ObservableAsPropertyHelper, the name this stub's
            // ToPropertyEx looks for, whereas ReactiveUI.Fody's own weaver names it "$" followed
            // by the property name.
            var helperField = new FieldDefinition(HelperFieldName(property.Name), FieldAttributes.Private, helperFieldType);
            type.Fields.Add(helperField);
            var helperFieldRef = FieldOfThis(type, helperField);

            var getValue = new MethodReference(_helperValueGetter.Name, _helperValueGetter.ReturnType, helperFieldType) { HasThis = true };

            var getter = property.GetMethod;
            var instructions = ResetBody(getter);
            var result = new VariableDefinition(property.PropertyType);
            getter.Body.Variables.Add(result);
            getter.Body.InitLocals = true;
            var returnDefault = Instruction.Create(OpCodes.Ldloca, result);
            instructions.Add(Instruction.Create(OpCodes.Ldarg_0));
            instructions.Add(Instruction.Create(OpCodes.Ldfld, helperFieldRef));
            instructions.Add(Instruction.Create(OpCodes.Brfalse, returnDefault));
            instructions.Add(Instruction.Create(OpCodes.Ldarg_0));
            instructions.Add(Instruction.Create(OpCodes.Ldfld, helperFieldRef));
            instructions.Add(Instruction.Create(OpCodes.Callvirt, getValue));
            instructions.Add(Instruction.Create(OpCodes.Ret));
            instructions.Add(returnDefault);
            instructions.Add(Instruction.Create(OpCodes.Initobj, property.PropertyType));
            instructions.Add(Instruction.Create(OpCodes.Ldloc, result));
            instructions.Add(Instruction.Create(OpCodes.Ret));
        }

        private void ImportReactiveUi()
        {
            if (_raiseAndSetIfChanged != null)
                return;
            _reactiveObjectInterface = ModuleDefinition.ImportReference(FindTypeDefinition("ReactiveUI.IReactiveObject"));
            var extensions = FindTypeDefinition("ReactiveUI.IReactiveObjectExtensions");
            _raiseAndSetIfChanged = ModuleDefinition.ImportReference(extensions.Methods.Single(m => m.Name == "RaiseAndSetIfChanged"
                                                                                                   && m.Parameters.Count == 4
                                                                                                   && m.GenericParameters.Count == 2));
            var helper = FindTypeDefinition("ReactiveUI.ObservableAsPropertyHelper`1");
            _helperType = ModuleDefinition.ImportReference(helper);
            // The return type stays the open parameter of the helper class, as a member reference on a generic instance needs.
            _helperValueGetter = ModuleDefinition.ImportReference(helper.Properties.Single(p => p.Name == "Value").GetMethod);
        }

        private bool CheckReactiveObject(TypeDefinition type, PropertyDefinition property, string attribute)
        {
            if (IsReactiveObject(type))
                return true;
            WriteError($"{attribute} {type.FullName}.{property.Name}: {type.FullName} must derive from ReactiveObject or implement IReactiveObject.", property.GetMethod ?? property.SetMethod);
            return false;
        }

        private static bool IsReactiveObject(TypeDefinition type)
        {
            for (var current = type; current != null; current = current.BaseType?.Resolve())
            {
                if (current.FullName == "ReactiveUI.ReactiveObject" || current.FullName == "ReactiveUI.IReactiveObject")
                    return true;
                if (current.Interfaces.Any(i => i.InterfaceType.FullName == "ReactiveUI.IReactiveObject"))
                    return true;
            }
            return false;
        }

        private static FieldDefinition FindBackingField(TypeDefinition type, PropertyDefinition property)
        {
            var name = "<" + property.Name + ">k__BackingField";
            return type.Fields.FirstOrDefault(f => f.Name == name);
        }

        /// <summary>
        /// A reference to a field of the current instance; in a generic class it goes through the class instantiated with its own parameters.
        /// </summary>
        private static FieldReference FieldOfThis(TypeDefinition type, FieldDefinition field)
        {
            if (!type.HasGenericParameters)
                return field;
            var self = new GenericInstanceType(type);
            foreach (var parameter in type.GenericParameters)
                self.GenericArguments.Add(parameter);
            return new FieldReference(field.Name, field.FieldType, self);
        }

        private static Mono.Collections.Generic.Collection<Instruction> ResetBody(MethodDefinition method)
        {
            method.Body.Instructions.Clear();
            method.Body.Variables.Clear();
            method.Body.ExceptionHandlers.Clear();
            method.DebugInformation.SequencePoints.Clear();
            method.DebugInformation.Scope = null;
            return method.Body.Instructions;
        }

        private static bool HasAttribute(IEnumerable<CustomAttribute> attributes, string name) =>
            attributes.Any(a => a.AttributeType.FullName == name);
    }
}
