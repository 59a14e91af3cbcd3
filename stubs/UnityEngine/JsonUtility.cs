// Stand-in for Unity's JsonUtility, with Unity's rules: public and [SerializeField] fields of [Serializable]
// classes and structs; primitives, strings, enums as ints, arrays and List<T>; no properties or
// dictionaries; [NonSerialized] and UnityEngine.Object fields skipped; missing members keep their values;
// nested serializable objects and lists are never null after reading. Built on System.Text.Json.
using System;
using System.Collections;
using System.Reflection;
using System.Text.Json;

namespace UnityEngine
{
    /// <summary>
    /// Only reading is offered here; Unity's JsonUtility also has ToJson.
    /// </summary>
    public static class JsonUtility
    {
        public static T FromJson<T>(string json) => (T)FromJson(json, typeof(T));

        public static object FromJson(string json, Type type)
        {
            if (string.IsNullOrEmpty(json)) return null;
            if (typeof(Object).IsAssignableFrom(type))
                throw new ArgumentException("Cannot deserialize JSON to new instances of type '" + type.Name + ".'");
            object obj = Defaults(type);
            FromJsonOverwrite(json, obj);
            return obj;
        }

        public static void FromJsonOverwrite(string json, object objectToOverwrite)
        {
            if (string.IsNullOrEmpty(json) || objectToOverwrite == null) return;
            JsonDocument doc;
            try { doc = JsonDocument.Parse(json, new JsonDocumentOptions { AllowTrailingCommas = true }); }
            catch (JsonException) { throw new ArgumentException("JSON parse error: Invalid value."); }
            using (doc)
            {
                if (doc.RootElement.ValueKind != JsonValueKind.Object) throw new ArgumentException("JSON must represent an object type.");
                ReadInto(doc.RootElement, objectToOverwrite, 0);
            }
        }

        // A new instance whose nested serializable objects and lists are set, as Unity's serializer leaves them.
        internal static object Defaults(Type type)
        {
            object obj = Engine.NewInstance(type);
            FillDefaults(obj, 0);
            return obj;
        }

        static void FillDefaults(object obj, int depth)
        {
            if (depth > 7) return;
            foreach (FieldInfo f in Engine.SerializedFields(obj.GetType()))
            {
                Type ft = f.FieldType;
                if (typeof(Object).IsAssignableFrom(ft)) continue;
                object v = f.GetValue(obj);
                if (Engine.ElementType(ft) != null)
                {
                    if (v == null) f.SetValue(obj, Engine.EmptyCollection(ft));
                }
                else if (Engine.IsSerializableClass(ft) && !ft.IsValueType)
                {
                    if (v == null) f.SetValue(obj, v = Engine.NewInstance(ft));
                    FillDefaults(v, depth + 1);
                }
            }
        }

        static void ReadInto(JsonElement json, object obj, int depth)
        {
            foreach (FieldInfo f in Engine.SerializedFields(obj.GetType()))
            {
                if (typeof(Object).IsAssignableFrom(f.FieldType)) continue;
                if (!json.TryGetProperty(f.Name, out JsonElement value)) continue;
                if (Read(value, f.FieldType, f.GetValue(obj), depth, out object result)) f.SetValue(obj, result);
            }
            FillDefaults(obj, depth);
        }

        static bool Read(JsonElement v, Type t, object existing, int depth, out object result)
        {
            result = null;
            try
            {
                if (t == typeof(string))
                {
                    if (v.ValueKind == JsonValueKind.String) { result = v.GetString(); return true; }
                    if (v.ValueKind == JsonValueKind.Null) return true;
                    return false;
                }
                if (t == typeof(bool))
                {
                    if (v.ValueKind == JsonValueKind.True || v.ValueKind == JsonValueKind.False) { result = v.GetBoolean(); return true; }
                    if (v.ValueKind == JsonValueKind.Number) { result = v.GetDouble() != 0; return true; }
                    return false;
                }
                if (t.IsEnum || (t.IsPrimitive && t != typeof(char)))
                {
                    if (v.ValueKind != JsonValueKind.Number) return false;
                    Type nt = t.IsEnum ? Enum.GetUnderlyingType(t) : t;
                    object n;
                    if (nt == typeof(float)) n = v.GetSingle();
                    else if (nt == typeof(double)) n = v.GetDouble();
                    else if (v.TryGetInt64(out long l)) n = Convert.ChangeType(l, nt);
                    else n = Convert.ChangeType(Math.Truncate(v.GetDouble()), nt);
                    result = t.IsEnum ? Enum.ToObject(t, n) : n;
                    return true;
                }
                Type element = Engine.ElementType(t);
                if (element != null)
                {
                    if (v.ValueKind == JsonValueKind.Null) { result = Engine.EmptyCollection(t); return true; }
                    if (v.ValueKind != JsonValueKind.Array || !Engine.IsSerializableType(element, false) || typeof(Object).IsAssignableFrom(element)) return false;
                    var list = (IList)Activator.CreateInstance(typeof(System.Collections.Generic.List<>).MakeGenericType(element));
                    foreach (JsonElement item in v.EnumerateArray())
                        list.Add(Read(item, element, null, depth + 1, out object r) ? r : ElementDefault(element));
                    if (t.IsArray)
                    {
                        Array array = Array.CreateInstance(element, list.Count);
                        list.CopyTo(array, 0);
                        result = array;
                    }
                    else result = list;
                    return true;
                }
                if (Engine.IsSerializableClass(t))
                {
                    if (depth > 7) return false;
                    object target = existing ?? Defaults(t);
                    if (v.ValueKind == JsonValueKind.Object) ReadInto(v, target, depth + 1);
                    else if (v.ValueKind != JsonValueKind.Null) return false;
                    result = target;
                    return true;
                }
            }
            catch (FormatException) { }
            catch (InvalidOperationException) { }
            catch (OverflowException) { }
            return false;
        }

        static object ElementDefault(Type t)
        {
            if (t.IsValueType) return Activator.CreateInstance(t);
            return Engine.IsSerializableClass(t) ? Defaults(t) : null;
        }
    }
}
