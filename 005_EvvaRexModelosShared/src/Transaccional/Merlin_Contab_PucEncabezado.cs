/*
 * A PUC header record built on BaseModel: every property keeps its value in its own backing field
 * and stores through SetProperty. sqlite-net maps the scalar properties to columns, while the
 * three [Ignore] properties link related objects in memory only. IntIdPucReglamentario is the key
 * value that pairs with the Merlin_Contab_PucreglamentarioEnc reference, and that type holds the
 * reverse collection of headers. Nothing in this class loads or syncs the navigation properties,
 * so callers fill and attach them.
 */
#region Imports
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Transaccional;
using SQLite;
using System;
using System.Collections.ObjectModel;
using System.ComponentModel.DataAnnotations;
using System.Net.Http;
#endregion

namespace EvvaRex.Modelos.Shared.Transaccional
{
    public class Merlin_Contab_PucEncabezado:BaseModel
    {
        /// <summary>
        /// Starts both collections empty so a new instance can be bound or added to without a null
        /// check. The single Merlin_Contab_PucreglamentarioEnc reference stays null until assigned,
        /// and any setter can still replace a collection with null.
        /// </summary>
        public Merlin_Contab_PucEncabezado()
        {
            Merlin_Contab_PucDetalle = new ObservableCollection<Merlin_Contab_PucDetalle>();
            Merlin_ParametrosEmpresa = new ObservableCollection<Merlin_ParametrosEmpresa>();
        }

        /// <summary>
        /// An Int16 key, so identifiers above 32767 don't fit.
        /// </summary>
        private Int16 _IntIdPuc;
        public Int16 IntIdPuc
        {
            get => _IntIdPuc;
            set => SetProperty(ref _IntIdPuc, value);
        }

        private string _StrNombrePuc;
        public string StrNombrePuc
        {
            get => _StrNombrePuc;
            set => SetProperty(ref _StrNombrePuc, value);
        }
        private DateTime _DatFechaCrea;
        public DateTime DatFechaCrea
        {
            get => _DatFechaCrea;
            set => SetProperty(ref _DatFechaCrea, value);
        }

        private string _StrUsuarioCrea;
        public string StrUsuarioCrea
        {
            get => _StrUsuarioCrea;
            set => SetProperty(ref _StrUsuarioCrea, value);
        }

       
      
        /// <summary>
        /// The IntChars* values and IntNivelMinAplicaMovimiento are all Int16 and start at 0 on a
        /// new instance. Nothing in this class checks them against each other or against code
        /// lengths.
        /// </summary>
        private Int16 _IntCharsClase;
        public Int16 IntCharsClase
        {
            get => _IntCharsClase;
            set => SetProperty(ref _IntCharsClase, value);
        }

        private Int16 _IntCharsgrupo;

        public Int16 IntCharsgrupo
        {
            get => _IntCharsgrupo;
            set => SetProperty(ref _IntCharsgrupo, value);
        }
        private Int16 _IntCharsCuenta;
        public Int16 IntCharsCuenta
        {
            get => _IntCharsCuenta;
            set => SetProperty(ref _IntCharsCuenta, value);
        }

        private Int16 _IntCharsSubCuenta;
        public Int16 IntCharsSubCuenta
        {
            get => _IntCharsSubCuenta;
            set => SetProperty(ref _IntCharsSubCuenta, value);
        }
        private Int16 _IntNivelMinAplicaMovimiento;
        public Int16 IntNivelMinAplicaMovimiento
        {
            get => _IntNivelMinAplicaMovimiento;
            set => SetProperty(ref _IntNivelMinAplicaMovimiento, value);
        }
        /// <summary>
        /// Nullable, unlike the key of the same name in Merlin_Contab_PucReglamentarioDet, so a
        /// header may have no reglamentario link. Nothing here stops this from being null while the
        /// Merlin_Contab_PucreglamentarioEnc reference is set.
        /// </summary>
        private Int16? _IntIdPucReglamentario;
        public Int16?  IntIdPucReglamentario
        {
            get => _IntIdPucReglamentario;
            set => SetProperty(ref _IntIdPucReglamentario, value);
        }

        private Int16 _IntCharsAuxiliar;
        public Int16 IntCharsAuxiliar
        {
            get => _IntCharsAuxiliar;
            set => SetProperty(ref _IntCharsAuxiliar, value);
        }
        private ObservableCollection<EvvaRex.Modelos.Shared.Transaccional.Merlin_Contab_PucDetalle> _Merlin_Contab_PucDetalle;

        /// <summary>
        /// [Ignore] keeps sqlite-net from mapping this collection to a column. It is virtual, so a
        /// subclass may override how it is read or written.
        /// </summary>
        [Ignore]
        public virtual ObservableCollection<EvvaRex.Modelos.Shared.Transaccional.Merlin_Contab_PucDetalle> Merlin_Contab_PucDetalle
        {
            get => _Merlin_Contab_PucDetalle;
            set => SetProperty(ref _Merlin_Contab_PucDetalle, value);
        }

        private EvvaRex.Modelos.Shared.Transaccional.Merlin_Contab_PucreglamentarioEnc _Merlin_Contab_PucreglamentarioEnc;

        [Ignore]
        public virtual EvvaRex.Modelos.Shared.Transaccional.Merlin_Contab_PucreglamentarioEnc Merlin_Contab_PucreglamentarioEnc
        {
            get => _Merlin_Contab_PucreglamentarioEnc;
            set => SetProperty(ref _Merlin_Contab_PucreglamentarioEnc, value);
        }

        private ObservableCollection<EvvaRex.Modelos.Shared.Transaccional.Merlin_ParametrosEmpresa> _Merlin_ParametrosEmpresa;

        [Ignore]
        public virtual ObservableCollection<EvvaRex.Modelos.Shared.Transaccional.Merlin_ParametrosEmpresa> Merlin_ParametrosEmpresa
        {
            get => _Merlin_ParametrosEmpresa;
            set => SetProperty(ref _Merlin_ParametrosEmpresa, value);
        }
    }
}
