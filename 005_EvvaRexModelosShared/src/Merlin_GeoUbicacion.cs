/*
 * Describes one geographic place, flattened into a single object: its own codes and name, plus its
 * department and country. Each property stores a private backing field and writes through
 * BaseModel.SetProperty, the same pattern as the other models. There is no logic beyond these
 * assignments.
 */
namespace EvvaRex.Modelos.Shared
{
    using Base;
    
    public class Merlin_GeoUbicacion : BaseModel
    {
        /// <summary>
        /// The int category is the only numeric field; every code below is a string, so codes with
        /// leading zeros keep them.
        /// </summary>
        private int _IntIdCategoria;
        private string _StrCodigoGeo;
        /// <summary>
        /// The place carries two code fields side by side, and the department and country below
        /// each repeat that pattern.
        /// </summary>
        private string _StrCodigoGeo2;
        private string _StrNombregeografico;
        private string _StrCodigoInternacional;
        /// <summary>
        /// Department values are copied into the place itself, not held in a separate object, so
        /// they have to be kept in step by whoever fills them.
        /// </summary>
        private string _DeptoCodigo;
        private string _DeptoCodigo2;
        private string _DeptoNombre;
        /// <summary>
        /// Country data is flattened the same way: two codes, a name and one more code.
        /// </summary>
        private string _PaisCodigo;
        private string _PaisCodigo2;
        private string _PaisNombre;
        private string _PaisIso3166;

        public int IntIdCategoria
        {
            get { return _IntIdCategoria; }

            // Writing this.SetProperty is the same call as the plain SetProperty used in the other
            // models.
            set { this.SetProperty(ref _IntIdCategoria, value); }
        }

        public string StrCodigoGeo
        {
            get { return _StrCodigoGeo; }

            set { this.SetProperty(ref _StrCodigoGeo, value); }
        }

        public string StrCodigoGeo2
        {
            get { return _StrCodigoGeo2; }

            set { this.SetProperty(ref _StrCodigoGeo2, value); }
        }

        public string StrNombregeografico
        {
            get { return _StrNombregeografico; }

            set { this.SetProperty(ref _StrNombregeografico, value); }
        }

        public string StrCodigoInternacional
        {
            get { return _StrCodigoInternacional; }

            set { this.SetProperty(ref _StrCodigoInternacional, value); }
        }

        public string DeptoCodigo
        {
            get { return _DeptoCodigo; }

            set { this.SetProperty(ref _DeptoCodigo, value); }
        }

        public string DeptoCodigo2
        {
            get { return _DeptoCodigo2; }

            set { this.SetProperty(ref _DeptoCodigo2, value); }
        }

        public string DeptoNombre
        {
            get { return _DeptoNombre; }

            set { this.SetProperty(ref _DeptoNombre, value); }
        }

        public string PaisCodigo
        {
            get { return _PaisCodigo; }

            set { this.SetProperty(ref _PaisCodigo, value); }
        }

        public string PaisCodigo2
        {
            get { return _PaisCodigo2; }

            set { this.SetProperty(ref _PaisCodigo2, value); }
        }

        public string PaisNombre
        {
            get { return _PaisNombre; }

            set { this.SetProperty(ref _PaisNombre, value); }
        }

        public string PaisIso3166
        {
            get { return _PaisIso3166; }

            set { this.SetProperty(ref _PaisIso3166, value); }
        }
    }
}
