/*
 * Describes one pricing condition belonging to a condition group, with SearchKey giving a combined
 * search text built from the group id and the condition text.
 */
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Extensions;
using EvvaRex.Modelos.Shared.Search;
using SQLite;
using System;
using System.ComponentModel.DataAnnotations;

namespace EvvaRex.Modelos.Shared.Transaccional
{
    // Clase correspondiente a la condición en la asignación de precios de la tabla Merlin_BR_Condiciones_Item.
    public class Merlin_BR_Condiciones_Item : BaseModel, ISearchable
    {
        /// <summary>
        /// Not touched by SearchKey's setter, so it keeps its value when StrCondicion is replaced
        /// through that setter.
        /// </summary>
        public string StrCondicionOriginal { get; set; }

        /// <summary>
        /// The getter puts the group id between asterisks before the condition, e.g. group 7 with
        /// condition "A" gives "*7* A", and a null condition gives "*7* ". The setter writes into
        /// the StrCondicion field, so setting SearchKey replaces the condition and a later read
        /// returns the formatted text, not the value that was set.
        /// </summary>
        public string SearchKey
        {
            get
            {
                return String.Format(
                    "*{0}* {1}",
                    this.IntIdGrupoCondiciones,
                    this._StrCondicion);
            }
            set { SetProperty(ref _StrCondicion, value); }
        }

        private int _IntIdGrupoCondiciones = default(int);
        public int IntIdGrupoCondiciones
        {
            get { return _IntIdGrupoCondiciones; }
            set { SetProperty(ref _IntIdGrupoCondiciones, value); }
        }

        private string _StrCondicion = default(string);
        public string StrCondicion
        {
            get { return _StrCondicion; }
            set { SetProperty(ref _StrCondicion, value); }
        }

        private int _IntIdCondicion = default(int);
        public int IntIdCondicion
        {
            get { return _IntIdCondicion; }
            set { SetProperty(ref _IntIdCondicion, value); }
        }

        private Merlin_BR_Condiciones_Item_Grupos _Merlin_BR_Condiciones_Item_Grupos;
        [Ignore]
        public virtual Merlin_BR_Condiciones_Item_Grupos Merlin_BR_Condiciones_Item_Grupos
        {
            get => _Merlin_BR_Condiciones_Item_Grupos;
            set => SetProperty(ref _Merlin_BR_Condiciones_Item_Grupos, value);
        }
    }
}
