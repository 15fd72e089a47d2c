using EvvaRex.Modelos.Shared;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Transaccional;
using EvvaRex.Recursos.Lenguaje;
using System;
using System.Linq;
using System.Runtime.CompilerServices;
using EvvaRex.Modelos.Shared.Enums;


namespace EvvaRex.ContabilidadBO
{
    /// <summary>
    /// Posts lines without currency conversion: NumValorContable goes into the batch detail as is.
    /// </summary>
    public class AsentarRegistroContableMonoMoneda : IAsentarRegistroBehavior
    {
        public AsentarRegistroContableMonoMoneda(Contabilizador myParent)
        {
            Parent = myParent;
        }
        public Contabilizador Parent { get; set; }

        /// <summary>
        /// Asienta el registro con el valor de cartera de la factura para calcular el total del subtotal del tipo que se está calculando también
        /// </summary>
        /// <param name="Registro">Registro a asentar en detalle contabilizados</param>
        /// <param name="Inconsistencias">Inconsistencias que se puedan producir en la corrida global del proceso</param>
        /// <param name="ValorCartera">Valor cartera de esta factura (Necesario para el subtotal del Tipo de Subtotal que se Calcula en el método)</param>
        /// <param name="TipoMovEspecial">Tipo de Movimiento Especial que se va a generar (Para Modificar los totales)</param>
        /// <param name="LlamadoDesde">Nombre de donde se realiza el llamado</param>
        /// <returns>Las inconsistencias que se puedan producir solo en este documento</returns>
        public EstadoProceso AsentarRegistroContable(IMovimientoContable Registro, EstadoProceso Inconsistencias, decimal? ValorCartera = null, MovimientosContablesEspeciales TipoMovEspecial = MovimientosContablesEspeciales.NoAplica, string LlamadoDesde = "")
        {
            // Each record keeps its own inconsistency state, created on first use, so the joins at
            // the end of the method always have a target.
            if (Registro.InconsistenciasContables == null)
                Registro.InconsistenciasContables = new EstadoProceso(Registro);

            EstadoProceso Estado = new EstadoProceso();

            // When called for item subtotals, the subtotal must come from ValorCartera. Without it
            // the error is recorded but posting still goes on, and the subtotal falls back to the
            // line value.
            if (LlamadoDesde == Parent.SubTotalesTipo.Items && !ValorCartera.HasValue)
            {
                Estado.AddInconsistencia("", string.Format(Errores.CONTABILIDAD_ErrorImposibleCalcularSubtotalNuestraCulpa, Parent.DocumentoLocal.StrIdDocumento), TipoInconsistencia.Error, GrupoInconsistencias.Contabilizacion);
            }

            try
            {
                int? IdCompContable = Parent.DocumentoLocal.Merlin_TiposDocumentos.IntIdComprobante;
                // With no voucher the inconsistency is recorded, but IdCompContable.Value below
                // then throws. The catch turns that into a warning, so no line, total or subtotal
                // is posted.
                if (!IdCompContable.HasValue)
                    Estado.AddInconsistencia(Parent.DocumentoLocal.Merlin_TiposDocumentos.StrNombreDocumento, string.Format(Errores.CONTABILIDAD_DocumentoSinComprobanteAsociado, Parent.DocumentoLocal.Merlin_TiposDocumentos.StrPrefijoDocumento), TipoInconsistencia.Error, GrupoInconsistencias.Contabilizacion);
                else
                {
                    // A null, empty or whitespace-only account is only a warning, and the line is
                    // still posted with that account.
                    bool SinCuenta = false;
                    if (Registro.StrCuenta == null)
                        SinCuenta = true;
                    else
                    {
                        if (string.IsNullOrEmpty(Registro.StrCuenta.Trim()))
                            SinCuenta = true;
                    }

                    // The message names the billing concept when the record has one, and otherwise
                    // the module description.
                    if (SinCuenta)
                        if (Registro.Merlin_ConceptosFacturacion != null)
                            Estado.AddInconsistencia($"({ Parent.DocumentoLocal.StrIdDocumento},{ Registro.Merlin_ConceptosFacturacion.NumIdConcepto}) { Registro.StrDetalle} en { LlamadoDesde}", Errores.CONTABILIDAD_SinCuenta, TipoInconsistencia.Advertencia, GrupoInconsistencias.Contabilizacion);
                        else
                            Estado.AddInconsistencia($"({ Parent.DocumentoLocal.StrIdDocumento},{ Parent.DocumentoLocal.Merlin_Modulos.StrDescripcion.Trim()}) { Registro.StrDetalle.Trim()} en { LlamadoDesde}", Errores.CONTABILIDAD_SinCuenta, TipoInconsistencia.Advertencia, GrupoInconsistencias.Contabilizacion);
                }

                Merlin_LotesContabilizados_Detalle Det = new Merlin_LotesContabilizados_Detalle();
                // In preview there is no batch to reference, so lines carry batch id 0 and are
                // never attached to the context.
                Det.NumIdLote = Parent.PreviewMode ? 0 : Parent.LoteContable.NumIdLote;
                Det.StrCuenta = Registro.StrCuenta;
                Det.StrIdDocumento = Registro.StrIdDocumento;
                Det.IntIdComprobante = IdCompContable.Value;
                Det.StrTipoDetalleTotal = Registro.StrTipoDetalleTotal;
                Det.StrIdDocumentoCruce = Registro.StrIdDocumentoCruce;
                Det.IntIdEmpresa = Parent.DocumentoLocal.IntIdEmpresa;
                Det.NumIdContrato = Registro.NumIdContrato;
                // The record's NIT wins. Otherwise the contract's user NIT is used, or null when
                // the document has no contract.
                Det.StrNit = Registro.StrNit == null ? Parent.DocumentoLocal.Merlin_Contratos == null ? null : Parent.DocumentoLocal.Merlin_Contratos.StrNitUsuario : Registro.StrNit;
                Det.StrIdCrDb = Registro.StrIdCrDb;
                Det.NumValor = Registro.NumValorContable;
                Det.NumValorBase = Registro.NumValorBase;
                Det.IntPlazo = Registro.IntPlazo;
                Det.StrIdDocContable = Parent.IdComprobante;
                Det.StrIdDocContableCruce = Registro.StrIdDocContableCruce;
                // Detail is cut to its first 250 characters. The grouping key below compares the
                // cut text, so two details that differ only after that point merge into one line.
                Det.StrDetalle = Registro.StrDetalle.Length > 250 ? Registro.StrDetalle.Substring(0, 250) : Registro.StrDetalle;
                Det.IntIdModulo = Parent.DocumentoLocal.IntIdModulo;
                Det.IntIdCentroDeCostos = Registro.IntIdCentroDeCostos;
                Det.NumPorcentajeImpuesto = Registro.NumPorcentajeImpuesto;

                Det.InconsistenciasContables = Registro.InconsistenciasContables;

                IMovimientoContable RegistroToJoin = null;
                // Lines that match on every one of these fields fold into one. A different
                // debit/credit side, cost centre or tax rate keeps them separate.
                decimal RegistroasAgrupar = Parent.DetalleContabilizar.Where(x => x.StrCuenta == Det.StrCuenta && x.StrIdDocumento == Det.StrIdDocumento && x.StrIdDocumentoCruce == Det.StrIdDocumentoCruce && x.StrNit == Det.StrNit && x.StrIdCrDb == Det.StrIdCrDb && x.StrIdDocContableCruce == Det.StrIdDocContableCruce && x.StrDetalle == Det.StrDetalle && x.IntIdCentroDeCostos == Det.IntIdCentroDeCostos && x.NumPorcentajeImpuesto == Det.NumPorcentajeImpuesto).Count();
                if (RegistroasAgrupar > 0)
                {
                    RegistroToJoin = (Parent.DetalleContabilizar.Where(x => x.StrCuenta == Det.StrCuenta && x.StrIdDocumento == Det.StrIdDocumento && x.StrIdDocumentoCruce == Det.StrIdDocumentoCruce && x.StrNit == Det.StrNit && x.StrIdCrDb == Det.StrIdCrDb && x.StrIdDocContableCruce == Det.StrIdDocContableCruce && x.StrDetalle == Det.StrDetalle && x.IntIdCentroDeCostos == Det.IntIdCentroDeCostos && x.NumPorcentajeImpuesto == Det.NumPorcentajeImpuesto).First());
                    // A merged line was already added to DetalleContabilizar, and to the context
                    // unless in preview. Only its amounts grow; Det itself is discarded.
                    RegistroToJoin.NumValor += Det.NumValor;
                    RegistroToJoin.NumValorBase += Det.NumValorBase;
                }
                else
                {
                    Parent.DetalleContabilizar.Add(Det);
                    if (!Parent.PreviewMode)
                        Parent.db.Entry(Det).State = System.Data.Entity.EntityState.Added;
                }

                //Sumatorias totales paraa hacer
                if (Det.StrIdCrDb == "D")
                    Parent.TotalValorDebito += Det.NumValor;
                else
                    Parent.TotalValorCredito += Det.NumValor;

                //Si es llamado desde contabilizacion de Cartera, debe entregar el ValorCartrera, ya que es el importe total de la Factura
                Parent.SubTotalesTipo.SetValue(LlamadoDesde, !ValorCartera.HasValue ? Det.NumValor : ValorCartera.Value);
            }
            catch (Exception e)
            {
                EvvaRexException ex = new EvvaRexException(string.Format(Errores.CONTABILIDAD_NoSePudoAsentarRegistroContable, Registro.StrIdDocumento), e);
                Estado.AddInconsistencia("", ex.Message, TipoInconsistencia.Advertencia, GrupoInconsistencias.Contabilizacion);
            }
            // Errors from the global run and from this record both accumulate on the record. The
            // parent's state receives only this record's errors.
            Registro.InconsistenciasContables.Join(Inconsistencias);
            Registro.InconsistenciasContables.Join(Estado);
            Parent.EstadoContabilizar.Join(Estado);
            return Estado;
        }
    }

