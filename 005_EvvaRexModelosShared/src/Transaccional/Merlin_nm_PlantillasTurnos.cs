/*
 * Holds two integer keys, an optional IntIdTurno and an Ignore-marked reference to a
 * Merlin_nm_enc_PlantillasTurnos object; only the three key properties map to SQLite columns.
 */
using EvvaRex.Modelos.Shared.Base;
using SQLite;
namespace EvvaRex.Modelos.Shared.Transaccional
{
    public class Merlin_nm_PlantillasTurnos : BaseModel 
    { 
        int _IntIdPlantilla;
        public int IntIdPlantilla 
        { 
            get 
            { 
                return this._IntIdPlantilla;
            }
            set 
            { 
                this.SetProperty ( ref this._IntIdPlantilla, value) ; 
           } 
        }
        int _IntIdPlantillaTurno;
        public int IntIdPlantillaTurno 
        { 
            get 
            { 
                return this._IntIdPlantillaTurno;
            }
            set 
            { 
                this.SetProperty ( ref this._IntIdPlantillaTurno, value) ; 
           } 
        }
        /// <summary>
        /// Nullable, so an entry can exist without an IntIdTurno value; null stays distinct from 0,
        /// and nothing here checks that a non-null value matches an existing Merlin_NM_Turnos.
        /// </summary>
        int? _IntIdTurno;
        public int? IntIdTurno 
        { 
            get 
            { 
                return this._IntIdTurno;
            }
            set 
            { 
                this.SetProperty ( ref this._IntIdTurno, value) ; 
           } 
        }
        /// <summary>
        /// This reference starts null and is never derived from the keys above. Code that needs the
        /// related Merlin_nm_enc_PlantillasTurnos object must assign it.
        /// </summary>
        Merlin_nm_enc_PlantillasTurnos _Merlin_nm_enc_PlantillasTurnos;
        [Ignore]
        public virtual Merlin_nm_enc_PlantillasTurnos Merlin_nm_enc_PlantillasTurnos 
        { 
            get 
            { 
                return this._Merlin_nm_enc_PlantillasTurnos;
            }
            set 
            { 
                this.SetProperty ( ref this._Merlin_nm_enc_PlantillasTurnos, value) ; 
           } 
        }
    }
}
