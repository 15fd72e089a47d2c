using EvvaRex.Modelos.Shared.Base;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations.Schema;
using System.Linq;
using System.Reflection;

namespace EvvaRex.Tools.Dapper
{
    public partial class DapperModel : IDapperModel
    {
        /// <summary>
        /// Runs once per closed type before first use; if LoadModel throws, every later use of this
        /// type raises TypeInitializationException.
        /// </summary>
        static DapperModel() 
        {
            LoadModel();
        }
        /// <summary>
        /// Static, so one list is shared by all instances of this type and reassigning it affects
        /// them all.
        /// </summary>
        public static List<DapperEntityProperty> _PrimaryKeys { get; set; }
        public static List<DapperEntityProperty> _Columns { get; set; }
        public List<DapperEntityProperty> PrimaryKeys { get { return _PrimaryKeys; } }
        public List<DapperEntityProperty> Columns { get { return _Columns; } }

        /// <summary>
        /// The transactional schema as the entity classes of EvvaRex.Modelos.Shared declare it (the
        /// files schema has its own map, DapperModelArchivos): a table per entity class, named like
        /// the class, with the columns ColumnsOf gives; a key per [PrimaryKey] property, identity per
        /// [AutoIncrement]. Keys no class declares are read from the catalog when first needed
        /// (EntityExtensions).
        /// </summary>
        private static void LoadModel()
        {
            var tables = typeof(BaseModel).Assembly.GetTypes()
                .Where(t => t.IsClass && !t.IsAbstract && !t.IsGenericTypeDefinition && typeof(IEntity).IsAssignableFrom(t)
                            && t.Namespace != typeof(EvvaRex.Modelos.Shared.Archivos.Merlin_Archivos).Namespace).ToList();
            _Columns = tables.SelectMany(ColumnsOf).ToList();
            _PrimaryKeys = tables.SelectMany(t => ColumnProperties(t).Where(p => p.IsDefined(typeof(SQLite.PrimaryKeyAttribute)))
                .Select(p => new DapperEntityProperty(t.Name, p.Name))).ToList();
        }

        /// <summary>
        /// A column per public read/write property of a scalar type (numbers, text, dates, Guid,
        /// bytes, enums, and their nullable forms) not marked Ignore or NotMapped.
        /// </summary>
        public static List<DapperEntityProperty> ColumnsOf(Type type)
            => ColumnProperties(type).Select(p => new DapperEntityProperty(type.Name, p.Name, p.IsDefined(typeof(SQLite.AutoIncrementAttribute)), false)).ToList();

        static IEnumerable<PropertyInfo> ColumnProperties(Type type)
            => type.GetProperties(BindingFlags.Public | BindingFlags.Instance)
                .Where(p => p.CanRead && p.CanWrite && p.GetIndexParameters().Length == 0 && IsScalar(p.PropertyType)
                            && !p.IsDefined(typeof(SQLite.IgnoreAttribute)) && !p.IsDefined(typeof(NotMappedAttribute)))
                .GroupBy(p => p.Name).Select(g => g.First());

        static bool IsScalar(Type type)
        {
            type = Nullable.GetUnderlyingType(type) ?? type;
            return type.IsPrimitive || type.IsEnum || type == typeof(string) || type == typeof(decimal) || type == typeof(DateTime)
                || type == typeof(DateTimeOffset) || type == typeof(TimeSpan) || type == typeof(Guid) || type == typeof(byte[]);
        }

    }
}
