/*
 * Provides enum display text in three ways: from `[Description]` attributes read by reflection,
 * from the name-to-text table `MyEnumDescriptions`, or by falling back to the member name itself.
 * `GetDescriptionFromEnumValue` and `GetEnumValueFromDescription` convert in opposite directions
 * using attributes only. `GetEnumDescriptionsFromResx` ignores attributes and builds a list of
 * value/text pairs from the shared table. `GetSecurityFlagByName` parses a `SecurityFlags` name
 * and throws instead of returning a default.
 */
using Newtonsoft.Json;
using EvvaRex.Modelos.Shared.Security;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;

namespace EvvaRex.Modelos.Shared.Base
{
    /// <summary>
    /// Métodos para acceder al enum por su descripción
    /// </summary>
    public static class EnumHelper
    {
        /// <summary>
        /// Keys are matched against enum member names with the dictionary's default case-sensitive
        /// comparer. Because the setter is public and static, replacing or editing this table
        /// changes the output of `GetEnumDescriptionsFromResx` for every caller. The collection
        /// initializer calls `Add`, so a repeated key would throw when the class is first used.
        /// </summary>
        public static Dictionary<string, string> MyEnumDescriptions { get; set; } = new Dictionary<string, string>
        {
            { "AnticiposCompras", "Anticipos en compras"},
            { "AnticiposVentas", "Anticipos en Ventas"},
            { "Ayer", "Ayer"},
            { "CertificadosVarios", "Certificados"},
            { "ComprasComprobanteEntrada", "Comprobante de entrada"},
            { "ComprasDevoluciones", "Devoluciones en compras"},
            { "ComprasNotasCr", "Nota crédito en compras"},
            { "ComprasNotasDb", "Nota débito en compras"},
            { "ComprasNotasporAplicar", "Compras nota por aplicar [descontinuado]"},
            { "ComprobanteEgreso", "Comprobante de egreso"},
            { "Create", "Crear"},
            { "CruceDeCuentas", "Cruce de cuentas"},
            { "CxC_Causacion", "Cuentas por cobrar "},
            { "CxC_PorAplicar", "Valores por aplicar CxC"},
            { "CxP_Causacion", "Cuentas por pagar "},
            { "CxP_PorAplicar", "Valores por aplicar CxP"},
            { "Despacho", "Despacho"},
            { "DevolucionesEnCompras", "Devolución en compras [Descontinuado]"},
            { "DevolucionesEnVentas", "Devolución en ventas [Descontinuado]"},
            { "DocumentosImpresos", "Ya impresos " },
            { "DocumentosNoImpresos", "No impresos"},
            { "ElAnioPasado", "El año pasado"},
            { "ElDiaProximo", "Mañana"},
            { "ElMesPasado", "El mes pasado"},
            { "ElMesProximo", "El próximo mes"},
            { "EstaSemana", "Esta semana"},
            { "EsteAnio", "Este año"},
            { "EsteMes", "Este mes"},
            { "GenerarAImpresora", "Generar a impresora "},
            { "GenerarPDF", "Generar Archivos PDF"},
            { "GenerarPorPantalla", "Generar por pantalla"},
            { "GuiaDeTransporte", "Guia de transporte"},
            { "Hoy", "Hoy"},
            { "ImprimirPDF", "Imprimir Archivos PDF ya generados"},
            { "InventarioES", "Entradas /salidas de inventario"},
            { "LaProximaSemana", "la próxima semana"},
            { "LaSemanaPasada", "La semana pasada"},
            { "LosUltimos15Dias", "Los ultimos 15 días"},
            { "LosUltimos180Dias", "Los últimos 180 días"},
            { "LosUltimos30Dias", "Los ultimos 30 días"},
            { "LosUltimos360Dias", "Los últimos 360 días"},
            { "LosUltimos60Dias", "Los últimos 60 días"},
            { "LosUltimos90Dias", "Los últimos 90 días"},
            { "NingunDocumento", "Ninguno"},
            { "Ninguno", "Ninguno"},
            { "Nodefinido", "Sin definir"},
            { "OrdenProduccion", "Orden de producción"},
            { "OtrosEgresosLegalizacionXAplicar", "Otros egresos, legalización por aplicar"},
            { "OtrosIngresosLegalizacionXAplicar", "Otros ingresos, legalización por aplicar"},
            { "Pedido", "Pedido"},
            { "PedidoDeCompra", "Pedido de compra"},
            { "PedidoDeVenta", "Pedido de venta"},
            { "PlanillaAcopio", "Planilla de acopio"},
            { "PresupuestoTratamientoSalud", "Presupuesto tratamiento en salud"},
            { "ReciboDeCaja", "Recibo de caja"},
            { "Recogida", "Recogida" },
            { "RemisionCompras", "Remision en compras"},
            { "RemisionesVentas", "Remisiones de ventas"},
            { "SaldosAsociadosAlNitSeleccionado", "Saldos por Identificacion"},
            { "SaldosInicialesCxC", "Saldos iniciales cuentas por cobrar"},
            { "SaldosInicialesCxP", "Saldos iniciales cuentas por pagar "},
            { "SaldosInicialesServicios", "Saldos iniciales servicios públicos"},
            { "SoloSaldosSucursalSeleccionada", "Saldos por sucursal"},
            { "TodosLosDocumentos", "Todos"},
            { "TodosLosSaldosDeTodosLosTerceros", "Todos los terceros"},
            { "TrasladoInventarios", "Traslado de inventarios"},
            { "TrasladoPosACxC", "Traslados POS a ceunta por cobrar"},
            { "Update", "Actualizar"},
            { "Ventas", "Ventas"},
            { "VentasContratos", "Contratos"},
            { "VentasDevoluciones", "Devolución en ventas "},
            { "VentasFacturaAutomatica", " Facturación automática"},
            { "VentasNotasCr", "Nota crédito en ventas "},
            { "VentasNotasDb", "Notadébito en ventas" },
            { "VentasNotasPorAplicar", "Ventas nota por aplicar [descontinuado]"},
            { "VentasPos", "Ventas pos"}
        };

