using EvvaRex.Modelos.Shared.Base;


namespace EvvaRex.Administrativo.BO.Import
{
    /// <summary>
    /// Id is matched against IImportProperty.Group to decide which properties are listed when this
    /// group is selected.
    /// </summary>
    public class ImportGroup : EvvaRex.Modelos.Shared.Base.BaseModel
    {
        //id concepto, ej, constantes
        int _Id;
        public int Id { get => _Id; set => SetProperty(ref _Id, value); }

        string _Descripcion;
        public string Descripcion { get => _Descripcion; set => SetProperty(ref _Descripcion, value); }


        bool _IsOptionl;//Porque todas las columnas del grupo serán seleccionas
        public bool IsOptionl { get => _IsOptionl; set => SetProperty(ref _IsOptionl, value); }

        }
    }
