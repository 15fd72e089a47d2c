/*
 * Finds third-party contracts (Merlin_Contratos) through the EvvaRexEntities context given to the
 * constructor, and works out the default cash box and payment method for a contract.
 * TerceroSistema loads the contract whose number is 0 once and caches it for the life of the
 * instance. PredeterminadosTercero is static, takes its own context, and resolves two values in
 * separate try blocks. It records each problem in an EstadoProceso and throws once at the end, so
 * the second value is still tried when the first fails.
 */
using EvvaRex.Recursos.Lenguaje;
using EvvaRex.Modelos.Base;
using EvvaRex.Modelos.Transaccional;
using System;
using System.Linq;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared;


namespace EvvaRex.BussinessObjects
{
    public class TercerosBO
    {

        #region micro
        Merlin_Contratos _TerceroSistema;
        #endregion
        #region propiedades
        public EvvaRexEntities db { get; set; }
        #endregion
        public TercerosBO(EvvaRexEntities dbContext)
        {
            this.db = dbContext;
        }
        #region propiedades
        public Merlin_Contratos TerceroSistema
        {
            get
            {
                try
                {
                    // The result is cached after the first success. A failed lookup is not cached,
                    // so each read after a failure queries the database again.
                    if (_TerceroSistema == null)
                    {
                        this._TerceroSistema = db.Merlin_Contratos.First(d => d.NumContratoNumero == 0);
                    }
                    return _TerceroSistema;
                }
                catch (Exception ex)
                {
                    throw new EvvaRexException(Errores.TERCERO_NoSeHaDefinidoElTerceroDelSistema, ex);
                }
            }
        }
        /// <summary>
        /// LINQ First throws when no contract matches, and that exception is not wrapped here.
        /// TipoId values other than the two listed return null.
        /// </summary>
        public Merlin_Contratos Tercero(decimal Id, TipoIdTercero TipoId= TipoIdTercero.NumeroContrato)
        {

            switch (TipoId)
            {
                case TipoIdTercero.IdTercero:
                    return db.Merlin_Contratos.First(d => d.NumIdContrato == Id);
                case TipoIdTercero.NumeroContrato:
                    return db.Merlin_Contratos.First(d => d.NumContratoNumero == Id);//se usa el numero contrato
                default:
                    return null;
            }
        }
        #endregion
        #region funciones
        /// <summary>
        /// Devuelve un objeto de tipo PredeterminadosTercero. 
        /// Contiene la caja y el medio de pago sugeridos para el tercero
        /// </summary>
        /// <returns></returns>
        public static PredeterminadosTercero PredeterminadosTercero(Merlin_Contratos Tercero, EvvaRexEntities dbContext)
        {
            int Caja = 0;
            int MedioPago;
            EstadoProceso check = new EstadoProceso();
            PredeterminadosTercero d = new PredeterminadosTercero();
            try
            {
                // A provider box of null or 0 falls back to the box bound to the current
                // workstation, matched case-insensitively through ToLower. When no box matches,
                // FirstOrDefault yields 0.
                if (Tercero.IntIdEntidaFinancieraProv == null || Tercero.IntIdEntidaFinancieraProv == 0)
                {
                    Caja = (from x in dbContext.Merlin_cajas where x.StrEstacionAsociada.ToLower() == ParametrosEmpresa.EstacionDeTrabajo.ToLower() select x.IntIdCaja).FirstOrDefault();
                }
                else
                {
                    Caja = (int)Tercero.IntIdEntidaFinancieraProv;
                }
                if (Caja != 0)
                {
                    d.IntIdEntidaFinancieraProv = Caja;
                }
                else
                {
                    check.AddInconsistencia(Errores.TERCERO_ErrorPredeterminados, Errores.TESORERIA_EstacionDetrabajoSinCaja);
                }
            }
            catch (Exception ex)
            {
                // A null Tercero or any failure in the query lands here and is recorded, without
                // stopping the payment-method block.
                check.AddInconsistencia(Errores.TERCERO_ErrorPredeterminados, new EvvaRexException(Errores.TESORERIA_EstacionDetrabajoSinCaja, ex).Message);
            }
            try
            {
                // Example: IntIdmedioPagoProv = 3 gives MedioPago 3. When it is null or 0, the
                // first payment method flagged as cash is used, and 0 when there is none.
                if (Tercero.IntIdmedioPagoProv != null && Tercero.IntIdmedioPagoProv != 0)
                {
                    MedioPago = (int)Tercero.IntIdmedioPagoProv;
                }
                else
                {
                    MedioPago = (from x in dbContext.Merlin_MediosPago where x.BitEfectivo == true select x.IntIdmedioPago).FirstOrDefault();
                }

                if (MedioPago != 0)
                {
                    d.IntIdmedioPagoProv = MedioPago;
                }
                else
                {
                    check.AddInconsistencia(Errores.TERCERO_ErrorPredeterminados, Errores.TERCERO_ErrorPredeterminadosCajaBanco);
                }
            }
            catch (Exception ex)
            {
                check.AddInconsistencia(Errores.TERCERO_ErrorPredeterminados, new EvvaRexException(Errores.TERCERO_ErrorPredeterminadosCajaBanco, ex).Message);
            }
            check.ObjetoAnalizado = d;
            // The result is returned only when neither block recorded a problem, so both of its
            // ids are then nonzero.
            if (check.TieneInconsistencias)
            {
                throw new EvvaRexException(check.ToString(), null);
            }
            return d;
        }

        #endregion
    }
    public class PredeterminadosTercero
    {
        public int IntIdmedioPagoProv { get; set; }
        public int IntIdEntidaFinancieraProv { get; set; }

    }
}
