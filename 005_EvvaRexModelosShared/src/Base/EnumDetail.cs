/*
 * Pairs a value of type T with a text description, both exposed as properties whose setters go
 * through the base model's SetProperty.
 */
namespace EvvaRex.Modelos.Shared.Base {
    public class EnumDetail<T>: BaseModel {

        private T _IdEnum;
        public T IdEnum
        {
            get { return _IdEnum; }
            set { SetProperty(ref _IdEnum, value); }
        }

        private string _Description;
        public string Description
        {
            get { return _Description; }
            set { SetProperty(ref _Description, value); }
        }




    }
}
