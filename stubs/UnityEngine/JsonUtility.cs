// Stand-in for UnityEngine.JsonUtility, on System.Text.Json with Unity's serializer rules: instance
// fields only (public, or non-public with [SerializeField]; not readonly, not [NonSerialized]) of
// primitive, string, enum (as its number), [Serializable] class/struct (Vector2/3, Quaternion, Color,
// Color32 included), one-dimensional arrays and List<T> of those; nesting stops at depth 10.
// Reading keeps a field's initial value when the JSON lacks it; a null string comes back "", a null
// array/List empty and a null nested object as a new instance. ISerializationCallbackReceiver is called.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Text.Encodings.Web;
using System.Text.Json;
using System.Text.Json.Nodes;

namespace UnityEngine
{
    public static class JsonUtility
    {
        const int MaxDepth = 10;

        public static string ToJson(object obj) { return ToJson(obj, false); }

        public static string ToJson(object obj, bool prettyPrint)
        {
            if (obj == null) return "";
            var opt = new JsonSerializerOptions { WriteIndented = prettyPrint, IndentSize = 4, Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping };
            return WriteObject(obj, obj.GetType(), 0).ToJsonString(opt);
        }

        public static T FromJson<T>(string json) { return (T)FromJson(json, typeof(T)); }

        public static object FromJson(string json, Type type)
        {
            if (string.IsNullOrEmpty(json)) return null;
            JsonObject o = JsonNode.Parse(json) as JsonObject;
            if (o == null) throw new ArgumentException("JSON must represent an object type.");
            return ReadObject(o, type, null, 0);
        }

        static List<FieldInfo> Fields(Type t)
        {
            var list = new List<FieldInfo>();
            if (t == null || t == typeof(object) || t == typeof(ValueType)) return list;
            list.AddRange(Fields(t.BaseType));
            foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
            {
                if (f.IsInitOnly || f.IsDefined(typeof(NonSerializedAttribute), false) || !(f.IsPublic || f.IsDefined(typeof(SerializeField), true))) continue;
                if (Supported(f.FieldType, true)) list.Add(f);
            }
            return list;
        }

        static bool IsList(Type t) { return t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>); }

        static Type ElementType(Type t) { return t.IsArray ? t.GetElementType() : t.GetGenericArguments()[0]; }

        static bool IsComposite(Type t)
        {
            // Types deriving from UnityEngine.Object are never serialized here, so fields holding
            // them are left out; Unity's JsonUtility writes such references as instance ids.
            return t.IsDefined(typeof(SerializableAttribute), false) && !t.IsAbstract && !t.IsPrimitive && !t.IsEnum
                && t != typeof(string) && t.Assembly != typeof(object).Assembly && !typeof(Object).IsAssignableFrom(t);
        }

        static bool Supported(Type t, bool allowCollection)
        {
            if (t.IsPrimitive || t.IsEnum || t == typeof(string)) return t != typeof(IntPtr) && t != typeof(UIntPtr);
            if ((t.IsArray && t.GetArrayRank() == 1) || IsList(t)) return allowCollection && Supported(ElementType(t), false);
            return IsComposite(t);
        }

        static JsonNode Write(object v, Type t, int depth)
        {
            if (t == typeof(string)) return JsonValue.Create((string)v ?? "");
            if (t.IsEnum) return JsonValue.Create(Convert.ToInt64(v));
            if (v is bool b) return JsonValue.Create(b);
            if (v is float f) return JsonValue.Create(f);
            if (v is double d) return JsonValue.Create(d);
            if (v is ulong u) return JsonValue.Create(u);
            if (t.IsPrimitive) return JsonValue.Create(Convert.ToInt64(v));
            if (t.IsArray || IsList(t))
            {
                var arr = new JsonArray();
                if (v != null) foreach (object e in (IList)v) arr.Add(Write(e, ElementType(t), depth + 1));
                return arr;
            }
            return WriteObject(v ?? Create(t), t, depth + 1);
        }

        static JsonObject WriteObject(object obj, Type t, int depth)
        {
            var o = new JsonObject();
            if (depth > MaxDepth) return o;
            if (obj is ISerializationCallbackReceiver r) r.OnBeforeSerialize();
            foreach (FieldInfo f in Fields(t)) o[f.Name] = Write(f.GetValue(obj), f.FieldType, depth);
            return o;
        }

        static object Create(Type t)
        {
            if (t.IsValueType || t.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) != null)
                return Activator.CreateInstance(t, true);
            return RuntimeHelpers.GetUninitializedObject(t);
        }

        // Reads node into a value of type t; current is the field's value before.
        static object Read(JsonNode node, Type t, object current, int depth)
        {
            JsonValueKind kind = node == null ? JsonValueKind.Null : node.GetValueKind();
            if (t == typeof(string)) return kind == JsonValueKind.String ? node.GetValue<string>() : kind == JsonValueKind.Null ? "" : node.ToJsonString();
            if (t.IsPrimitive || t.IsEnum)
            {
                if (kind == JsonValueKind.True || kind == JsonValueKind.False) return t == typeof(bool) ? kind == JsonValueKind.True : current;
                if (kind != JsonValueKind.Number) return current;
                if (t == typeof(bool)) return node.GetValue<double>() != 0;
                if (t.IsEnum) return Enum.ToObject(t, node.GetValue<long>());
                if (t == typeof(float) || t == typeof(double)) return Convert.ChangeType(node.GetValue<double>(), t);
                return Convert.ChangeType(node.GetValue<decimal>(), t);
            }
            if (t.IsArray || IsList(t))
            {
                if (!(node is JsonArray ja)) return current;
                Type et = ElementType(t);
                IList list = t.IsArray ? Array.CreateInstance(et, ja.Count) : (IList)Activator.CreateInstance(t);
                for (int i = 0; i < ja.Count; i++)
                {
                    object e = Read(ja[i], et, null, depth + 1);
                    if (t.IsArray) list[i] = e; else list.Add(e);
                }
                return list;
            }
            return ReadObject(node as JsonObject, t, current, depth + 1);
        }

        static object ReadObject(JsonObject o, Type t, object target, int depth)
        {
            if (depth > MaxDepth) return target;
            if (target == null) target = Create(t);
            foreach (FieldInfo f in Fields(t))
            {
                JsonNode node;
                object v = f.GetValue(target);
                if (o != null && o.TryGetPropertyValue(f.Name, out node)) v = Read(node, f.FieldType, v, depth);
                if (v == null) v = Read(null, f.FieldType, null, depth);
                if (v == null && (f.FieldType.IsArray || IsList(f.FieldType))) v = Read(new JsonArray(), f.FieldType, null, depth);
                f.SetValue(target, v);
            }
            if (target is ISerializationCallbackReceiver r) r.OnAfterDeserialize();
            return target;
        }
    }
}