        /// <summary>
        /// Retorna la descripción de un enum
        /// </summary>
        /// <param name="value">Valor de referencia del enum</param>
        /// <returns>Descripción del enum si encuentra la misma o sino retorna el nombre del enum como tal</returns>
        public static string GetDescriptionFromEnumValue(Enum value)
        {
            // The value must be a single named member, because `GetField` looks it up by
            // `ToString()`. A combined flags value or an undefined number yields text such as "A,
            // B" or "7", so `GetField` returns null and the chained call throws.
            DescriptionAttribute attribute = value.GetType()
                .GetField(value.ToString())
                .GetCustomAttributes(typeof(DescriptionAttribute), false)
                .SingleOrDefault() as DescriptionAttribute;
            // A member without a `[Description]` attribute returns its own name, so the result is
            // never null for a named member.
            return attribute == null ? value.ToString() : attribute.Description;
        }

        /// <summary>
        /// Retorna el valor del enum a partir de su descripción
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="description">Descripción del enum en cuestión</param>
        /// <returns>El valor por defecto si no encuenta el valor o bien el valor del enum</returns>
        public static T GetEnumValueFromDescription<T>(string description)
        {
            var type = typeof(T);
            // This throws an `ArgumentException` with no message when `T` is not an enum.
            if (!type.IsEnum)
                throw new ArgumentException();

            // `GetFields()` also returns the enum's instance field holding the underlying value,
            // but it carries no `DescriptionAttribute`, so the `SelectMany` below drops it.
            FieldInfo[] fields = type.GetFields();
            // Each field is paired with each of its `DescriptionAttribute`s and compared by exact,
            // case-sensitive text. If two members share the same description, `SingleOrDefault`
            // throws `InvalidOperationException` instead of picking one.
            var field = fields
                            .SelectMany(f => f.GetCustomAttributes(
                                typeof(DescriptionAttribute), false), (
                                    f, a) => new { Field = f, Att = a })
                            .Where(a => ((DescriptionAttribute)a.Att)
                                .Description == description).SingleOrDefault();
            T resultado;

            if (field != null)
            {

              // `GetRawConstantValue` returns the boxed underlying integer. Unboxing it straight
              // to `T` works because the runtime lets an enum be unboxed from its underlying type.
              resultado= (T)field.Field.GetRawConstantValue();
            }
            else
            {
                // `default(T)` is the enum's zero value, so callers cannot tell "no match" apart
                // from a member whose value is 0.
                resultado = default(T);
            }
            return resultado;
        }

        /// <summary>
        /// This returns one `EnumDetail` per enum member. `GetEnumValues` and `GetEnumNames` list
        /// members in the same order, which is why index `i` pairs a value with its name. A
        /// non-enum `T` makes `GetEnumValues` throw.
        /// </summary>
        public static List<EnumDetail<T>> GetEnumDescriptionsFromResx<T>()
        {
            var resultado = new List<EnumDetail<T>>();

            Type tipo = typeof(T);

            var valores = tipo.GetEnumValues();
            var nombres = tipo.GetEnumNames();

            for (int i = 0; i < valores.Length; i++)
            {

                string description = string.Empty;
                // A name missing from `MyEnumDescriptions` falls back to the member name itself.
                // `[Description]` attributes are never consulted here.
                if (!MyEnumDescriptions.ContainsKey((string)nombres.GetValue(i)))
                {
                    description = (string)nombres.GetValue(i);
                }
                else {

                    MyEnumDescriptions.TryGetValue( (string)nombres.GetValue(i), out description);
                }
                            
                var detalle = new EnumDetail<T>()
                {
                    IdEnum=(T)valores.GetValue(i),
                    Description = description.Trim()
                };

                resultado.Add(detalle);
            }

            return resultado;

        }

        public static SecurityFlags GetSecurityFlagByName(string name)
        {
                       
            // The case-sensitive `TryParse` also accepts numeric strings and comma-separated name
            // lists, so "5" succeeds even when no member has that value. A null or unmatched name
            // returns false.
            if (Enum.TryParse<SecurityFlags>(name, out var flag))
            {                
                return flag; 
            }
            else
            {                
                // Unlike `GetEnumValueFromDescription`, a failed lookup here throws rather than
                // returning the default value.
                throw new ArgumentException($"No enum value found for name: {name}");
            }

        }

    }
}
