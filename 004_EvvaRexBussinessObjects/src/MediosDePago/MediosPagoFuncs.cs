/*
 * Loads, creates, deletes and validates Merlin_MediosPago records through DapperContext queries,
 * and builds the feature set that drives their editing screens. Each data method works on the
 * context returned by Cx.Clone inside a using block, so the caller's context is never the one
 * disposed. The validators report problems by calling HandleError on the record rather than by
 * throwing. GetFeatureSet wires these validators into the tabs of the screen, and hooks up search
 * selection and messaging so that the selected record reloads through GetByIdAsync.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using System.Collections.Generic;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Modelos.Shared.Extensions;
using EvvaRex.Tools.Dapper;
using EvvaRex.Modelos.Shared;
using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.Modelos.Shared.Base.Messaging;
using EvvaRex.BussinessObjects.Options;
using EvvaRex.BussinessObjects.CacheInfo;
using EvvaRex.BussinessObjects.Search;
using System.Collections.ObjectModel;

namespace EvvaRex.BussinessObjects.MediosDePago
{
    public static class MediosPagoFuncs
    {
		/// <summary>
		/// Returns the first record whose IntIdmedioPago equals id, or null when none matches.
		/// </summary>
		public static async Task<Merlin_MediosPago> GetByIdAsync(int id, DapperContext context)
		{
			using (DapperContext dpCx = Cx.Clone(context))
			{
				return await dpCx.Select<Merlin_MediosPago>()
					.Where((x) => x.IntIdmedioPago == id).FirstOrDefaultAsync<Merlin_MediosPago>();
			}
		}

        /// <summary>
        /// Counts how many of the five type flags are set; a record must have exactly one. For
        /// example, BitEfectivo and BitDebito both true gives 2 and raises MEDIOSPAGO_MasDeUnTipo.
        /// The context parameter is not read; it is there so the method fits the validator
        /// signature used in GetFeatureSet.
        /// </summary>
        public static void ValidarTipo(Merlin_MediosPago medio, DapperContext context)
        {
            int tiposSeleccionados =
                (medio.BitEfectivo ? 1 : 0)
                + (medio.BitCheque ? 1 : 0)
                + (medio.BitConsignacion ? 1 : 0)
                + (medio.BitDebito ? 1 : 0)
                + (medio.BitCredito ? 1 : 0);

            // The zero-type case is reported through EstadoValidar, while the more-than-one case
            // below goes through the record itself.
            medio.EstadoValidar.HandleError(
                tiposSeleccionados == 0,
                Errors.MEDIOSPAGO_SinClasificar);

            medio.HandleError(
                tiposSeleccionados > 1,
                Errors.MEDIOSPAGO_MasDeUnTipo);
        }

		/// <summary>
		/// Both checks run on every call: the duplicate lookup first, then the required-description
		/// check. The shown code does not stop early when the description is blank.
		/// </summary>
		public static async Task ValidarDescripcionAsync(Merlin_MediosPago medio, DapperContext context)
		{
			using (DapperContext dpCx = Cx.Clone(context))
			{
				// Verificamos si ya existe otro medio con la misma descripción.
				Merlin_MediosPago medioExiste = await dpCx
					.Select<Merlin_MediosPago>()
					.Where((x) => x.StrDescripcionMedioPago == medio.StrDescripcionMedioPago).FirstOrDefaultAsync<Merlin_MediosPago>();

				// A match with the same IntIdmedioPago is the record itself, as when an existing
				// record is saved again, so it is not treated as a duplicate.
				medio.HandleError(medioExiste != null && medioExiste.IntIdmedioPago != medio.IntIdmedioPago,
					Errors.MEDIOSPAGO_YaExisteOtroMedio);

				medio.HandleError(medio.StrDescripcionMedioPago.IsNullOrEmptyOrWhiteSpace(),
					Errors.MEDIOSPAGO_DescripcionRequerida);
			}
		}

        /// <summary>
        /// Keeps BitPredeterminadoTraslados on at most one record. It raises an error only when
        /// this record has the flag set and the lookup returns a different record that also has it.
        /// </summary>
        public static async Task ValidarPredeterminadoAsync(Merlin_MediosPago medio, DapperContext context)
        {
			using (DapperContext dpCx = Cx.Clone(context))
			{
				Merlin_MediosPago medioExiste = await dpCx
				.Select<Merlin_MediosPago>()
				.Where((x) => x.BitPredeterminadoTraslados == true).FirstOrDefaultAsync<Merlin_MediosPago>();

				// The trimmed description of the other record is passed as the message argument.
				// The null guard gives an empty string when no flagged record was found.
				medio.HandleError(medio.BitPredeterminadoTraslados && medioExiste != null && medioExiste.IntIdmedioPago != medio.IntIdmedioPago,
					Errors.MEDIOSPAGO_YaHayOtroMedioPredeterminado, new object[] { medioExiste == null ? string.Empty : medioExiste.StrDescripcionMedioPago.Trim() }, default, null, true);
			}
		}

        /// <summary>
        /// Checks that no other record already uses the same IntOrdenPos.
        /// </summary>
        public static async Task ValidarOrdenPosAsync(Merlin_MediosPago medio, DapperContext context)
        {
			using (DapperContext dpCx = Cx.Clone(context))
			{
				Merlin_MediosPago medioExiste = await dpCx
				.Select<Merlin_MediosPago>()
				.Where((x) => x.IntOrdenPos == medio.IntOrdenPos).FirstOrDefaultAsync<Merlin_MediosPago>();

				// An IntOrdenPos of 0 never raises this error, so any number of records may share
				// 0. New records from GetNew start with 0.
				medio.HandleError(medio.IntOrdenPos != 0 && medioExiste != null && medioExiste.IntIdmedioPago != medio.IntIdmedioPago,
					Errors.MEDIOSPAGO_OrdenPosAsignadoAOtroMedio, new object[] { medioExiste == null ? string.Empty : medioExiste.StrDescripcionMedioPago.Trim() }, default, null, true);
			}
		}

		// Método exclusivo para medios de pago — genera un prefijo estable basado en su clave primaria
		public static string GetPrefijoImagenes(Merlin_MediosPago item)
		{
			// For IntIdmedioPago 42 this gives "MedioPago_42". The value depends only on the key,
			// so it stays the same across edits to the description.
			return $"MedioPago_{item.IntIdmedioPago:G0}".Trim();
		}

		/// <summary>
		/// Builds a default record (cash type, position 0) and inserts it right away, so the caller
		/// always gets a record that is already stored.
		/// </summary>
		public static async Task<Merlin_MediosPago> GetNew(DapperContext context)
		{
			Merlin_MediosPago medio = new Merlin_MediosPago()
			{
				StrDescripcionMedioPago = "Nuevo medio de pago.",
				IntOrdenPos = 0,
				BitEfectivo = true,
				BitCapturaDetalle = false,
				StrCodigoBanco = string.Empty,
				StrCuentaBancariaDestino = string.Empty,
				StrDeNominaciones = string.Empty
			};

			using (DapperContext dpCx = Cx.Clone(context))
			{
				// The new key is the current maximum plus one. If the highest IntIdmedioPago is 7,
				// the new record gets 8.
				medio.IntIdmedioPago = await dpCx.SelectMax<Merlin_MediosPago>(x => x.IntIdmedioPago).FirstOrDefaultAsync<int>() + 1;

				await dpCx.InsertAsync(medio);
			}


			return medio;
		}

		/// <summary>
		/// Returns true only when DeleteAsync completed without throwing. A failure is caught and
		/// passed to HandleError together with the exception, so callers see false and an error on
		/// the record instead of an exception.
		/// </summary>
		public static async Task<bool> DeleteAsyn(Merlin_MediosPago medio, DapperContext context)
		{
			bool eliminado = false;
			Exception? myException = null;

			using (DapperContext dpCx = Cx.Clone(context))
			{
				try
				{
					await dpCx.DeleteAsync(medio, 0, null);
					eliminado = true;
				}
				catch (Exception ex)
				{
					myException = ex;
				}

				medio.HandleError(myException != null,
					Errors.MEDIOSPAGO_NoSePudoEliminar, null, default, null, false, string.Empty, myException);

				return eliminado;
			}
		}

        /// <summary>
        /// Builds the feature set for the screen: three tabs, their validators, search, the
        /// option-control callback and the message listener.
        /// </summary>
        public static IFeatureSet<Merlin_MediosPago> GetFeatureSet(DapperContext context)
        {
			// m is a blank instance used only as the receiver for GetMemberNames, which collects
			// the property names listed in each anonymous type.
			Merlin_MediosPago m = new Merlin_MediosPago();

            FeatureSetBase<Merlin_MediosPago> mediosFeatureSet = new FeatureSetBase<Merlin_MediosPago>()
            {
                Context = context,
                Name = "Medios de Pago",
                ItemExists = ItemExists,
                SearchElementParms = SearchFuncs.GetSearchMediosPagoParms(context, null, null),
                FeaturedElement = null,
                FeaturesControl = ControlDeOpcionesMediosPago,
                Features = new ObservableCollection<IFeature<Merlin_MediosPago>>
                {
                    new FeatureBase<Merlin_MediosPago>("Información general")
                    {
                        // The first tab and the Etiquetas tab carry the same four validators.
                        // Imagenes has an empty ValidationSet.
                        Dna = new DnaElements[] { DnaElements.Administrativo },
                        PageAsset = "/EvvaRex.Recursos.Imagenes;component/Resources/Dollar-Coin.png",
                        Context = Cx.Clone(context),
                        PageControl = "EvvaRex.Administrativo.Controls.Feature.MediosDePago.MediosPago",
                        IsDefault = true,
                        Order = 1,
                        ValidationSet = new List<ValidationItem<Merlin_MediosPago>>
                        {
                            new ValidationItem<Merlin_MediosPago>(100, ValidarDescripcionAsync, m.GetMemberNames(p =>
                            new
                            {
                                p.StrDescripcionMedioPago
                            })),

							new ValidationItem<Merlin_MediosPago>(101, ValidarOrdenPosAsync, m.GetMemberNames(p =>
							new
							{
								p.IntOrdenPos
							})),

                            new ValidationItem<Merlin_MediosPago>(102, ValidarTipo, m.GetMemberNames(p => new
                            {
                                p.StrDescripcionMedioPago,
                                p.BitCheque,
                                p.BitConsignacion,
                                p.BitCredito,
                                p.BitDebito,
                                p.BitEfectivo
                            })),

							new ValidationItem<Merlin_MediosPago>(103, ValidarPredeterminadoAsync, m.GetMemberNames(p =>
							new
							{
								p.BitPredeterminadoTraslados
							})),
                        },
                        FeatureId = Features.MediosPago_Combo_Basico
                    },

					new FeatureBase<Merlin_MediosPago>("Imagenes")
					{
						Dna = new DnaElements[] { DnaElements.Administrativo },
						PageAsset = "/EvvaRex.Recursos.Imagenes;component/Resources/Folder-Picture.png",
						Context = Cx.Clone(context),
						PageControl = "EvvaRex.Administrativo.Controls.Feature.MediosDePago.MediosPagoImageSet",
						ValidationSet = new List<ValidationItem<Merlin_MediosPago>>(),
						FeatureId = Features.Imagenes_MediosPago_Combo_Basico,
						Order = 3
                    },

					 new FeatureBase<Merlin_MediosPago>("Etiquetas ")
					{
						Dna = new DnaElements[] { DnaElements.Administrativo },
						PageAsset = "/EvvaRex.Recursos.Imagenes;component/Resources/Tag-03.png",
						Context = Cx.Clone(context),
						PageControl = "EvvaRex.Administrativo.Controls.Feature.MediosDePago.MediosPagoEtiquetas",
						Order = 2,
                        ValidationSet = new List<ValidationItem<Merlin_MediosPago>>
						{
							new ValidationItem<Merlin_MediosPago>(100, ValidarDescripcionAsync, m.GetMemberNames(p =>
							new
							{
								p.StrDescripcionMedioPago
							})),

							new ValidationItem<Merlin_MediosPago>(101, ValidarOrdenPosAsync, m.GetMemberNames(p =>
							new
							{
								p.IntOrdenPos
							})),

							new ValidationItem<Merlin_MediosPago>(102, ValidarTipo, m.GetMemberNames(p => new
							{
								p.StrDescripcionMedioPago,
								p.BitCheque,
								p.BitConsignacion,
								p.BitCredito,
								p.BitDebito,
								p.BitEfectivo
							})),

							new ValidationItem<Merlin_MediosPago>(103, ValidarPredeterminadoAsync, m.GetMemberNames(p =>
							new
							{
								p.BitPredeterminadoTraslados
							})),
						},
                        FeatureId = Features.Etiquetas_MediosPago_Combo_Basico
					}
				}
            };

			// The callback is assigned here; its body in EjecutarAlInsertarActualizar is empty.
			mediosFeatureSet.PostInsertUpdateAction = EjecutarAlInsertarActualizar;

            // Runs when a search result is chosen. It loads the record by the result's Key and,
            // when found, sets the filter to the id in asterisks (id 15 gives "*15*").
            mediosFeatureSet.SearchElementParms.AsyncSelectedItemCallBack = async (s, dpCx) =>
            {
                if (s == null) return false;
                mediosFeatureSet.LoadingItem = true;
                mediosFeatureSet.FeaturedElement = await GetByIdAsync((int)s.Key, context);
                // LoadingItem is reset on this early return as well, so a missing record does not
                // leave the set stuck in the loading state.
                if (mediosFeatureSet.FeaturedElement == null) { mediosFeatureSet.LoadingItem = false; return false; }
                mediosFeatureSet.SearchElementParms.SelectedItem = new SearchResults();
                mediosFeatureSet.SearchElementParms.Filter = string.Format("*{0}*", mediosFeatureSet.FeaturedElement.IntIdmedioPago);
                mediosFeatureSet.LoadingItem = false;
                // First() uses collection order, not the Order property, so this picks Información
                // general (Order 1), the first tab added.
                mediosFeatureSet.SelectedFeature = mediosFeatureSet.Features.First();
                return true;
            };

            // The handler is attached before ParentId is assigned at the end of this method, so
            // that assignment can trigger the Messenger registration below.
            mediosFeatureSet.PropertyChanged += (sender, e) =>
            {
                FeatureSetBase<Merlin_MediosPago> featureSet = sender as FeatureSetBase<Merlin_MediosPago>;

                if (featureSet != null)
                {
                    if (e.PropertyName == nameof(featureSet.ParentId))
                    {
                        // Only GenericMessage values that hold a Merlin_MediosPago are handled.
                        // Informacion and Etiquetas messages both reload the featured record by
                        // id; other message types are ignored.
                        featureSet.Listen = new Action<GenericMessage>(async msg =>
                        {
                            object? objGral = msg.Value;
                            Merlin_MediosPago? MedioPago = objGral as Merlin_MediosPago;
                            if (MedioPago != null)
                            {
                                if (msg.MessageType == MessageType.Informacion) featureSet.FeaturedElement = await GetByIdAsync(MedioPago.IntIdmedioPago, featureSet.Context);
                                if (msg.MessageType == MessageType.Etiquetas) featureSet.FeaturedElement = await GetByIdAsync(MedioPago.IntIdmedioPago, featureSet.Context);
                            }
                        });

                        // The listener is registered under ParentId, so it receives only messages
                        // sent with that token.
                        Messenger.Default.Register<GenericMessage>(featureSet, featureSet.ParentId, featureSet.Listen);
                    }
                }
            };
            // ParentId is set to the set's own MyGuid.
            mediosFeatureSet.ParentId = mediosFeatureSet.MyGuid;
            return mediosFeatureSet;
        }
    
        private static async Task ControlDeOpcionesMediosPago(IFeatureSet<Merlin_MediosPago> featureSet)
        {
			// Sin medio de pago activo no hay nada que mostrar en las pestañas hijas
			if (featureSet.FeaturedElement == null) return;

			// All three tabs share one visibility rule: they are shown only when the featured
			// record has an id above 0.
			bool medioPagoExiste = featureSet.FeaturedElement.IntIdmedioPago > 0;

            await featureSet.SetFeatureVisibleStatus(Features.MediosPago_Combo_Basico, medioPagoExiste);

			await featureSet.SetFeatureVisibleStatus(Features.Etiquetas_MediosPago_Combo_Basico, medioPagoExiste);

			await featureSet.SetFeatureVisibleStatus(Features.Imagenes_MediosPago_Combo_Basico, medioPagoExiste);
		}

		/// <summary>
		/// Looks the record up through Cache by IntIdmedioPago and returns true if Cache returns an
		/// object. Any item that is not a Merlin_MediosPago gives false.
		/// </summary>
		private static async Task<bool> ItemExists(BaseModel item, DapperContext context)
		{
			if (item is Merlin_MediosPago medio)
			{
				using (DapperContext dpCx = Cx.Clone(context))
				{
					Merlin_MediosPago existe = await Cache.GetAsync<Merlin_MediosPago>(medio.IntIdmedioPago, dpCx);
					return existe != null;
				}
			}
			return false;
		}

		private static async Task EjecutarAlInsertarActualizar(BaseModel item, string campo, CrudOperation operation, DapperContext dpCx)
		{
		}
	}
}
