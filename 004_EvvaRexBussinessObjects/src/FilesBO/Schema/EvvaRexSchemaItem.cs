/*
 * Holds one schema element: its type tag, name, ordering index, value text and two property sets,
 * with PropiedadesObjeto as a list of groups and PropiedadesTitulo as one list. The public getters
 * route to GetPropertyValue. It finds the first property with the exact name and converts its
 * string value to int, decimal, DateTime, string or bool, returning default(T) otherwise.
 */
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Extensions;
using System;
using System.Collections.Generic;
using System.Linq;

namespace EvvaRex.BussinessObjects.FilesBO.Schema
{
    /// <summary>
    /// Intermedio
    /// </summary>
    public class EvvaRexSchemaItem : BaseModel
    {
        #region propiedades
        private string _TipoObjeto;

        public string TipoObjeto
        {
            get { return _TipoObjeto; }
            set { SetProperty(ref _TipoObjeto, value); }
        }

        private string _Nombre;

        /// <summary>
        /// The converter uses Nombre trimmed and lowercased as the XML element name for the stored
        /// value, so names differing only in case or outer spaces share one element.
        /// </summary>
        public string Nombre
        {
            get { return _Nombre; }
            set { SetProperty(ref _Nombre, value); }
        }

        /// <summary>
        /// The converter renumbers a section item with Indice 0 to one more than the highest
        /// section index.
        /// </summary>
        private decimal _Indice;

        public decimal Indice
        {
            get { return _Indice; }
            set { SetProperty(ref _Indice, value); }
        }

        private string _Value;

        public string Value
        {
            get { return _Value; }
            set { SetProperty(ref _Value, value); }
        }

        /// <summary>
        /// Holds one inner list per group; the index argument of GetObjectPropValue picks the
        /// group.
        /// </summary>
        private List<List<EvvaRexSchemaProperty>> _PropiedadesObjeto;

        public List<List<EvvaRexSchemaProperty>> PropiedadesObjeto
        {
            get { return _PropiedadesObjeto; }
            set { SetProperty(ref _PropiedadesObjeto, value); }
        }

        private List<EvvaRexSchemaProperty> _PropiedadesTitulo;

        public List<EvvaRexSchemaProperty> PropiedadesTitulo
        {
            get { return _PropiedadesTitulo; }
            set { SetProperty(ref _PropiedadesTitulo, value); }
        }

        private string _Encabezado;

        public string Encabezado
        {
            get { return _Encabezado; }
            set { SetProperty(ref _Encabezado, value); }
        }

        #endregion

        #region Metodos
        /// <summary>
        /// Permite obtener el valor de una propiedad de un
        /// esquema en particular
        /// </summary>
        /// <typeparam name="T">Valor de retorno, use tipos básicos.</typeparam>
        /// <param name="name">Nombre de la propiedad.</param>
        /// <param name="index">Indice de la propiedad en el objeto, o no.</param>
        /// <returns></returns>
        public T GetObjectPropValue<T>(string name, int index)
        {
            return GetPropertyValue<T>(name, false, index);
        }

        /// <summary>
        /// The index has no effect here, since title properties form a single list.
        /// </summary>
        public T GetTitlePropValue<T>(string name, int index)
        {
            return GetPropertyValue<T>(name, true, index);
        }
        public T GetTitlePropValue<T>(string name)
        {
            return GetPropertyValue<T>(name, true, 0);
        }
        private T GetPropertyValue<T>(string name, bool fromTitle, int index)
        {
            EvvaRexSchemaProperty prop = null;
            if (fromTitle)
                prop = PropiedadesTitulo?.Where(x => x.Name == name).FirstOrDefault();
            else
            {
                // An index past the last group returns default(T) instead of throwing; for
                // example, index 2 with two groups leaves prop null.
                if (index > PropiedadesObjeto.Count - 1)
                    prop = null;
                else
                    prop = PropiedadesObjeto[index]?.Where(x => x.Name == name).FirstOrDefault();
            }
            if (prop != null)
            {
                if (prop.Value == null)
                {
                    return default(T);
                }
                // Only these five types convert; any other T, such as double, returns default(T)
                // even when the property exists. For example, TitleWidth=30 read as int yields 30,
                // and decimal and DateTime parsing follow the current culture.
                if (typeof(T) == typeof(int))
                    return (T)Convert.ChangeType(prop.Value.GetIntFromString(), typeof(T));
                if (typeof(T) == typeof(decimal))
                    return (T)Convert.ChangeType(decimal.Parse(prop.Value), typeof(T));
                if (typeof(T) == typeof(DateTime))
                    return (T)Convert.ChangeType(DateTime.Parse(prop.Value), typeof(T));
                if (typeof(T) == typeof(string))
                    return (T)Convert.ChangeType(prop.Value, typeof(T));
                if (typeof(T) == typeof(bool))
                    return (T)Convert.ChangeType(prop.Value.StringToBool(), typeof(T));
            }
            return default(T);
        }
        #endregion
    }
}
