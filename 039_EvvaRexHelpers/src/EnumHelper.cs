/*
 * Converts between enum values and display text. It can read one value's DescriptionAttribute,
 * find the member whose description matches a string, or build a list of EnumDetail entries. The
 * list's text comes from the EnumDescriptions resource table, keyed by member name, and falls back
 * to the name itself. EnumDetail pairs a value with its text as a BaseModel, so both properties go
 * through SetProperty.
 */
namespace EvvaRex.Helpers
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Linq;
    using System.Reflection;
    using Modelos.Shared.Base;

    /// <summary>
    /// Helper de enumerados
    /// </summary>
    public static class EnumHelper
    {
        /// <summary>
        /// Finds the enum field whose name equals value.ToString() and returns its
        /// DescriptionAttribute text, or the member name when the field has no such attribute.
        /// </summary>
        public static string GetDescriptionFromEnumValue(Enum value)
        {
            DescriptionAttribute attribute = value.GetType()
                .GetField(value.ToString())
                .GetCustomAttributes(typeof(DescriptionAttribute), false)
                .SingleOrDefault() as DescriptionAttribute;
            return attribute == null ? value.ToString() : attribute.Description;
        }

        public static T GetEnumValueFromDescription<T>(string description)
        {
            Type type = typeof(T);

            // A non-enum T is rejected before any reflection is done.
            if (!type.IsEnum)
                throw new ArgumentException();

            FieldInfo[] fields = type.GetFields();
            // Pairs every public field of T with each of its Description attributes and keeps the
            // pairs whose text equals the argument; SingleOrDefault throws if two members share
            // that description.
            var field = fields
                            .SelectMany(f => f.GetCustomAttributes(typeof(DescriptionAttribute), false), (f, a) => new { Field = f, Att = a })
                            .Where(a => ((DescriptionAttribute)a.Att).Description == description).SingleOrDefault();
            // With no match the result is default(T), the zero value, so a missing description
            // cannot be told apart from a member whose value is zero.
            return field != null ? (T)field.Field.GetRawConstantValue() : default(T);
        }
        /// <summary>
        /// Devuelve un enumerado de un enum procesado de los strings del resx cuando existe un enumerado
        /// </summary>
        /// <typeparam name="T">Tipo de enumerado</typeparam>
        /// <returns>Devuelve la lista de opciones del enumerado con su descripcion</returns>
        public static List<EnumDetail<T>> GetEnumDescriptionsFromResx<T>()
        {
            System.Resources.ResourceManager res_man = new System.Resources.ResourceManager(typeof(Recursos.Lenguaje.EnumDescriptions));
            List<EnumDetail<T>> tris = new List<EnumDetail<T>>();
            Type type = typeof(T);
            // Values and names are read at the same index i, so each resource lookup by name is
            // paired with that position's value.
            Array enums = type.GetEnumValues();
            var enumnames = type.GetEnumNames();
            for (int i = 0; i < enums.Length; i++)
            {
                string str = string.Empty;
                var k = res_man.GetString((string)enumnames.GetValue(i));
                // A null from the resource manager means there is no entry for the name, so the
                // member name itself becomes the text.
                if (k == null)
                    str = (string)enumnames.GetValue(i);
                else
                    str = k;
                EnumDetail<T> tri = new EnumDetail<T>()
                {
                    IdEnum = (T)enums.GetValue(i),
                    Description = str.Trim()
                };
                tris.Add(tri);
            }
            return tris;
        }
    }

    /// <summary>
    /// Un enum con su detalle
    /// </summary>
    public class EnumDetail<T> : BaseModel
    {
        /// <summary>
        /// Valor del enum
        /// </summary>
        private T _IdEnum;
        public T IdEnum
        {
            get => _IdEnum;
            set { SetProperty(ref _IdEnum, value); }
        }

        /// <summary>
        /// Descripcion del enum
        /// </summary>
        private string _Description;
        public string Description
        {
            get => _Description;
            set { SetProperty(ref _Description, value); }
        }
    }
}