    /// <summary>
    /// Same posting as the single-currency version, except that amounts may be converted with the
    /// document's exchange rate before grouping and totals.
    /// </summary>
    public class AsentarRegistroContableMultiMoneda : IAsentarRegistroBehavior
    {
        public AsentarRegistroContableMultiMoneda(Contabilizador myParent)
        {
            Parent = myParent;
        }
        public Contabilizador Parent { get; set; }

        /// <summary>
        /// Asienta el registro con el valor de cartera de la factura para calcular el total del subtotal del tipo que se está calculando también
        /// </summary>
        /// <param name="Registro">Registro a asentar en detalle contabilizados</param>
        /// <param name="Inconsistencias">Inconsistencias que se puedan producir en la corrida global del proceso</param>
        /// <param name="ValorCartera">Valor cartera de esta factura (Necesario para el subtotal del Tipo de Subtotal que se Calcula en el método)</param>
        /// <param name="TipoMovEspecial">Tipo de Movimiento Especial que se va a generar (Para Modificar los totales)</param>
        /// <param name="LlamadoDesde">Valda automaticamente el nombre de donde se realiza el llamado</param>
        /// <returns>Las inconsistencias que se puedan producir solo en este documento</returns>
        public EstadoProceso AsentarRegistroContable(IMovimientoContable Registro, EstadoProceso Inconsistencias, decimal? ValorCartera = null, MovimientosContablesEspeciales TipoMovEspecial = MovimientosContablesEspeciales.NoAplica, [CallerMemberName] string LlamadoDesde = "")
        {
            if (Registro.InconsistenciasContables == null)
                Registro.InconsistenciasContables = new EstadoProceso(Registro);

            EstadoProceso Estado = new EstadoProceso();

            if (LlamadoDesde == Parent.SubTotalesTipo.Items && !ValorCartera.HasValue)
            {
                Estado.AddInconsistencia("", string.Format(Errores.CONTABILIDAD_ErrorImposibleCalcularSubtotalNuestraCulpa, Parent.DocumentoLocal.StrIdDocumento), TipoInconsistencia.Error, GrupoInconsistencias.Contabilizacion);
            }

            try
            {
                int? IdCompContable = Parent.DocumentoLocal.Merlin_TiposDocumentos.IntIdComprobante;
                if (!IdCompContable.HasValue)
                    Estado.AddInconsistencia(Parent.DocumentoLocal.Merlin_TiposDocumentos.StrNombreDocumento, string.Format(Errores.CONTABILIDAD_DocumentoSinComprobanteAsociado, Parent.DocumentoLocal.Merlin_TiposDocumentos.StrPrefijoDocumento), TipoInconsistencia.Error, GrupoInconsistencias.Contabilizacion);
                else
                {
                    bool SinCuenta = false;
                    if (Registro.StrCuenta == null)
                        SinCuenta = true;
                    else
                    {
                        if (string.IsNullOrEmpty(Registro.StrCuenta.Trim()))
                            SinCuenta = true;
                    }

                    if (SinCuenta)
                        if (Registro.Merlin_ConceptosFacturacion != null)
                            Estado.AddInconsistencia($"({ Parent.DocumentoLocal.StrIdDocumento},{ Registro.Merlin_ConceptosFacturacion.NumIdConcepto}) { Registro.StrDetalle} en { LlamadoDesde}", Errores.CONTABILIDAD_SinCuenta, TipoInconsistencia.Advertencia, GrupoInconsistencias.Contabilizacion);
                        else
                            Estado.AddInconsistencia($"({ Parent.DocumentoLocal.StrIdDocumento},{ Parent.DocumentoLocal.Merlin_Modulos.StrDescripcion.Trim()}) { Registro.StrDetalle.Trim()} en { LlamadoDesde}", Errores.CONTABILIDAD_SinCuenta, TipoInconsistencia.Advertencia, GrupoInconsistencias.Contabilizacion);
                }

                Merlin_LotesContabilizados_Detalle Det = new Merlin_LotesContabilizados_Detalle();
                Det.NumIdLote = Parent.PreviewMode ? 0 : Parent.LoteContable.NumIdLote;
                Det.StrCuenta = Registro.StrCuenta;
                Det.StrIdDocumento = Registro.StrIdDocumento;
                Det.IntIdComprobante = IdCompContable.Value;
                Det.StrTipoDetalleTotal = Registro.StrTipoDetalleTotal;
                Det.StrIdDocumentoCruce = Registro.StrIdDocumentoCruce;
                Det.IntIdEmpresa = Parent.DocumentoLocal.IntIdEmpresa;
                Det.NumIdContrato = Registro.NumIdContrato;
                Det.StrNit = Registro.StrNit == null ? Parent.DocumentoLocal.Merlin_Contratos == null ? null : Parent.DocumentoLocal.Merlin_Contratos.StrNitUsuario : Registro.StrNit;
                Det.StrIdCrDb = Registro.StrIdCrDb;
                Det.NumValor = Registro.NumValorContable;
                Det.NumValorBase = Registro.NumValorBase;
                Det.IntPlazo = Registro.IntPlazo;
                Det.StrIdDocContable = Parent.IdComprobante;
                Det.StrIdDocContableCruce = Registro.StrIdDocContableCruce;
                Det.StrDetalle = Registro.StrDetalle.Length > 250 ? Registro.StrDetalle.Substring(0, 250) : Registro.StrDetalle;
                Det.IntIdModulo = Parent.DocumentoLocal.IntIdModulo;
                Det.IntIdCentroDeCostos = Registro.IntIdCentroDeCostos;
                Det.NumPorcentajeImpuesto = Registro.NumPorcentajeImpuesto;
                Det.InconsistenciasContables = Registro.InconsistenciasContables;

                // Conversion happens before grouping, so merged lines and the debit/credit totals
                // are all in the converted currency.
                switch (LlamadoDesde)
                {
                    case nameof(Parent.ContabilizarCajaBancos):
                        // Cash/bank lines are converted only when the cash box currency differs
                        // from the company currency and the module is not CruceDeCuentas.
                        if (Registro.Merlin_cajas.IntIdMoneda != (int)ParametrosEmpresa.ParametroEmpresa("IntIdMoneda") && Det.IntIdModulo != (int)Modules.CruceDeCuentas)
                        {
                            // Rounded to 3 decimals. For example, 100.5 at a rate of 4000.1234
                            // gives 402012.40170.
                            Det.NumValor = Math.Round(Det.NumValor * Parent.DocumentoLocal.NumValorTrm, 3);
                            Det.NumValorBase = Math.Round(Det.NumValorBase * Parent.DocumentoLocal.NumValorTrm, 3);
                        }
                        //Estos casos son los que menos se calcula porque la conversión de Moneda se debe realizar en el WebService
                        //Para la misma factura de venta "ES DECIR 0.5MILLARDO X 7 = X EN USD" el valor cartera no sufrirá ningún tipo de modificación
                        break;
                    // Receivable lines are posted unconverted, and ValorCartera is used as
                    // received.
                    case nameof(Parent.ContabilizarCartera):
                        //Este método no recibe conversión de Dolar a Pesos, pues debe ser calculado en el WebService, dentro del método ValidacionTipoValorDocumentoDBFoxPro.
                        break;
                    // Every other caller is converted unless this is a peso adjustment.
                    default:
                        //Siempre y cuando no sea un caso especial de ContabilizarCierrePeriodo o que sea determinado por TipoMovEspecial conversiones de Dolar a Pesos, es mejor que quede de tercero porque al momento de crear la llave muchos van quedar faltando los que no han sido impactado el respectivo documento y el diccionario me lanza un error
                        if (TipoMovEspecial != MovimientosContablesEspeciales.AjusteAlpeso)
                        {
                            //Esto aplica para tools que tiene lo de la  DISPONIBILIDAD EN OTRAS MONEDAS y tambien para documentos que tengan TRM diferente a pesos
                            Det.NumValor = Math.Round(Det.NumValor * Parent.DocumentoLocal.NumValorTrm, 3);
                            Det.NumValorBase = Math.Round(Det.NumValorBase * Parent.DocumentoLocal.NumValorTrm, 3);

                            // The subtotal value gets the same rate and rounding as the line, so
                            // it stays in the same currency as the converted amounts.
                            if (ValorCartera.HasValue)
                                ValorCartera = Math.Round(ValorCartera.Value * Parent.DocumentoLocal.NumValorTrm, 3);
                        }
                        break;
                }
                
                IMovimientoContable RegistroToJoin = null;
                decimal RegistroasAgrupar = Parent.DetalleContabilizar.Where(x => x.StrCuenta == Det.StrCuenta && x.StrIdDocumento == Det.StrIdDocumento && x.StrIdDocumentoCruce == Det.StrIdDocumentoCruce && x.StrNit == Det.StrNit && x.StrIdCrDb == Det.StrIdCrDb && x.StrIdDocContableCruce == Det.StrIdDocContableCruce && x.StrDetalle == Det.StrDetalle && x.IntIdCentroDeCostos == Det.IntIdCentroDeCostos && x.NumPorcentajeImpuesto == Det.NumPorcentajeImpuesto).Count();
                if (RegistroasAgrupar > 0)
                {
                    RegistroToJoin = (Parent.DetalleContabilizar.Where(x => x.StrCuenta == Det.StrCuenta && x.StrIdDocumento == Det.StrIdDocumento && x.StrIdDocumentoCruce == Det.StrIdDocumentoCruce && x.StrNit == Det.StrNit && x.StrIdCrDb == Det.StrIdCrDb && x.StrIdDocContableCruce == Det.StrIdDocContableCruce && x.StrDetalle == Det.StrDetalle && x.IntIdCentroDeCostos == Det.IntIdCentroDeCostos && x.NumPorcentajeImpuesto == Det.NumPorcentajeImpuesto).First());
                    RegistroToJoin.NumValor += Det.NumValor;
                    RegistroToJoin.NumValorBase += Det.NumValorBase;
                }
                else
                {
                    Parent.DetalleContabilizar.Add(Det);
                    if (!Parent.PreviewMode)
                        Parent.db.Entry(Det).State = System.Data.Entity.EntityState.Added;
                }

                //Sumatorias totales paraa hacer
                if (Det.StrIdCrDb == "D")
                    Parent.TotalValorDebito += Det.NumValor;
                else
                    Parent.TotalValorCredito += Det.NumValor;

                //Si es llamado desde contabilizacion de Cartera, debe entregar el ValorCartrera, ya que es el importe total de la Factura
                Parent.SubTotalesTipo.SetValue(LlamadoDesde, !ValorCartera.HasValue ? Det.NumValor : ValorCartera.Value);
            }
            catch (Exception e)
            {
                EvvaRexException ex = new EvvaRexException(string.Format(Errores.CONTABILIDAD_NoSePudoAsentarRegistroContable, Registro.StrIdDocumento), e);
                Estado.AddInconsistencia("", ex.Message, TipoInconsistencia.Advertencia, GrupoInconsistencias.Contabilizacion);
            }
            Registro.InconsistenciasContables.Join(Inconsistencias);
            Registro.InconsistenciasContables.Join(Estado);
            Parent.EstadoContabilizar.Join(Estado);
            return Estado;
        }

        /// <summary>
        /// Always throws. Exchange-difference adjustments are not posted through this behaviour.
        /// </summary>
        public EstadoProceso AsentarAjusteEnCambio(IMovimientoContable Registro)
        {
            throw new NotImplementedException("No se ha implementado Ajuste en cambio!!!");
        }
    }
}
