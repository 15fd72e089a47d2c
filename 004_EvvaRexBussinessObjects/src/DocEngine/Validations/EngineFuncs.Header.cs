using EvvaRex.BussinessObjects.Engine;

namespace EvvaRex.BussinessObjects.DocEngine.Validations
{
    public static partial class EngineFuncs
    {
        /// <summary>
        /// Asigna por programa un campo del encabezado (por su nombre) y lo valida de inmediato.
        /// </summary>
        public static Task SetHeaderValue(this EngineDocument doc, string field, object value)
            => SetHeaderValues(doc, new Dictionary<string, object> { { field, value } });

        /// <summary>
        /// Asigna por programa varios campos del encabezado, por nombre de propiedad, y valida juntos
        /// esos campos sin esperar el debounce del encabezado. Un valor se convierte al tipo de la
        /// propiedad (por ejemplo un int a decimal?, o a la enumeracion).
        /// </summary>
        public static async Task SetHeaderValues(this EngineDocument doc, Dictionary<string, object> values)
        {
            // Mientras ActualizandoGui esta activo el encabezado no encola los cambios al debounce,
            // asi la validacion corre una sola vez, aqui.
            bool actualizando = doc.Config.Behavior.ActualizandoGui;
            doc.Config.Behavior.ActualizandoGui = true;
            try
            {
                foreach (var kv in values)
                {
                    var prop = doc.Header.GetType().GetProperty(kv.Key);
                    var tipo = Nullable.GetUnderlyingType(prop.PropertyType) ?? prop.PropertyType;
                    object valor = kv.Value == null || tipo.IsInstanceOfType(kv.Value) ? kv.Value
                        : tipo.IsEnum ? Enum.ToObject(tipo, kv.Value) : Convert.ChangeType(kv.Value, tipo);
                    prop.SetValue(doc.Header, valor);
                }
            }
            finally
            {
                doc.Config.Behavior.ActualizandoGui = actualizando;
            }
            await doc.Config.Behavior.BatchValidateEnc(doc.Header, doc, values.Keys.ToList());
        }
    }
}
