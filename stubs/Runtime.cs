// Stand-in for UnityScript's runtime (Boo.Lang.Runtime.RuntimeServices and UnityScript.Lang):
// late-bound member access and calls by name, operators on boxed numbers with C#'s promotion,
// conversions like a C# cast, value-type write-back, and UnityScript's Array.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace Boo.Lang.Runtime
{
    public static class RuntimeServices
    {
        const BindingFlags Members = BindingFlags.Instance | BindingFlags.Public;

        public static void SetProperty(object target, string name, object value)
        {
            Type type = target.GetType();
            FieldInfo field = type.GetField(name, Members);
            if (field != null) field.SetValue(target, Coerce(value, field.FieldType));
            else
            {
                PropertyInfo property = type.GetProperty(name, Members) ?? throw new MissingMemberException(type.Name, name);
                property.SetValue(target, Coerce(value, property.PropertyType));
            }
        }

        public static object GetProperty(object target, string name)
        {
            Type type = target.GetType();
            FieldInfo field = type.GetField(name, Members);
            if (field != null) return field.GetValue(target);
            PropertyInfo property = type.GetProperty(name, Members) ?? throw new MissingMemberException(type.Name, name);
            return property.GetValue(target);
        }

        public static object Invoke(object target, string name, object[] args)
        {
            MethodInfo method = target.GetType().GetMethods(Members)
                .Where(m => m.Name == name && !m.IsGenericMethodDefinition && m.GetParameters().Length == args.Length)
                .FirstOrDefault(m => m.GetParameters().Zip(args, (p, a) => a == null ? !p.ParameterType.IsValueType : Fits(a, p.ParameterType)).All(ok => ok))
                ?? throw new MissingMethodException(target.GetType().Name, name);
            var parameters = method.GetParameters();
            return method.Invoke(target, args.Select((a, i) => Coerce(a, parameters[i].ParameterType)).ToArray());
        }

        static bool Fits(object value, Type type) => type.IsInstanceOfType(value) || IsNumber(value) && IsNumberType(type);

        static bool IsNumber(object o) => o != null && IsNumberType(o.GetType());
        static bool IsNumberType(Type t) => t == typeof(int) || t == typeof(float) || t == typeof(double) || t == typeof(long) || t == typeof(short) || t == typeof(byte);

        /// <summary>Converts as a C# cast would: numbers truncate toward zero.</summary>
        static object Coerce(object value, Type type)
        {
            if (value == null || type.IsInstanceOfType(value)) return value;
            if (IsNumber(value) && IsNumberType(type))
            {
                double d = Convert.ToDouble(value);
                if (type == typeof(int)) return (int)d;
                if (type == typeof(float)) return (float)d;
                if (type == typeof(long)) return (long)d;
                if (type == typeof(short)) return (short)d;
                if (type == typeof(byte)) return (byte)d;
                return d;
            }
            return Convert.ChangeType(value, type);
        }

        public static object InvokeBinaryOperator(string operatorName, object lhs, object rhs)
        {
            if (operatorName == "op_Addition" && (lhs is string || rhs is string)) return op_Addition(lhs?.ToString(), rhs);
            if (!IsNumber(lhs) || !IsNumber(rhs)) throw new InvalidOperationException($"{operatorName} on {lhs?.GetType().Name} and {rhs?.GetType().Name}");
            if (lhs is double || rhs is double) return Apply(operatorName, Convert.ToDouble(lhs), Convert.ToDouble(rhs), d => d);
            if (lhs is float || rhs is float) return Apply(operatorName, Convert.ToDouble(lhs), Convert.ToDouble(rhs), d => (float)d, true);
            if (lhs is long || rhs is long) return Apply(operatorName, Convert.ToInt64(lhs), Convert.ToInt64(rhs), d => (long)d);
            return Apply(operatorName, Convert.ToInt64(lhs), Convert.ToInt64(rhs), d => (int)d);
        }

        static object Apply(string op, double a, double b, Func<double, object> box, bool single = false)
        {
            if (single) { a = (float)a; b = (float)b; }
            switch (op)
            {
                case "op_Addition": return box(single ? (float)a + (float)b : a + b);
                case "op_Subtraction": return box(single ? (float)a - (float)b : a - b);
                case "op_Multiply": return box(single ? (float)a * (float)b : a * b);
                case "op_Division": return box(single ? (float)a / (float)b : a / b);
                case "op_GreaterThan": return a > b;
                case "op_GreaterThanOrEqual": return a >= b;
                case "op_LessThan": return a < b;
                case "op_LessThanOrEqual": return a <= b;
                case "op_Equality": return a == b;
                case "op_Inequality": return a != b;
            }
            throw new InvalidOperationException(op);
        }

        static object Apply(string op, long a, long b, Func<double, object> box) =>
            op == "op_Division" ? box(a / b) : op == "op_Modulus" ? box(a % b) : Apply(op, (double)a, (double)b, box);

        public static bool EqualityOperator(object lhs, object rhs)
        {
            if (IsNumber(lhs) && IsNumber(rhs)) return (bool)InvokeBinaryOperator("op_Equality", lhs, rhs);
            if (lhs is UnityEngine.Object || rhs is UnityEngine.Object || lhs == null || rhs == null)
                return (lhs as UnityEngine.Object) == (rhs as UnityEngine.Object) && (lhs == null || lhs is UnityEngine.Object) && (rhs == null || rhs is UnityEngine.Object);
            return Equals(lhs, rhs);
        }

        public static bool ToBool(object value) =>
            value is bool b ? b : value is UnityEngine.Object o ? (bool)o : IsNumber(value) ? Convert.ToDouble(value) != 0 : value is string s ? s.Length > 0 : value != null;

        public static string op_Addition(string lhs, object rhs) => lhs + rhs;
        public static int UnboxInt32(object value) => (int)Coerce(value, typeof(int));
        public static float UnboxSingle(object value) => (float)Coerce(value, typeof(float));
        public static bool UnboxBoolean(object value) => ToBool(value);
    }
}

namespace UnityScript.Lang
{
    using Boo.Lang.Runtime;

    public static class UnityRuntimeServices
    {
        public static object GetProperty(object target, string name) => RuntimeServices.GetProperty(target, name);
        public static object Invoke(object target, string name, object[] args, Type scriptBaseType) => RuntimeServices.Invoke(target, name, args);

        public class ValueTypeChange
        {
            internal object target, value;
            internal string member;
        }

        public class MemberValueTypeChange : ValueTypeChange
        {
            public MemberValueTypeChange(object target, string member, object value) { this.target = target; this.member = member; this.value = value; }
        }

        /// <summary>Writes changed structs back to the member they came from; references are left alone.</summary>
        public static void PropagateValueTypeChanges(ValueTypeChange[] changes)
        {
            foreach (var change in changes)
                if (change.value is ValueType) RuntimeServices.SetProperty(change.target, change.member, change.value);
        }
    }

    /// <summary>UnityScript's growable list of objects.</summary>
    public class Array
    {
        readonly List<object> items = new List<object>();
        public Array(params object[] values) => items.AddRange(values);
        public object this[int index]
        {
            get => index < items.Count ? items[index] : null;
            set { while (items.Count <= index) items.Add(null); items[index] = value; }
        }
        public int length
        {
            get => items.Count;
            set { while (items.Count < value) items.Add(null); if (items.Count > value) items.RemoveRange(value, items.Count - value); }
        }
        public void Push(object value) => items.Add(value);
    }
}
