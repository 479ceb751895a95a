using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;

namespace Program.Scripts.Utils
{
    /// <summary>
    /// A non-negative remainder, and saving a [Serializable] object's fields to a file and
    /// reading them back. Fields may be primitives, enums, strings or other [Serializable]
    /// objects; the layout is field by field in name order, so the file never depends on a runtime's formatter.
    /// </summary>
    public static class Helper
    {
        private const byte NULL_VALUE = 0;
        private const byte TEXT_VALUE = 1;
        private const byte OBJECT_VALUE = 2;

        private const BindingFlags FIELDS = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

        /// <summary>
        /// The remainder of value by divisor taken in 0..divisor-1, also for a negative value
        /// (C#'s % keeps the sign of value); the paging scrolls use it as a child index.
        /// </summary>
        public static int AbsoluteValueMinimumSurplus(int value, int divisor)
        {
            return ((value % divisor) + divisor) % divisor;
        }

        public static void WriteSerializableObjectToFile(string filePath, object value)
        {
            using (var writer = new BinaryWriter(File.Create(filePath)))
            {
                Write(writer, value);
            }
        }

        /// <summary>
        /// Null when the file is missing or does not hold a readable object.
        /// </summary>
        public static object ReadSerializableObjectFromFile(string filePath)
        {
            if (!File.Exists(filePath)) return null;
            try
            {
                using (var reader = new BinaryReader(File.OpenRead(filePath)))
                {
                    return Read(reader);
                }
            }
            catch (Exception e)
            {
                if (e is IOException || e is InvalidDataException || e is ArgumentException || e is InvalidCastException)
                {
                    return null;
                }
                throw;
            }
        }

        private static void Write(BinaryWriter writer, object value)
        {
            if (value == null)
            {
                writer.Write(NULL_VALUE);
                return;
            }

            var type = value.GetType();
            if (type.IsPrimitive || type.IsEnum || type == typeof(string))
            {
                writer.Write(TEXT_VALUE);
                writer.Write(Convert.ToString(type.IsEnum ? Convert.ChangeType(value, Enum.GetUnderlyingType(type)) : value,
                    System.Globalization.CultureInfo.InvariantCulture));
                return;
            }
            if (!type.IsSerializable)
            {
                throw new ArgumentException("Not serializable: " + type.FullName);
            }

            writer.Write(OBJECT_VALUE);
            writer.Write(type.FullName);
            foreach (var field in FieldsOf(type))
            {
                Write(writer, field.GetValue(value));
            }
        }

        private static object Read(BinaryReader reader, Type expected = null)
        {
            var tag = reader.ReadByte();
            if (tag == NULL_VALUE) return null;
            if (tag == TEXT_VALUE)
            {
                var text = reader.ReadString();
                if (expected == null || expected == typeof(string)) return text;
                if (expected.IsEnum) return Enum.ToObject(expected, Convert.ChangeType(text, Enum.GetUnderlyingType(expected), System.Globalization.CultureInfo.InvariantCulture));
                return Convert.ChangeType(text, expected, System.Globalization.CultureInfo.InvariantCulture);
            }
            if (tag != OBJECT_VALUE) throw new InvalidDataException("Unknown value tag " + tag);

            var type = typeof(Helper).Assembly.GetType(reader.ReadString(), true);
            var value = FormatterServices.GetUninitializedObject(type);
            foreach (var field in FieldsOf(type))
            {
                field.SetValue(value, Read(reader, field.FieldType));
            }
            return value;
        }

        /// <summary>
        /// Instance fields of the type and its bases, [NonSerialized] ones left out, in a fixed order.
        /// </summary>
        private static FieldInfo[] FieldsOf(Type type)
        {
            var fields = Enumerable.Empty<FieldInfo>();
            for (var t = type; t != null && t != typeof(object); t = t.BaseType)
            {
                fields = fields.Concat(t.GetFields(FIELDS));
            }
            return fields.Where(f => !f.IsNotSerialized)
                .OrderBy(f => f.DeclaringType.FullName, StringComparer.Ordinal)
                .ThenBy(f => f.Name, StringComparer.Ordinal)
                .ToArray();
        }
    }
}
