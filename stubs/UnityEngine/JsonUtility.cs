// Stand-in for Unity's JsonUtility, through System.Text.Json. As in Unity, the fields are written
// (public ones and [SerializeField] private ones, never properties, static, [NonSerialized] or
// readonly ones), nested classes only when [Serializable], arrays and lists of one dimension
// only, no references to engine objects; a null string, array or list is written empty.
// Vector2/Vector3 come out as their x, y(, z) fields. Text is written unescaped.
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Text.Encodings.Web;
using System.Text.Json;
using System.Text.Json.Serialization.Metadata;

namespace UnityEngine
{
    public static class JsonUtility
    {
        private static readonly JsonSerializerOptions options = new JsonSerializerOptions
        {
            IncludeFields = true,
            Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping,
            TypeInfoResolver = new DefaultJsonTypeInfoResolver { Modifiers = { KeepUnityFields } }
        };

        public static string ToJson(object obj)
        {
            if (obj == null)
            {
                return string.Empty;
            }
            return JsonSerializer.Serialize(obj, obj.GetType(), options);
        }

        public static T FromJson<T>(string json)
        {
            return JsonSerializer.Deserialize<T>(json, options);
        }

        // Replaces System.Text.Json's members with the fields Unity would write: base class fields
        // first, each class in declaration order, stopping at the engine's own object classes.
        private static void KeepUnityFields(JsonTypeInfo typeInfo)
        {
            if (typeInfo.Kind != JsonTypeInfoKind.Object)
            {
                return;
            }
            typeInfo.Properties.Clear();
            List<Type> chain = new List<Type>();
            for (Type t = typeInfo.Type; t != null && t != typeof(object) && t != typeof(ValueType); t = t.BaseType)
            {
                if (IsEngineObject(t) && t.Assembly == typeof(JsonUtility).Assembly)
                {
                    break;
                }
                chain.Insert(0, t);
            }
            BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
            foreach (Type t in chain)
            {
                foreach (FieldInfo field in t.GetFields(flags))
                {
                    if (!IsSerializedField(field))
                    {
                        continue;
                    }
                    FieldInfo f = field;
                    JsonPropertyInfo property = typeInfo.CreateJsonPropertyInfo(f.FieldType, f.Name);
                    property.Get = obj => f.GetValue(obj) ?? EmptyValue(f.FieldType);
                    property.Set = (obj, value) => f.SetValue(obj, value);
                    typeInfo.Properties.Add(property);
                }
            }
        }

        // Unity never writes null for a string, an array or a list: it writes it empty.
        private static object EmptyValue(Type type)
        {
            if (type == typeof(string))
            {
                return string.Empty;
            }
            if (type.IsArray)
            {
                return Array.CreateInstance(type.GetElementType(), 0);
            }
            if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
            {
                return Activator.CreateInstance(type);
            }
            return null;
        }

        private static bool IsSerializedField(FieldInfo field)
        {
            if (field.IsInitOnly || field.IsLiteral || field.IsDefined(typeof(NonSerializedAttribute), false))
            {
                return false;
            }
            if (!field.IsPublic && field.GetCustomAttribute<SerializeField>() == null)
            {
                return false;
            }
            return IsSerializableType(field.FieldType, true);
        }

        private static bool IsSerializableType(Type type, bool allowCollection)
        {
            if (type.IsPrimitive || type.IsEnum || type == typeof(string))
            {
                return true;
            }
            if (type.IsArray)
            {
                return allowCollection && type.GetArrayRank() == 1 && IsSerializableType(type.GetElementType(), false);
            }
            if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
            {
                return allowCollection && IsSerializableType(type.GetGenericArguments()[0], false);
            }
            if (type.Assembly == typeof(JsonUtility).Assembly && type.IsValueType)
            {
                return true;
            }
            if (IsEngineObject(type) || typeof(Delegate).IsAssignableFrom(type) || type.IsAbstract || type.IsInterface
                || type.IsGenericType)
            {
                return false;
            }
            return type.IsDefined(typeof(SerializableAttribute), false);
        }

        private static bool IsEngineObject(Type type)
        {
            return typeof(Object).IsAssignableFrom(type);
        }
    }
}
